/*
 * Shows one file as a button labelled with its Frog name. Clicking it hands that file to
 * Controller's Files().DownloadFile.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvnoRen.UserControls
{
    public partial class RecentFile : UserControl
    {
        private Files.File file;

        public RecentFile(Files.File file)
        {
            InitializeComponent();

            this.file = file;
            this.btn_view.Content = this.file.FrogInfo.Name;
        }
        private void btn_view_Click(object sender, RoutedEventArgs e)
        {
            Controller.Instance().Files().DownloadFile(this.file);
        }
    }
}

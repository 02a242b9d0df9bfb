/*
 * On opening, this window fills its server and name boxes from the current account returned by
 * Controller.
 */
using System.Windows;

namespace EvnoRen.Settings {
    public partial class Required : Window
    {
        public Required()
        {
            this.InitializeComponent();
            this.txt_server.Text = Controller.Instance().CurrentAccount().Server;
            this.txt_name.Text = Controller.Instance().CurrentAccount().Name;
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}

/*
 * A window with only its XAML content and plain initialization.
 */
using System.Windows;

namespace EvnoRen.UserControls
{

    public partial class FileChanged : Window 
    {
        public FileChanged()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * User control that shows one text, copied into its label once the XAML components have loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvnoRen.Alerts.Windows
{
    /// <summary>
    /// Interaction logic for Message.xaml
    /// </summary>
    public partial class Message : UserControl
    {
        public Message(string message)
        {
            InitializeComponent();

            this.lbl_message.Content = message;
        }
    }
}

using System.Windows;

namespace EvnoRen {
    public partial class UpdateDetails : Window {
        public UpdateDetails()
        {
            this.InitializeComponent();

            this.txt_server.Text = Controller.Instance().CurrentAccount().Server;
            this.chk_ssl.IsChecked = Controller.Instance().CurrentAccount().SecureSignIn;
        }

        /// <summary>
        /// event that fires when the Close Button has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// event that fires when the Save Button has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnUpdateClick(object sender, RoutedEventArgs e)
        {
            Controller.Instance().CurrentAccount().Server = this.txt_server.Text;
            // The checkbox is not three-state, so the cast never meets null.
            Controller.Instance().CurrentAccount().SecureSignIn = (bool)this.chk_ssl.IsChecked;
            // BuildAPIServer takes no arguments, so it has to run after both Server and
            // SecureSignIn are written, and before the save.
            Controller.Instance().CurrentAccount().BuildAPIServer();
            Controller.Instance().SaveSettings();
            this.Close();
        }
    }
}

using System;
using System.Windows;
namespace EvnoRen.Settings {
    public partial class AddAccount : Window
    {
        public AddAccount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// event that fires once you want to login to the new account
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LogInNewAccount(object sender, EventArgs e)
        {
            // An empty box is rejected before any account object is made; text of spaces alone
            // passes this check.
            if (txt_server.Text.Length == 0){
                MessageBox.Show("Please Enter your Frog Server Url");
                return;
            }

            Account.Account account = new Account.Account();
            account.Server = txt_server.Text;
            // The checkbox is not three-state, so IsChecked is true or false and the cast never
            // meets null.
            account.SecureSignIn = (bool)chk_ssl.IsChecked;
            // LogIn takes no account, so the new one has to become current first. When the login
            // fails, the account that was current before is switched back in.
            Account.Account previous_account = Controller.Instance().CurrentAccount();
            Controller.Instance().SwitchCurrentAccount(account);
            try
            {
                bool login = Controller.Instance().LogIn();
                if(login) {
                    // The account only joins the saved list after a successful login. A false
                    // result leaves this window open with no message.
                    Controller.Instance().Settings().Accounts.ListOfAccounts.Add(account);
                    Controller.Instance().SaveSettings();
                    Close();
                }
                else
                    Controller.Instance().SwitchCurrentAccount(previous_account);
            }
            catch
            {
                Controller.Instance().SwitchCurrentAccount(previous_account);
                MessageBox.Show("Could not log into Frog Server");
            }
            
        }
        /// <summary>
        /// event that cancels the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

/*
 * Lists every stored account as a SwitchAccount row and disables the row whose Guid matches the
 * current account. Choosing an account makes it current through Controller, refreshes the
 * MainWindow passed in and closes this window. Only one AddAccount window is kept open at a time.
 */
using System;
using System.Windows;

namespace EvnoRen.Settings {
    public partial class Switch : Window
    {
        MainWindow main_window;
        EvnoRen.Settings.AddAccount add_account_window;

        public Switch(MainWindow main_window)
        {
            this.InitializeComponent();
            this.main_window = main_window;
            this.Update();
        }

        public void Update(){
            // Rows are cleared first, so calling Update again rebuilds the list without
            // duplicates.
            this.stp_accounts.Children.Clear();
            foreach (Account.Account account in Controller.Instance().Settings().Accounts.ListOfAccounts){
                EvnoRen.UserControls.SwitchAccount ucAccount = new EvnoRen.UserControls.SwitchAccount(account, this);
                this.stp_accounts.Children.Add(ucAccount);

                if (account.Guid == Controller.Instance().CurrentAccount().Guid)
                {
                    ucAccount.IsEnabled = false;
                }
            }
        }

        public void OpenAddAccountWindow(object sender, EventArgs e)
        {
            if (add_account_window == null)
            {
                add_account_window = new EvnoRen.Settings.AddAccount();
                add_account_window.Closed += AddAccountWindowClosed;
            }

            // When the window already exists, Show and Activate bring it forward instead of
            // opening a second one.
            add_account_window.Show();
            add_account_window.Activate();
        }

        private void AddAccountWindowClosed(object sender, EventArgs e)
        {
            this.Update();
            // A closed WPF Window cannot be shown again, so the reference is cleared and the next
            // open creates a fresh one.
            add_account_window = null;
        }

        public void SwitchAccount(Account.Account account){
            Controller.Instance().SwitchCurrentAccount(account);
            this.main_window.Update();
            this.Close();
        }

        public void Cancel(object sender, EventArgs e)
        {
            this.Close();
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}

/*
 * One row in the Switch window, showing an account's server and name. Switch passes the account
 * back to the owning window to become current. Remove asks for confirmation first.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace EvnoRen.UserControls {

    public partial class SwitchAccount : UserControl
    {
        private Settings.Account.Account account;
        EvnoRen.Settings.Switch switch_window;

        public SwitchAccount(Settings.Account.Account account, EvnoRen.Settings.Switch switch_window)
        {
            this.InitializeComponent();
            this.account = account;
            this.switch_window = switch_window;
            this.lbl_server.Content = account.Server;
            this.lbl_name.Content = account.Name;
        }

        private void Switch(object sender, EventArgs e)
        {
            this.switch_window.SwitchAccount(this.account);
            this.switch_window.Close();
        }

        private void Remove(object sender, EventArgs e)
        {
            // Only Yes removes the account through Controller and closes the Switch window; No and
            // Cancel leave everything unchanged.
            if (MessageBox.Show("Are you sure you want to remove this account?", "Remove Account", MessageBoxButton.YesNoCancel) == MessageBoxResult.Yes)
            {
                Controller.Instance().RemoveAccount(this.account);
                this.switch_window.Close();
            }
        }

        private void Forget(object sender, EventArgs e)
        {

        }
    }
}

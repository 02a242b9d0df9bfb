/*
 * Runs the main window of a tray-resident WPF app, showing the current account's login state,
 * settings and recently downloaded files next to a Windows Forms tray icon. The constructor
 * subscribes to download alerts and calls Update, which runs ValidateLogin, UpdateRecentFiles and
 * UpdateSettings in that order and then shows the account name. ValidateLogin rebuilds the tray
 * menu for the current login state on each call. Minimising and ordinary close requests both end
 * with the window hidden in the tray, while ExitEvnoRen closes any open child windows and ends the
 * process. On initialisation a background thread starts a named-pipe server pointed at this
 * window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Diagnostics;

using EvnoRen.Alerts;
using LanroMex.Zenbera.Request.Requests.Auth;
using EvnoRen.NamedPipe;

namespace EvnoRen
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Child windows opened on demand; each field is null while its window is closed and is
        /// reset by the matching Closed handler, so the next open builds a fresh window.
        /// </summary>
        Settings.Switch switch_account_window;
        UpdateDetails update_details_window;

        /// <summary>
        /// Tray menus for the two login states; ValidateLogin builds a new one on each call and
        /// assigns it to notify_icon.ContextMenu.
        /// </summary>
        System.Windows.Forms.ContextMenu context_menu_logged_in;
        System.Windows.Forms.ContextMenu context_menu_logged_out;

        /// <summary>
        /// Tray icon made visible in the constructor; it carries the balloon tips and context menus
        /// for the whole session.
        /// </summary>
        NotifyIcon notify_icon;

        /// <summary>
        /// Set only by ExitEvnoRen; while it is false, Window_Closing cancels every close.
        /// </summary>
        Boolean normal_close = false;

        public MainWindow()
        {
            InitializeComponent();

            // Each file reported by the alerts object goes through FileDownloaded into the current
            // account's recent list.
            Controller.Instance().Alerts().FileDownloaded += FileDownloaded;
            Controller.Instance().Settings();

            notify_icon = new NotifyIcon();
            notify_icon.Icon = Properties.Resources.frog_icon;
            notify_icon.Text = "EvnoRen";
            notify_icon.BalloonTipTitle = "EvnoRen";
            notify_icon.Visible = true;

            lbl_version.Content = "EvnoRen v" + Assembly.GetExecutingAssembly().GetName().Version;

            // Show is needed as well as Normal, because minimising has already hidden the window
            // through OnStateChanged.
            notify_icon.DoubleClick += (sender, args) =>
            {
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;
            };

            Update();
        }

        /// <summary>
        /// The file is recorded on the thread that raised the alert, and the list refresh is posted
        /// to the WPF dispatcher because the stack panel may only be touched on the UI thread.
        /// </summary>
        private void FileDownloaded(EvnoRen.Files.File file)
        {
            Controller.Instance().CurrentAccount().AddRecentFile(file);

            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.UpdateRecentFiles();

            }), null);

        }
        /// <summary>
        /// Clearing the icon image removes it from the tray when the window closes.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            notify_icon.Icon = null;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Minimising hides the window, which drops it from the taskbar, and shows a balloon with a
        /// 300 ms timeout; it comes back only through the tray double-click or OpenEvnoRen.
        /// </summary>
        protected override void OnStateChanged(EventArgs e)
        {
            if (WindowState == System.Windows.WindowState.Minimized)
            {
                this.Hide();
                notify_icon.BalloonTipText = "EvnoRen still running";
                notify_icon.ShowBalloonTip(300);

                base.OnStateChanged(e);
            }
        }

        /// <summary>
        /// EventHandler-shaped overload so the tray menu item can call the parameterless
        /// LaunchFrog.
        /// </summary>
        public void LaunchFrog(Object sender, EventArgs e)
        {
            this.LaunchFrog();
        }

        /// <summary>
        /// Builds the OAuth login URL with the single extra pair evnoren=enable and hands it to
        /// Process.Start, which opens it with the system's default handler.
        /// </summary>
        public void LaunchFrog()
        {
            Process.Start(Controller.Instance().CurrentAccount().APIServer.GetOAuthLoginUrl(
                new Dictionary<string, string>() { { "evnoren", "enable" } }
            ));
        }

        /// <summary>
        /// Toggle used by the tray menu: a visible window is minimised and so hidden through
        /// OnStateChanged, and a hidden one is shown and restored.
        /// </summary>
        public void OpenEvnoRen(Object sender, EventArgs e)
        {
            if (IsVisible)
            {
                WindowState = System.Windows.WindowState.Minimized;
            }
            else
            {
                this.Show();
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }

        /// <summary>
        /// If login throws, the message is shown and the update-details window opens; Update is
        /// skipped, so the window keeps its logged-out state.
        /// </summary>
        public void LogIn(Object sender, EventArgs e)
        {
            try
            {
                Controller.Instance().LogIn();
                this.Update();
            }
            catch(Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
                OpenUpdateDetailsWindow();
            }
        }

        /// <summary>
        /// A newly constructed token replaces the stored one and is saved before the API server's
        /// token is reset, and ValidateLogin then switches the UI to the logged-out layout.
        /// </summary>
        public void LogOut(Object sender, EventArgs e)
        {
            Controller.Instance().CurrentAccount().AccessToken = new Settings.Account.AccessToken();
            Controller.Instance().SaveSettings();

            Controller.Instance().CurrentAccount().APIServer.ResetOAuthAccessToken();
            
            ValidateLogin();
        }

        /// <summary>
        /// Picks the logged-in or logged-out layout from IsAuthenticated: canvases, tray menu and,
        /// when logged in, the account's auto-launch and start-minimised options.
        /// </summary>
        public void ValidateLogin()
        {
            Controller.Instance().Log("VL1");

            if (Controller.Instance().IsAuthenticated())
            {
                Controller.Instance().Log("VL2");

                Settings.Account.Account account = Controller.Instance().CurrentAccount();

                if (!account.AllowLogout)
                {
                    // UpdateSettings runs after this inside Update and sets btn_exit again from
                    // AllowClose, so that later call decides the button's final visibility.
                    btn_exit.Visibility = Visibility.Collapsed;
                }

                // Auto-launch opens the login URL each time the check runs while logged in, not
                // only at startup.
                if (account.AutoLaunch)
                {
                    this.LaunchFrog();
                }

                this.BuildContextMenuLoggedIn();
                notify_icon.ContextMenu = this.context_menu_logged_in;

                cnv_in.Visibility = Visibility.Visible;
                cnv_out.Visibility = Visibility.Collapsed;

                // Hides the app to the tray as soon as a logged-in state is confirmed, with its
                // own balloon text.
                if (account.StartMinimized)
                {
                    this.WindowState = System.Windows.WindowState.Minimized;
                    notify_icon.BalloonTipText = "EvnoRen is running";
                    notify_icon.ShowBalloonTip(300);
                    this.Hide();
                }
            }
            else
            {
                Controller.Instance().Log("VL3");
                this.BuildContextMenuLoggedOut();
                notify_icon.ContextMenu = this.context_menu_logged_out;

                cnv_in.Visibility = Visibility.Collapsed;
                cnv_out.Visibility = Visibility.Visible;
            }

            Controller.Instance().Log("VL4");
        }
        
        /// <summary>
        /// normal_close is set first so that any close request made during shutdown is not
        /// cancelled and turned into a minimise by Window_Closing.
        /// </summary>
        public void ExitEvnoRen(Object sender, EventArgs e)
        {
            normal_close = true;


            if (switch_account_window != null)
            {
                switch_account_window.Close();
            }
            
            if (update_details_window != null)
            {
                update_details_window.Close();
            }

            // Environment.Exit below ends the process before Window_Closed runs, so the tray icon
            // is disposed here.
            notify_icon.Dispose();

            // Shutdown asks WPF to end the application, and Environment.Exit(0) ends the process
            // at once with exit code 0.
            System.Windows.Application.Current.Shutdown();
            Environment.Exit(0);
            this.Close();
        }

        /// <summary>
        /// Launch and show/hide are always present; the logout and exit entries, each behind a "-"
        /// separator, appear only when the settings data allows logout, so otherwise the tray
        /// offers no way to exit.
        /// </summary>
        private void BuildContextMenuLoggedIn()
        {
            this.context_menu_logged_in = new System.Windows.Forms.ContextMenu();

            this.context_menu_logged_in.MenuItems.Add("Launch Frog", new EventHandler(this.LaunchFrog));
            this.context_menu_logged_in.MenuItems.Add("Show/Hide EvnoRen", new EventHandler(this.OpenEvnoRen));

            if (Controller.Instance().CurrentAccount().Settings.Data.AllowLogout)
            {
                this.context_menu_logged_in.MenuItems.Add("-");
                this.context_menu_logged_in.MenuItems.Add("Logout", new EventHandler(this.LogOut));
                this.context_menu_logged_in.MenuItems.Add("-");
                this.context_menu_logged_in.MenuItems.Add("Exit EvnoRen", new EventHandler(this.ExitEvnoRen));
            }
        }

        /// <summary>
        /// The logged-out menu always includes login and exit, whatever the account settings say.
        /// </summary>
        private void BuildContextMenuLoggedOut()
        {
            this.context_menu_logged_out = new System.Windows.Forms.ContextMenu();

            this.context_menu_logged_out.MenuItems.Add("Show/Hide EvnoRen", new EventHandler(this.OpenEvnoRen));
            this.context_menu_logged_out.MenuItems.Add("Login", new EventHandler(this.LogIn));
            this.context_menu_logged_out.MenuItems.Add("-");
            this.context_menu_logged_out.MenuItems.Add("Exit EvnoRen", new EventHandler(this.ExitEvnoRen));
        }

        /// <summary>
        /// An already open window is reused; Show plus Activate brings it to the front instead of
        /// creating a second instance.
        /// </summary>
        public void OpenSwitchAccountWindow(Object sender, EventArgs e)
        {
            if (this.switch_account_window == null)
            {
                this.switch_account_window = new Settings.Switch(this);
                this.switch_account_window.Closed += SwitchAccountWindowClosed;
            }

            this.switch_account_window.Show();
            this.switch_account_window.Activate();
        }

        private void SwitchAccountWindowClosed(Object sender, EventArgs e)
        {
            this.switch_account_window = null;
        }

        /// <summary>
        /// Same single-instance pattern as the switch-account window; LogIn calls this
        /// parameterless overload when login fails.
        /// </summary>
        public void OpenUpdateDetailsWindow()
        {
            if (this.update_details_window == null)
            {
                this.update_details_window = new UpdateDetails();
                this.update_details_window.Closed += UpdateDetailsWindowClosed;
            }

            this.update_details_window.Show();
            this.update_details_window.Activate();
        }

        public void OpenUpdateDetailsWindow(Object sender, EventArgs e)
        {
            this.OpenUpdateDetailsWindow();
        }

        private void UpdateDetailsWindowClosed(Object sender, EventArgs e)
        {
            this.update_details_window = null;
        }

        /// <summary>
        /// OAuth flow: request a token, show the authorisation dialog modally at the authorisation
        /// URI, and only on a true result exchange its code for an access token, store the key and
        /// secret, and send a WhoAmI request.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Controller.Instance().CurrentAccount().RequestToken();
            Settings.OAuth.Authorisation auth = new Settings.OAuth.Authorisation(new Uri(Controller.Instance().CurrentAccount().APIServer.GetOAuthAuthorizationUri()));
            auth.ShowDialog();
                            
            // DialogResult is a nullable bool, and it is null when the dialog closes without
            // setting a result, so only an explicit true continues.
            if (auth.DialogResult != null && auth.DialogResult == true)
            {
                var token = Controller.Instance().CurrentAccount().APIServer.GetOAuthAccessToken(auth.Code);
                
                Controller.Instance().CurrentAccount().AccessToken.PublicKey = token.Key;
                Controller.Instance().CurrentAccount().AccessToken.SecretKey = token.Secret;

                // Without RememberMe the new keys are kept only in memory on the account and are
                // not saved.
                if (Controller.Instance().CurrentAccount().RememberMe)
                {
                    Controller.Instance().SaveSettings();
                }

                WhoAmI who_am_i = new WhoAmI();
                Controller.Instance().CurrentAccount().APIServer.MakeRequest(who_am_i);
            }
        }

        /// <summary>
        /// Copies the TEMP environment variable to the clipboard and also shows it in a message
        /// box.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Windows.Clipboard.SetText(Environment.GetEnvironmentVariable("TEMP"));
            System.Windows.MessageBox.Show(Environment.GetEnvironmentVariable("TEMP"));
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// ValidateLogin runs first so the login layout is in place before settings are applied;
        /// the Log markers trace how far the refresh got.
        /// </summary>
        public void Update()
        {
            Controller.Instance().Log("U1");
            this.ValidateLogin();

            Controller.Instance().Log("U2");
            this.UpdateRecentFiles();

            Controller.Instance().Log("U3");
            this.UpdateSettings();

            Controller.Instance().Log("U4");
            this.lbl_name.Content = Controller.Instance().CurrentAccount().Name;

            Controller.Instance().Log("U5");
        }

        /// <summary>
        /// Each option checkbox shows the account's own value and is editable only when its Change
        /// flag allows it; otherwise it shows the default and is disabled. show becomes true if
        /// logout, close or any of the four options is allowed.
        /// </summary>
        public void UpdateSettings()
        {
            bool show = false;

            if (Controller.Instance().CurrentAccount().AllowLogout)
            {
                show = true;
                btn_logout.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btn_logout.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (Controller.Instance().CurrentAccount().AllowClose)
            {
                show = true;
                btn_exit.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btn_exit.Visibility = System.Windows.Visibility.Collapsed;
            }

            // When Settings or Data is null, the checkboxes and the settings tab keep whatever
            // state they had before.
            if (Controller.Instance().CurrentAccount().Settings != null && Controller.Instance().CurrentAccount().Settings.Data != null)
            {
                if (Controller.Instance().CurrentAccount().Settings.Data.AutoLaunchChange)
                {
                    show = true;

                    chk_launch_on_start.IsChecked = Controller.Instance().CurrentAccount().AutoLaunch;
                    chk_launch_on_start.IsEnabled = true;
                }
                else
                {
                    chk_launch_on_start.IsChecked = Controller.Instance().CurrentAccount().Settings.Data.AutoLaunchDefault;
                    chk_launch_on_start.IsEnabled = false;
                }

                if (Controller.Instance().CurrentAccount().Settings.Data.AutoLoginChange)
                {
                    show = true;

                    chk_auto_login.IsChecked = Controller.Instance().CurrentAccount().AutoLogin;
                    chk_auto_login.IsEnabled = true;
                }
                else
                {
                    chk_auto_login.IsChecked = Controller.Instance().CurrentAccount().Settings.Data.AutoLoginDefault;
                    chk_auto_login.IsEnabled = false;
                }

                if (Controller.Instance().CurrentAccount().Settings.Data.StartMinChange)
                {
                    show = true;

                    chk_start_min.IsChecked = Controller.Instance().CurrentAccount().StartMinimized;
                    chk_start_min.IsEnabled = true;
                }
                else
                {
                    chk_start_min.IsChecked = Controller.Instance().CurrentAccount().Settings.Data.StartMinDefault;
                    chk_start_min.IsEnabled = false;
                }

                if (Controller.Instance().CurrentAccount().Settings.Data.SSLChange)
                {
                    show = true;

                    chk_use_secure.IsChecked = Controller.Instance().CurrentAccount().SecureSignIn;
                    chk_use_secure.IsEnabled = true;
                }
                else
                {
                    chk_use_secure.IsChecked = Controller.Instance().CurrentAccount().Settings.Data.SSLDefault;
                    chk_use_secure.IsEnabled = false;
                }

                // For example, with AllowLogout and AllowClose false and all four Change flags
                // false, show stays false and the settings tab collapses.
                if (show)
                {
                    tab_settings.Visibility = Visibility.Visible;
                }
                else
                {
                    tab_settings.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The list is rebuilt from scratch on every call, so calling it again after FileDownloaded
        /// does not duplicate entries.
        /// </summary>
        public void UpdateRecentFiles()
        {
            this.stk_recent_files.Children.Clear();

            foreach (EvnoRen.Files.File file in Controller.Instance().CurrentAccount().GetRecentFiles())
            {
                // Each recent file is also registered in the account's Files map by Id; ids
                // already present are skipped so an earlier entry is not replaced.
                if (!Controller.Instance().CurrentAccount().Files.ContainsKey(file.Id))
                {
                    Controller.Instance().CurrentAccount().Files.Add(file.Id, file);
                }

                UserControls.RecentFile rf = new UserControls.RecentFile(file);
                this.stk_recent_files.Children.Add(rf);
            }
        }

        /// <summary>
        /// Copies the four checkbox states onto the account and saves them.
        /// </summary>
        private void BtnSaveClick(object sender, RoutedEventArgs e)
        {
            Controller.Instance().CurrentAccount().AutoLogin = chk_auto_login.IsChecked.Value;
            Controller.Instance().CurrentAccount().AutoLaunch = chk_launch_on_start.IsChecked.Value;
            Controller.Instance().CurrentAccount().StartMinimized = chk_start_min.IsChecked.Value;
            Controller.Instance().CurrentAccount().SecureSignIn = chk_use_secure.IsChecked.Value;

            Controller.Instance().SaveSettings();
            // The API server is rebuilt after saving so it picks up the changed options, such as
            // SecureSignIn.
            Controller.Instance().CurrentAccount().BuildAPIServer();

            System.Windows.MessageBox.Show("Settings Saved");
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!normal_close)
            {
                // Cancelling the close and minimising instead keeps the app alive in the tray.
                // Only ExitEvnoRen sets normal_close, so every other close request (title bar,
                // Alt+F4) turns into a hide through OnStateChanged.
                e.Cancel = true;
                WindowState = System.Windows.WindowState.Minimized;
            }
        }

        /// <summary>
        /// The pipe server's static fields are set before the thread starts, so they are in place
        /// when createPipeServer runs.
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            System.IntPtr hWnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;

            EvnoRen.NamedPipe.Server.pipeName = "EvnoRenPipe";
            EvnoRen.NamedPipe.Server.owner = this;
            EvnoRen.NamedPipe.Server.ownerInvoker = new Invoker(this);

            System.Threading.Thread nPipeThread = new System.Threading.Thread(new System.Threading.ThreadStart(EvnoRen.NamedPipe.Server.createPipeServer));

            // The thread uses a single-threaded apartment and runs in the background, so it does
            // not keep the process alive once the UI exits.
            nPipeThread.SetApartmentState(System.Threading.ApartmentState.STA); 
            nPipeThread.IsBackground = true; 
            nPipeThread.Start();
        }
    }    
}

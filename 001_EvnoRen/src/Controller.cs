/*
 * Keeps one shared controller that owns the loaded settings, the current account and the
 * application folder, and drives sign-in. Settings() is the hub. On its first call it reads
 * settings.xml or builds a default account, migrates an older file when the list is empty, picks
 * the current account, creates and watches that account's folder, applies a "-url" override and
 * saves. On every call it then pulls server-side settings. CurrentAccount() calls Settings() while
 * nothing is loaded. LogIn runs an OAuth1 exchange through an Authorisation dialog, and
 * IsAuthenticated checks the stored token with WhoAmI.
 */
using System;
using System.Collections.Generic;
using EvnoRen.Settings.Account;
using LanroMex.OAuth.OAuth1;
using LanroMex.Zenbera.Request.Requests;
using LanroMex.Zenbera.Response.Responses;
using EvnoRen.Settings.OAuth;

using LanroMex.Api;
using System.IO;
using System.Windows.Forms;

namespace EvnoRen
{
    public class Controller
    {
        /// <summary>
        /// Created on the first Instance() call. The private constructor leaves every field unset,
        /// so settings are first read lazily.
        /// </summary>
        private static Controller instance = null;

        private EvnoRen.Settings.Settings settings;
        /// <summary>
        /// Null until Settings() chooses an account, and null again after RemoveAccount removes the
        /// current one.
        /// </summary>
        private EvnoRen.Settings.Account.Account current_account = null;
        private System.IO.DirectoryInfo app_directory = null;

        // Singleton pattern
        private Controller()
        {     
        }
        /// <summary>
        /// Creates the controller on the first call and returns that same object afterwards.
        /// </summary>
        public static Controller Instance()
        {
            if (instance == null)
            {
                instance = new Controller();
            }
            return instance;
        }
        /// <summary>
        /// Loading settings here is what selects current_account. Once settings exist, this just
        /// returns the field, which may be null after RemoveAccount.
        /// </summary>
        public EvnoRen.Settings.Account.Account CurrentAccount()
        {
            if (this.settings == null)
            {
                this.Settings();
            }
            return this.current_account;
        }
        public void LoadFrogSettings()
        {
            LoadFrogSettings(false);
        }
        /// <summary>
        /// Pulls the server's client settings for the current account. Without force_default, each
        /// preference is reset to the server default only when the server marks it as not
        /// changeable. With force_default, auto-login, auto-launch and start-minimised are reset
        /// outright, but secure sign-in is only switched from off to the server default, never from
        /// on to off. AllowLogout always follows the server. When the response has no Data, nothing
        /// changes.
        /// </summary>
        private void LoadFrogSettings(bool force_default)
        {
            LanroMex.Zenbera.Request.Requests.EvnoRen.GetSettings g_settings = new LanroMex.Zenbera.Request.Requests.EvnoRen.GetSettings();
            // Uses the current account's API server, so a null current account makes this throw.
            LanroMex.Zenbera.Response.Responses.Settings settings = this.CurrentAccount().APIServer.MakeRequest(g_settings);

            if (settings.Data != null)
            {
                this.CurrentAccount().Settings = settings;

                this.CurrentAccount().AllowLogout = this.current_account.Settings.Data.AllowLogout;

                if (force_default)
                {
                    this.CurrentAccount().AutoLogin = this.current_account.Settings.Data.AutoLoginDefault;
                    this.CurrentAccount().AutoLaunch = this.current_account.Settings.Data.AutoLaunchDefault;
                    this.CurrentAccount().StartMinimized = this.current_account.Settings.Data.StartMinDefault;
                    if (!this.CurrentAccount().SecureSignIn)
                    {
                        this.CurrentAccount().SecureSignIn = this.current_account.Settings.Data.SSLDefault;
                    }
                }
                else
                {
                    if (!this.CurrentAccount().Settings.Data.AutoLoginChange)
                    {
                        this.CurrentAccount().AutoLogin = this.current_account.Settings.Data.AutoLoginDefault;
                    }
                    if (!this.CurrentAccount().Settings.Data.AutoLaunchChange)
                    {
                        this.CurrentAccount().AutoLaunch = this.current_account.Settings.Data.AutoLaunchDefault;
                    }
                    if (!this.CurrentAccount().Settings.Data.StartMinChange)
                    {
                        this.CurrentAccount().StartMinimized = this.current_account.Settings.Data.StartMinDefault;
                    }
                    if (!this.CurrentAccount().Settings.Data.SSLChange)
                    {
                        this.CurrentAccount().SecureSignIn = this.current_account.Settings.Data.SSLDefault;
                    }
                }

                // Rebuilt only when server data arrived, after every account field above has been
                // set.
                this.CurrentAccount().BuildAPIServer();
            }
        }
        /// <summary>
        /// Reads the older evnoren_settings.xml from the roaming application-data folder. Returns
        /// null when the file is absent and lets deserialisation errors propagate.
        /// </summary>
        public EvnoRen.Settings.Old.OldSettings LoadOldSettings()
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(EvnoRen.Settings.Old.OldSettings));
            string file = EvnoRen.Controller.Instance().AppDirectoryNoEvnoRen.FullName + @"\evnoren_settings.xml";
            if (!System.IO.File.Exists(file))
            {
                return null;
            }

            EvnoRen.Settings.Old.OldSettings settings = null;
            using (System.IO.StreamReader reader = new System.IO.StreamReader(file))
            {
                settings = (EvnoRen.Settings.Old.OldSettings)serializer.Deserialize(reader);
            }
            return settings;
        }
        /// <summary>
        /// Loads, reconciles and saves the local settings once, then refreshes server-side settings
        /// on every call. Every call therefore makes a network request through LoadFrogSettings.
        /// </summary>
        public EvnoRen.Settings.Settings Settings()
        {
            if (this.settings == null)
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(EvnoRen.Settings.Settings));
                string file = this.AppDirectory.FullName + "\\" + "settings.xml";
                EvnoRen.Controller.Instance().Log("S1: " + file);
                // A missing file yields one new account that points at the preset server URL and
                // is made the default.
                if (!File.Exists(file))
                {
                    this.settings = new EvnoRen.Settings.Settings();
                    this.current_account = new EvnoRen.Settings.Account.Account();
                    this.settings.Accounts.ListOfAccounts.Add(this.current_account);
                    this.settings.DefaultAccount = this.current_account.Guid;
                    this.current_account.Server = this.settings.PresetServerUrl;
                }
                else
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(file))
                    {
                        this.settings = (EvnoRen.Settings.Settings)serializer.Deserialize(reader);
                        // An empty account list is treated like a fresh install, except that
                        // values from the older settings file, if present, are copied into the new
                        // account.
                        if (this.settings.Accounts.ListOfAccounts.Count == 0)
                        {
                            this.current_account = new EvnoRen.Settings.Account.Account();
                            this.settings.Accounts.ListOfAccounts.Add(this.current_account);
                            this.settings.DefaultAccount = this.current_account.Guid;
                            this.current_account.Server = this.settings.PresetServerUrl;

                            EvnoRen.Settings.Old.OldSettings old_settings = EvnoRen.Controller.Instance().LoadOldSettings();
                            if (old_settings != null)
                            {
                                this.current_account.AccessToken.PublicKey = old_settings.CurrentUser.AccessToken.Key;
                                this.current_account.AccessToken.SecretKey = old_settings.CurrentUser.AccessToken.Secret;
                                this.current_account.Server = old_settings.CurrentUser.ServerUrl.Replace("http://", "");
                                this.current_account.Server = this.current_account.Server.Replace("https://", "");
                                this.current_account.AllowClose = old_settings.AllowClose;
                                this.current_account.AutoLaunch = old_settings.AutoLaunch;
                                this.current_account.AutoLogin = old_settings.AutoLogin;
                            }
                        }
                        else
                        {
                            // Picks the account whose Guid equals DefaultAccount.
                            foreach (Account account in this.settings.Accounts.ListOfAccounts)
                            {
                                if (account.Guid == this.settings.DefaultAccount)
                                {
                                    this.current_account = account;
                                    break;
                                }
                            }
                            // If no account matched, the first account becomes current and the
                            // default is repointed to it, so the saved file stays consistent.
                            if (this.current_account == null)
                            {
                                this.current_account = this.settings.Accounts.ListOfAccounts[0];
                                this.settings.DefaultAccount = this.current_account.Guid;
                            }
                        }
                    }
                }      
                
                // Needs current_account set, which every branch above ensures. It creates the
                // account's folder and starts watching it.
                this.ValidateUserDirectory();

                // Element 0 is the program path. A "-url" that is the last argument is ignored. If
                // several pairs appear the last one wins, so "-url a -url b" sets Server to "b".
                for (int i = 0; i < System.Environment.GetCommandLineArgs().Length; i++)
                {
                    string argument = System.Environment.GetCommandLineArgs()[i];
                    if ("-url" == argument && i != System.Environment.GetCommandLineArgs().Length - 1)
                    {
                        this.current_account.Server = System.Environment.GetCommandLineArgs()[i + 1];
                    }
                }

                // Saving here persists any migration, fallback and command-line override made
                // above.
                this.SaveSettings();
            }

            // Server settings are optional. A failure is discarded, so local settings are still
            // returned when offline.
            try
            {
                this.LoadFrogSettings();
            }
            catch (Exception ex)
            {

            }

            return this.settings;
        }
        /// <summary>
        /// Creates the current account's file folder if needed and registers it with the Files
        /// watcher. Throws if there is no current account.
        /// </summary>
        private void ValidateUserDirectory()
        {
            System.IO.DirectoryInfo currentDirectory = this.CurrentAccount().FileDirectory();
            if (!currentDirectory.Exists)
            {
                currentDirectory.Create();
            }
            Files().WatchFolder(this.CurrentAccount());
        }
        /// <summary>
        /// Overwrites settings.xml in AppDirectory. Any serialisation or IO error is discarded, so
        /// callers get no signal of a failed save.
        /// </summary>
        public void SaveSettings()
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(EvnoRen.Settings.Settings));
            try
            {
                using (System.IO.TextWriter writer = new System.IO.StreamWriter(AppDirectory.FullName + "\\" + "settings.xml"))
                {
                    ser.Serialize(writer, this.settings);
                }
            }
            catch (Exception ex)
            {

            }
        }
        public void Log(string message)
        {
        }
        /// <summary>
        /// Clears current_account and DefaultAccount when they refer to the removed account,
        /// matched by Guid. CurrentAccount() then returns null until SwitchCurrentAccount sets one.
        /// The change is saved immediately.
        /// </summary>
        public void RemoveAccount(EvnoRen.Settings.Account.Account account)
        {
            if (current_account.Guid == account.Guid)
            {
                current_account = null;
            }
            if(settings.DefaultAccount == account.Guid)
            {
                settings.DefaultAccount = string.Empty;
            }
            settings.Accounts.ListOfAccounts.Remove(account);
            this.SaveSettings();
        }
        /// <summary>
        /// Changes only the in-memory current account. DefaultAccount is not updated and nothing is
        /// saved.
        /// </summary>
        public void SwitchCurrentAccount(EvnoRen.Settings.Account.Account account)
        {
            current_account = account;
            ValidateUserDirectory();
        }
        /// <summary>
        /// Forwards to the Files singleton, which ValidateUserDirectory uses to watch account
        /// folders.
        /// </summary>
        public EvnoRen.Files.Files Files()
        {
            return EvnoRen.Files.Files.Instance();
        }
        /// <summary>
        /// Hidden folder "Frog\EvnoRen" under the user's Personal folder, created on first access
        /// and cached afterwards. The parent folder is hidden only when this code creates it.
        /// </summary>
        public System.IO.DirectoryInfo AppDirectory
        {
            get
            {
                if (this.app_directory == null)
                {
                    System.IO.DirectoryInfo dirInfo;
                    string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Frog\\EvnoRen");
                    if (!System.IO.Directory.Exists(path))
                    {
                        string frog_path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Frog");
                        if (!System.IO.Directory.Exists(frog_path))
                        {
                            dirInfo = System.IO.Directory.CreateDirectory(frog_path);
                            dirInfo.Attributes = System.IO.FileAttributes.Hidden | System.IO.FileAttributes.Directory;
                        }

                        dirInfo = System.IO.Directory.CreateDirectory(path);
                        dirInfo.Attributes = System.IO.FileAttributes.Hidden | System.IO.FileAttributes.Directory;
                    }
                    this.app_directory = new System.IO.DirectoryInfo(path);
                }
                return this.app_directory;
            }
        }
        /// <summary>
        /// Frog folder under roaming ApplicationData rather than Personal. It is recomputed on each
        /// access and created without the hidden attribute when missing.
        /// </summary>
        public System.IO.DirectoryInfo AppDirectoryNoEvnoRen
        {
            get
            {
                System.IO.DirectoryInfo dirInfo = null;
                if (dirInfo == null)
                {
                    string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Frog");
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    dirInfo = new System.IO.DirectoryInfo(path);
                }

                return dirInfo;
            }
        }
        /// <summary>
        /// Sign-in order: request a token, let the user authorise in the dialog, swap the returned
        /// code for an access token, then confirm identity with WhoAmI. A cancelled dialog becomes
        /// an exception, so every failure shares the message box. On success the server defaults
        /// are forced onto the preferences and settings are saved. A WhoAmI failure returns false
        /// with the token already set in memory but not saved.
        /// </summary>
        public bool LogIn()
        {
            bool result = false;
            try
            {
                this.CurrentAccount().RequestToken();
                Authorisation auth = new Authorisation(new Uri(this.CurrentAccount().APIServer.GetOAuthAuthorizationUri()));
                auth.ShowDialog();
                if (auth.DialogResult.HasValue && (auth.DialogResult.Value == true))
                {
                    LanroMex.OAuth.OAuth1.AccessToken accessToken = this.CurrentAccount().APIServer.GetOAuthAccessToken(auth.Code);
                    this.CurrentAccount().AccessToken.PublicKey = accessToken.Key;
                    this.CurrentAccount().AccessToken.SecretKey = accessToken.Secret;

                    LanroMex.Zenbera.Request.Requests.Auth.WhoAmI whoAmI = new LanroMex.Zenbera.Request.Requests.Auth.WhoAmI();
                    LanroMex.Zenbera.Response.Responses.User whoAmIResponse = this.CurrentAccount().APIServer.MakeRequest(whoAmI);
                    if (whoAmIResponse.Data == null)
                    {
                        System.Windows.Forms.MessageBox.Show("Error logging into EvnoRen" + System.Environment.NewLine + System.Environment.NewLine + whoAmIResponse.Status.Code + ": " + whoAmIResponse.Status.Message, "Error logging into EvnoRen", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    // Name and Username both take the server username.
                    this.CurrentAccount().Name = whoAmIResponse.Data.Username;
                    this.CurrentAccount().Username = whoAmIResponse.Data.Username;
                    this.CurrentAccount().Forename = whoAmIResponse.Data.Firstname;
                    this.CurrentAccount().Surname = whoAmIResponse.Data.Surname;
                    if (!this.CurrentAccount().RememberMe)
                    {
                        this.CurrentAccount().AccessToken.PublicKey = accessToken.Key;
                        this.CurrentAccount().AccessToken.SecretKey = accessToken.Secret;
                    }
                    result = true;
                    // force_default is true only here, so a fresh sign-in resets preferences to
                    // the server defaults.
                    this.LoadFrogSettings(true);
                    this.SaveSettings();
                }
                else
                {
                    throw new Exception("Could not authorise account");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error logging into EvnoRen" + System.Environment.NewLine + System.Environment.NewLine + ex.Message, "Error logging into EvnoRen", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return result;
        }
        /// <summary>
        /// Returns true only when WhoAmI returns user data for the stored token and the server
        /// settings then load. If that settings load fails, User has already been updated. Any
        /// exception yields false instead of propagating.
        /// </summary>
        public bool IsAuthenticated()
        {
            bool result = false;
            try
            {
                this.Log("IA1");
                LanroMex.Zenbera.Request.Requests.Auth.WhoAmI whoAmI = new LanroMex.Zenbera.Request.Requests.Auth.WhoAmI();

                this.Log("IA2");
                LanroMex.Zenbera.Response.Responses.User response = this.CurrentAccount().APIServer.MakeRequest(whoAmI);

                this.Log("IA3");
                if (response.Data == null)
                {
                    this.Log("IA4");
                    throw new Exception(response.Status.Message);
                }
                this.Log("IA6");
                this.CurrentAccount().User = response.Data;
                this.Log("IA7");
                try
                {
                    this.Log("IA8");
                    this.LoadFrogSettings();
                    this.Log("IA9");
                    result = true;
                    this.Log("IA10");
                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                EvnoRen.Controller.Instance().Log("IsAuthenticated ERR: " + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Forwards to the alerts control singleton.
        /// </summary>
        public EvnoRen.Alerts.Control Alerts()
        {
            return EvnoRen.Alerts.Control.Instance();
        }
    }
}

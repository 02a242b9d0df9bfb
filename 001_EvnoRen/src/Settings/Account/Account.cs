/*
 * Describes one user's connection to a server. Its saved settings are chosen by the XmlSerializer
 * attributes, and the runtime state marked XmlIgnore is not saved. The API server is built from
 * the stored token and address the first time APIServer is read. The recent-files list is kept
 * newest first, capped at 10, and saved through the controller after each update. DownloadedFiles
 * records, per file id, the server's last-updated time at the last sync, which the download and
 * upload workers compare against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using EvnoRen.Files;
using LanroMex.Zenbera;
using LanroMex.Zenbera.Response.Objects;
using LanroMex.Zenbera.Response.Responses;
using LanroMex.OAuth.OAuth1;
using LanroMex.Api.Request.Enums;
using File = EvnoRen.Files.File;

namespace EvnoRen.Settings.Account
{
    [XmlRoot(ElementName = "Account")]
    public class Account
    {
        #region Constructors
        /// <summary>
        /// Each new account gets a fresh Guid. XmlSerializer calls this constructor and then
        /// overwrites it with the saved value, so loaded accounts keep theirs, and the ignored
        /// Files dictionary is never null.
        /// </summary>
        public Account()
        {
            this.Guid = System.Guid.NewGuid().ToString();
            this.Server = string.Empty;
            this.Name = string.Empty;
            this.AccessToken = new AccessToken();
            this.RememberMe = true;
            this.AutoLaunch = false;
            this.AutoLogin = false;
            this.SecureSignIn = false;
            this.AllowLogout = false;
            this.StartMinimized = false;
            this.AllowClose = false;
            this.Files = new Dictionary<int, File>();
            this.RecentFiles = new List<RecentFile>();
            this.DownloadedFiles = new List<EvnoRen.Settings.Files.DownloadedFile>();
        }
        #endregion

        #region Private Variables
        [XmlIgnore]
        Server api_server;
        #endregion

        #region Properties
        [XmlIgnore]
        public Server APIServer { get { if (this.api_server == null) BuildAPIServer(); return this.api_server; } }

        public void BuildAPIServer()
        {
            LanroMex.OAuth.OAuth1.AccessToken access_token = new LanroMex.OAuth.OAuth1.AccessToken(this.AccessToken.PublicKey, this.AccessToken.SecretKey);
            
            // The address comes from FullServer, so the scheme follows SecureSignIn as it is at
            // build time.
            this.api_server = new Server(this.FullServer(), new Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), access_token);
        }

        [XmlIgnore]
        public LanroMex.Zenbera.Response.Objects.User User { get; set; }

        [XmlIgnore]
        public LanroMex.Zenbera.Response.Responses.Settings Settings { get; set; }

        [XmlIgnore]
        public Dictionary<int, File> Files { get; set; }
        
        /// <summary>
        /// Returns the list of recent files
        /// </summary>
        public List<File> GetRecentFiles()
        {
            List<File> recent_files = new List<File>();

            this.OrderRecentFiles();
            try
            {
                File file;
                foreach (RecentFile recent_file in this.RecentFiles)
                {
                    file = new File(recent_file.Id);
                    try
                    {
                        file.FrogInfo = Controller.Instance().Files().DownloadFileInfo(file);
                        recent_files.Add(file);
                    }
                    catch { }
                }
            }
            catch (Exception) { }
            return recent_files;
        }

        /// <summary>
        /// Adds a new file to the list of recent files
        /// </summary>
        public void AddRecentFile(File file)
        {
            if (!this.IsRecentFile(file))
            {

                RecentFile recent_file = new RecentFile();
                recent_file.Id = file.Id;
                recent_file.Name = file.FrogInfo.Name;
                recent_file.DateDownloaded = DateTime.Now;
                this.RecentFiles.Add(recent_file);
            }
            else
                this.UpdateRecentFileDownload(file);
        }

        private bool IsRecentFile(File file)
        {
            bool is_recent = false;
            foreach (RecentFile recent_file in this.RecentFiles)
            {
                if (recent_file.Id == file.Id)
                {
                    is_recent = true;
                    break;
                }
            }
            return is_recent;
        }

        /// <summary>
        /// Updates the recently downloaded timestamp for the given file, or adds it.
        /// </summary>
        public void UpdateRecentFileDownload(File file)
        {
            if (this.IsRecentFile(file))
            {
                foreach (RecentFile recent_file in this.RecentFiles)
                {
                    if (recent_file.Id == file.Id)
                        recent_file.DateDownloaded = DateTime.Now;
                }
            }
            else
                this.AddRecentFile(file);
            this.OrderRecentFiles();
            if (this.RecentFiles.Count > 10)
                this.RecentFiles.RemoveAt(10);
            Controller.Instance().SaveSettings();
        }

        private void OrderRecentFiles()
        {
            // y is compared with x, so newer dates sort first.
            this.RecentFiles.Sort(delegate(RecentFile x, RecentFile y)
            {
                return DateTime.Compare(y.DateDownloaded, x.DateDownloaded);
            });
        }

        /// <summary>
        /// Returns the file directory for the account
        /// </summary>
        public DirectoryInfo FileDirectory()
        {
            // The trailing separator lets callers append a file id directly, as Files does with
            // FullName + file.Id. The directory is not created here.
            return new DirectoryInfo(Controller.Instance().AppDirectory + "\\" + this.Guid + "\\");
        }

        /// <summary>
        /// Send a new OAuth request
        /// </summary>
        public void RequestToken()
        {
            string callback_url = this.FullServer() + "/myfrogtrade/oneclick/evnoren.phtml?action=callback";
            this.APIServer.GetOAuthRequestToken(callback_url);
        }

        /// <summary>
        /// Returns the Server name prefixed with http:// or https://
        /// </summary>
        public string FullServer()
        {
            string protocol = string.Empty;
            if (this.SecureSignIn)
                protocol = "https://";
            else
                protocol = "http://";
            return protocol + this.Server;
        }

        /// <summary>
        /// Linear search that returns the first record with the id, or null; the workers then
        /// create a record themselves.
        /// </summary>
        public EvnoRen.Settings.Files.DownloadedFile GetDownloadedFileById(int id)
        {
            foreach (EvnoRen.Settings.Files.DownloadedFile downloaded_file in this.DownloadedFiles)
            {
                if (downloaded_file.Id == id)
                    return downloaded_file;
            }
            return null;
        }
        #endregion

        #region Xml Settings
        [XmlElement("DownloadedFiles")]
        public List<EvnoRen.Settings.Files.DownloadedFile> DownloadedFiles { get; set; }

        [XmlAttribute("Guid")]
        public string Guid { get;  set; }
         
        [XmlIgnore]
        string server = string.Empty;
        [XmlElement("Server")]
        public string Server { get { return this.server; } set { this.server = value.ToLower(); this.server = this.server.Replace("http://", ""); this.server = this.server.Replace("http:\\\\", ""); this.server = this.server.Replace("https://", ""); this.server = this.server.Replace("https:\\\\", ""); } }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Username")]
        public string Username { get; set; }

        [XmlElement("Forename")]
        public string Forename { get; set; }

        [XmlElement("Surname")]
        public string Surname { get; set; }

        [XmlElement("AccessToken")]
        public AccessToken AccessToken { get; set; }

        [XmlElement("RememberMe")]
        public bool RememberMe { get; set; }

        [XmlElement("AutoLaunch")]
        public bool AutoLaunch { get; set; }

        [XmlElement("AutoLogin")]
        public bool AutoLogin { get; set; }

        [XmlElement("SecureSignIn")]
        public bool SecureSignIn { get; set; }

        [XmlElement("AllowLogout")]
        public bool AllowLogout { get; set; }

        [XmlElement("StartMinimized")]
        public bool StartMinimized { get; set; }

        [XmlElement("AllowClose")]
        public bool AllowClose { get; set; }

        [XmlElement("RecentFiles")]
        public List<RecentFile> RecentFiles { get; set; }
        #endregion
    }
}

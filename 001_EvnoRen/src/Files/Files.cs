/*
 * Downloads server files into one local folder per file id, opens them, and uploads them back when
 * a change appears in that folder. A URL from the named pipe enters through NamedPipeDownload,
 * which reads its fileId value, reuses or registers a File in the current account's Files
 * dictionary, and hands it to DownloadFile, which runs a worker thread keyed by the id. The worker
 * copies the fetched data into a folder named after the id, and WatchFolder then attaches a
 * watcher whose handlers turn that folder name back into an id and call UploadFile.
 * downloading_files and uploading_files hold the ids in progress and are read from several
 * threads. Each id's DownloadedFile record keeps the server's last-updated time from the last
 * sync, and both workers compare it with the current server time before overwriting either side.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using LanroMex.Api.Request.Enums;
using LanroMex.Zenbera.Request.Requests.WebFiles.File;
using LanroMex.Zenbera.Response.Objects;
using LanroMex.Zenbera;
using System.Windows;
using EvnoRen.Settings.Account;
using EvnoRen.NamedPipe;
using EvnoRen.Exceptions;

namespace EvnoRen.Files
{
    public class Files
    {
        #region Singleton
        private static Files instance;

        private Files() { }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on later calls.
        /// </summary>
        public static Files Instance()
        {
            if (instance == null)
                instance = new Files();
            return instance;
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Ids whose download worker is running; an id is added before its thread starts and
        /// removed at the end of the worker, after success or a caught failure.
        /// </summary>
        private List<int> downloading_files = new List<int>();
        /// <summary>
        /// Ids whose upload worker is running; UploadFile checks this together with
        /// downloading_files before starting another upload.
        /// </summary>
        private List<int> uploading_files = new List<int>();
        /// <summary>
        /// Watchers keyed by local folder path, so each per-file folder gets at most one watcher.
        /// </summary>
        private Dictionary<string, FileSystemWatcher> file_watchers = new Dictionary<string, FileSystemWatcher>();
        #endregion

        #region Download File
        /// <summary>
        /// Called with the raw pipe message. Info is fetched here and again inside the worker, so
        /// the name is known for alerts even if the worker fails. ParseUri and CreateFile run
        /// before the try, so a malformed URL throws to the caller instead of raising an alert.
        /// </summary>
        public void NamedPipeDownload(string url)
        {
            Controller.Instance().Log("NamedPipe # Downloading File: " + url);
            Uri uri = ParseUri(url);
            Controller.Instance().Log("NamedPipe # Uri Parsed. Creating File...");
            File file = CreateFile(uri);
            Controller.Instance().Log("NamedPipe # File Created");
            try
            {
                Controller.Instance().Log("NamedPipe # Downloading File Info...");
                file.FrogInfo = DownloadFileInfo(file);
                Controller.Instance().Log("NamedPipe # File Info Downloaded.. Downloading File Data");
                DownloadFile(file);
                Controller.Instance().Log("NamedPipe # File Data Downloaded");
            }
            catch (InvalidPermissions ex)
            {
                Controller.Instance().Log("NamedPipe # ERROR # " + ex.Message);
                Controller.Instance().Alerts().InvalidPermissionsToDownload(file);
            }
            catch (Exception ex)
            {
                Controller.Instance().Log("NamedPipe # ERROR # " + ex.Message);
                Controller.Instance().Alerts().Error("Error Downloading File: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the text is not an absolute URI, because the
        /// result of TryCreate is not checked.
        /// </summary>
        private Uri ParseUri(string url)
        {
            Uri uri;
            Uri.TryCreate(url, UriKind.Absolute, out uri);
            return uri;
        }

        /// <summary>
        /// Splits the query on '&amp;' and '=': "?fileId=42&amp;x=1" becomes {fileId: "42", x:
        /// "1"}, giving id 42. A pair with no '=' throws IndexOutOfRangeException, and a repeated
        /// key makes Add throw ArgumentException.
        /// </summary>
        private File CreateFile(Uri uri)
        {
            File file = null;
            int id = 0;
            Dictionary<string, string> query = new Dictionary<string, string>();
            string[] values = uri.Query.Trim(new char[] { '?' }).Split(new char[] { '&' });
            foreach (string s in values)
            {
                string[] qs = s.Split(new char[] { '=' });
                query.Add(qs[0], qs[1]);
            }
            // The key lookup is case-sensitive, so only the exact spelling "fileId" is found.
            if (!query.ContainsKey("fileId"))
                throw new UriFormatException("Could not find 'FileId' parameter in url.");
            if (!Int32.TryParse(query["fileId"], out id))
                throw new UriFormatException("Could not parse 'FileId' from url.");
            if (id == 0)
                throw new UriFormatException("'FileId' cannot be 0.");

            // The existing File object is reused because the workers and watcher handlers look the
            // id up in this same dictionary and must see the same instance.
            if (Controller.Instance().CurrentAccount().Files.ContainsKey(id))
            {
                file = Controller.Instance().CurrentAccount().Files[id];
            }
            else
            {
                file = new File(id);
                Controller.Instance().CurrentAccount().Files.Add(file.Id, file);
            }
            return file;
        }

        /// <summary>
        /// Asks the API server for every detail of this one id and returns the entry it sends back.
        /// A null Data is taken to mean no permission and raises InvalidPermissions. It is used by
        /// NamedPipeDownload, both workers, UploadFileToServer and Account.GetRecentFiles.
        /// </summary>
        public FolderFile DownloadFileInfo(File file)
        {
            Controller.Instance().Log("DownloadFileInfo # " + file.Id.ToString());
            FolderFile frog_file = null;
            Controller.Instance().Log("DownloadFileInfo # GetInfo Request");
            GetInfo rq_get_info = new GetInfo();
            Controller.Instance().Log("DownloadFileInfo # Add File Id");
            rq_get_info.Data.FileIds.Add(file.Id);
            Controller.Instance().Log("DownloadFileInfo # File Id Added. Adding Details...");
            rq_get_info.Data.Details.Add(FileDetails.All);
            Controller.Instance().Log("DownloadFileInfo # Details Added.");
            LanroMex.Zenbera.Response.Responses.FolderFiles rs_get_info = null;
            Controller.Instance().Log("DownloadFileInfo # GetInfo ApiMakeRequest...");
            rs_get_info = Controller.Instance().CurrentAccount().APIServer.MakeRequest(rq_get_info);
            Controller.Instance().Log("DownloadFileInfo # ApiMakeRequest Complete");
            if (rs_get_info.Data == null)
            {
                Controller.Instance().Log("DownloadFileInfo # InvalidPermissions");
                throw new InvalidPermissions();
            }
            // Only the last entry is kept; with one requested id, that entry belongs to it. An
            // empty list leaves frog_file null, so the next line throws NullReferenceException.
            foreach (FolderFile fi in rs_get_info.Data)
            {
                frog_file = fi;
            }
            // Name "Report" with Extension "docx" becomes "Report.docx"; a name that already has
            // an extension is left unchanged.
            if (!Path.HasExtension(frog_file.Name))
                frog_file.Name = frog_file.Name + "." + frog_file.Extension;
            return frog_file;
        }

        /// <summary>
        /// Passes the id, not the File, to the thread, so the file must already be in the account's
        /// Files dictionary, as CreateFile ensures. A second request for an id already downloading
        /// only shows a message.
        /// </summary>
        public void DownloadFile(File file)
        {
            Controller.Instance().Log("DownloadFile # Checking if file is currently downloading: " + file.Id.ToString());
            if (!this.downloading_files.Contains(file.Id))
            {
                Controller.Instance().Log("DownloadFile # File NOT currently downloading. Adding File to Download Queue");
                lock (this.downloading_files)
                    this.downloading_files.Add(file.Id);
                Controller.Instance().Log("DownloadFile # Creating Download Thread");
                Controller.Instance().Alerts().DownloadStarted(file);
                Thread thread = new Thread(new ParameterizedThreadStart(this.DownloadFileWorker));
                Controller.Instance().Log("DownloadFile # Starting Download Thread...");
                thread.Start(file.Id);
                Controller.Instance().Log("DownloadFile # Download Thread Started");
            }
            else
            {
                Controller.Instance().Log("DownloadFile # File Already Downloading");
                MessageBox.Show("File Already Downloading");
            }
        }

        /// <summary>
        /// Refreshes the info, makes sure a sync record exists, and fetches the data. It copies the
        /// data into the id folder under the rules below, starts watching that folder, and opens
        /// the file. It ends by releasing the id and updating the recent list.
        /// </summary>
        private void DownloadFileWorker(object obj)
        {
            int id = (int)obj;
            Controller.Instance().Log("DownloadFileWorker # Started: " + id.ToString());
            // Throws KeyNotFoundException if the id was never registered in Files.
            File file = Controller.Instance().CurrentAccount().Files[id];
            Controller.Instance().Log("DownloadFileWorker # File Extracted");
            try
            {
                FolderFile frog_file = DownloadFileInfo(file);
                file.FrogInfo = frog_file;
                // On an id's first download the record takes the current server time, so the
                // comparison further down does not prompt on that pass.
                Settings.Files.DownloadedFile downloaded_file = Controller.Instance().CurrentAccount().GetDownloadedFileById(id);
                if (downloaded_file == null)
                {
                    downloaded_file = new Settings.Files.DownloadedFile();
                    downloaded_file.Id = id;
                    downloaded_file.LastUpdatedDate = file.LastUpdated();
                    Controller.Instance().CurrentAccount().DownloadedFiles.Add(downloaded_file);
                }

                Download rq_download = new Download();
                rq_download.Data.Id = file.Id;

                // The response carries a local path where the fetched data was saved. That copy is
                // moved into place and then deleted. When Data is null, nothing is copied or
                // opened, but the id is still released and the recent list updated.
                LanroMex.Zenbera.Response.Responses.FileDownload frog_file_dl = Controller.Instance().CurrentAccount().APIServer.MakeRequest(rq_download);
                if (frog_file_dl.Data != null)
                {
                    FileInfo saved_file = new FileInfo(frog_file_dl.Data.LocalFilePath);
                    // The target is the account directory plus the id as a folder, joined with the
                    // server name, for example "...\<guid>\42\Report.docx". OnChanged relies on
                    // that numeric folder name. LocalFilePath rejects names that resolve outside
                    // the folder.
                    FileInfo new_file = new FileInfo(LocalFilePath(Controller.Instance().CurrentAccount().FileDirectory().FullName + file.Id, frog_file.Name));
                    if (!Directory.Exists(Controller.Instance().CurrentAccount().FileDirectory().FullName + file.Id))
                    {
                        Directory.CreateDirectory(Controller.Instance().CurrentAccount().FileDirectory().FullName + file.Id);
                    }
                    // There are three cases. With no local copy, the data is copied. With a local
                    // copy of a read-only file, it is always overwritten. With a local copy of a
                    // writable file, it is overwritten only when the server is newer than the
                    // record and the user answers Yes; otherwise the local edits are kept.
                    if (!new_file.Exists)
                    {
                        new_file = saved_file.CopyTo(new_file.FullName);
                        if (file.IsReadOnly())
                            new_file.IsReadOnly = true;
                        else
                            new_file.IsReadOnly = false;
                    }
                    else
                        if (file.IsReadOnly())
                        {
                            // CopyTo with overwrite fails on a read-only target, so the bit is
                            // cleared first. The XOR runs only when the bit is set, so it clears
                            // it and never sets it.
                            System.IO.FileAttributes attributes = System.IO.File.GetAttributes(new_file.FullName);
                            if ((attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                            {
                                System.IO.File.SetAttributes(new_file.FullName, attributes ^ System.IO.FileAttributes.ReadOnly);
                            }
                            new_file = saved_file.CopyTo(new_file.FullName, true);
                            new_file.IsReadOnly = true;
                        }
                        else
                        {
                            // Suppose the record says 10:00 and the server says 10:30: the user is
                            // asked. If both say 10:00, the local copy is kept without asking.
                            DateTime last_updated = file.LastUpdated();
                            if (last_updated > downloaded_file.LastUpdatedDate)
                            {
                                MessageBoxResult result = MessageBoxResult.No;
                                // This thread is not the UI thread, so the prompt is run through
                                // the application dispatcher. Invoke waits until result has been
                                // assigned.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    result = Controller.Instance().Alerts().FileChangedResult();
                                }));

                                if (result == MessageBoxResult.Yes)
                                {
                                    System.IO.FileAttributes attributes = System.IO.File.GetAttributes(new_file.FullName);
                                    if ((attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                                    {
                                        System.IO.File.SetAttributes(new_file.FullName, attributes ^ System.IO.FileAttributes.ReadOnly);
                                    }
                                    new_file = saved_file.CopyTo(new_file.FullName, true);
                                    // The info is refreshed after overwriting so the record's date
                                    // matches the version now on disk.
                                    file.FrogInfo = this.DownloadFileInfo(file);
                                    downloaded_file.LastUpdatedDate = file.LastUpdated();
                                }
                            }
                        }
                    // LocalFile must be set before WatchFolder, which reads its DirectoryName.
                    file.LocalFile = new_file;
                    WatchFolder(file);
                    saved_file.Delete();
                    // Opening a path with Process.Start launches the application associated with
                    // its extension.
                    Process.Start(new_file.FullName);
                    Controller.Instance().Alerts().DownloadFinished(file);
                    // The local read-only flag is set to match the server flag whichever branch
                    // ran above; a writable file then has the bit cleared if it is still set.
                    file.LocalFile.IsReadOnly = file.IsReadOnly();
                    if (file.LocalFile.IsReadOnly)
                        Controller.Instance().Alerts().ReadOnlyFile(file);
                    else
                    {
                        System.IO.FileAttributes attributes = System.IO.File.GetAttributes(file.LocalFile.FullName);
                        if ((attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                        {
                            System.IO.File.SetAttributes(file.LocalFile.FullName, attributes ^ System.IO.FileAttributes.ReadOnly);
                        }
                    }
                }
            }
            catch (InvalidPermissions)
            {
                Controller.Instance().Alerts().InvalidPermissionsToDownload(file);
            }
            catch (Exception ex)
            {
                Controller.Instance().Alerts().Error("Error Downloading " + file.FrogInfo.Name);
                MessageBox.Show("An error has occurred downloading file: " + file.FrogInfo.Name + Environment.NewLine + Environment.NewLine + "Message: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            // Releasing the id lets the file be downloaded again and lets UploadFile act on its
            // later changes.
            lock (this.downloading_files)
                if (this.downloading_files.Contains(file.Id))
                    this.downloading_files.Remove(file.Id);
            // Adds or moves the file up in the recent list and saves settings, also after a caught
            // failure.
            Controller.Instance().CurrentAccount().UpdateRecentFileDownload(file);
        }

        /// <summary>
        /// Resolves name inside folder and rejects anything outside it. Folder "C:\A\42" with
        /// "x.docx" gives base "C:\A\42\" and "C:\A\42\x.docx", which is accepted. "..\y.txt"
        /// resolves to "C:\A\y.txt", which does not start with the base and throws. A name that
        /// resolves to the folder itself fails the length check. The comparison ignores case, as
        /// Windows paths do.
        /// </summary>
        private static string LocalFilePath(string folder, string name)
        {
            string base_path = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full_path = Path.GetFullPath(Path.Combine(base_path, name));
            if (!full_path.StartsWith(base_path, StringComparison.OrdinalIgnoreCase) || full_path.Length == base_path.Length)
                throw new UnauthorizedAccessException("Invalid file name: " + name);
            return full_path;
        }
        #endregion

        #region Watch For Changes
        /// <summary>
        /// Watches only the direct entries of the account directory, because IncludeSubdirectories
        /// keeps its default, and also reports access-time changes.
        /// </summary>
        public void WatchFolder(Settings.Account.Account account)
        {
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = account.FileDirectory().FullName;
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            watcher.Changed += new FileSystemEventHandler(OnChanged);
            watcher.Created += new FileSystemEventHandler(OnChanged);
            watcher.Deleted += new FileSystemEventHandler(OnChanged);
            watcher.Renamed += new RenamedEventHandler(OnRenamed);
            watcher.EnableRaisingEvents = true;
        }

        public void WatchFolder(File file)
        {
            // One watcher a folder: a file downloaded again keeps the watcher it has. Reading the
            // file changes only its last access time, which is not watched.
            lock (this.file_watchers)
            {
                if (this.file_watchers.ContainsKey(file.LocalFile.DirectoryName))
                    return;
                FileSystemWatcher watcher = new FileSystemWatcher();
                watcher.Path = file.LocalFile.DirectoryName;
                // Any rename, folder change or write inside the id folder reaches the handlers and
                // so attempts an upload.
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
                watcher.Changed += new FileSystemEventHandler(OnChanged);
                watcher.Created += new FileSystemEventHandler(OnChanged);
                watcher.Deleted += new FileSystemEventHandler(OnChanged);
                watcher.Renamed += new RenamedEventHandler(OnRenamed);
                watcher.EnableRaisingEvents = true;
                this.file_watchers.Add(file.LocalFile.DirectoryName, watcher);
            }
        }

        /// <summary>
        /// Runs on a watcher thread. The parent folder name of the changed path is used as the id:
        /// "...\&lt;guid&gt;\42\Report.docx" gives 42. Folders with names that are not numbers are
        /// ignored, and an id missing from Files throws.
        /// </summary>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            int id = 0;
            FileInfo new_file = new FileInfo(e.FullPath);
            if (Int32.TryParse(new_file.Directory.Name, out id))
            {
                File file = Controller.Instance().CurrentAccount().Files[id];
                this.UploadFile(file);
            }
        }

        /// <summary>
        /// Uses the new path's folder; the upload still sends file.LocalFile, not the renamed path.
        /// </summary>
        private void OnRenamed(object source, RenamedEventArgs e)
        {
            int id = 0;
            FileInfo new_file = new FileInfo(e.FullPath);
            if (Int32.TryParse(new_file.Directory.Name, out id))
            {
                File file = Controller.Instance().CurrentAccount().Files[id];
                this.UploadFile(file);
            }
        }
        #endregion

        #region Upload File
        public void UploadFile(File file)
        {
            // Watcher events come on several threads, so checking and adding are one step.
            lock (this.uploading_files)
            {
                // Skipping ids that are downloading keeps the copy a download writes into a
                // watched folder from bouncing back as an upload. Skipping ids already uploading
                // collapses the several events one save can raise into a single upload.
                // downloading_files is read here under the uploading_files lock.
                if (!this.downloading_files.Contains(file.Id) && !this.uploading_files.Contains(file.Id))
                {
                    this.uploading_files.Add(file.Id);
                    Controller.Instance().Alerts().UploadStarted(file);
                    Thread thread = new Thread(new ParameterizedThreadStart(this.UploadFileWorker));
                    thread.Start(file.Id);
                }
            }
        }

        /// <summary>
        /// Refreshes the server info and makes sure a sync record exists. If the server changed
        /// after the last sync, it asks before overwriting. The prompt is a WinForms message box
        /// shown directly from this worker thread.
        /// </summary>
        private void UploadFileWorker(object obj)
        {
            int id = (int)obj;
            File file = Controller.Instance().CurrentAccount().Files[id];
            try
            {
                FolderFile frog_file = DownloadFileInfo(file);
                file.FrogInfo = frog_file;

                Settings.Files.DownloadedFile downloaded_file = Controller.Instance().CurrentAccount().GetDownloadedFileById(id);
                if (downloaded_file == null)
                {
                    downloaded_file = new Settings.Files.DownloadedFile();
                    downloaded_file.Id = id;
                    downloaded_file.LastUpdatedDate = file.LastUpdated();
                    Controller.Instance().CurrentAccount().DownloadedFiles.Add(downloaded_file);
                }
                DateTime last_updated = file.LastUpdated();
                bool uploaded = true;
                // With the record at 10:00 and the server at 10:30, the user must confirm. With
                // equal times, the upload goes ahead without asking.
                if (last_updated > downloaded_file.LastUpdatedDate)
                {
                    if (System.Windows.Forms.MessageBox.Show("The file on the Frog server has changed since you last downloaded it. Continuing to upload the file will overwrite any changes made to the file on the Frog server." + Environment.NewLine + Environment.NewLine + "Continue to upload the file?", "File Changed", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        UploadFileToServer(file, downloaded_file);
                    }
                    else
                        uploaded = false;
                }
                else
                {
                    UploadFileToServer(file, downloaded_file);
                }
                // A declined upload sends nothing, so its notice is closed instead.
                if (uploaded)
                    Controller.Instance().Alerts().UploadFinished(file);
                else
                    Controller.Instance().Alerts().getAlertForm().CloseAll();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("There was an error uploading the file \"" + file.FrogInfo.Name + "\" to the Frog server." + Environment.NewLine + Environment.NewLine + "Error: " + ex.Message, "Error Uploading File", System.Windows.Forms.MessageBoxButtons.OK);
                Controller.Instance().Alerts().Error("Error Uploading File");
            }
            // The id is released after success, a declined upload or a caught failure, so later
            // saves can upload again.
            lock (this.uploading_files)
                if (this.uploading_files.Contains(file.Id))
                    this.uploading_files.Remove(file.Id);
        }

        /// <summary>
        /// Sends the local file as an overwrite, with the server's current name, MIME type and
        /// previous modified timestamp. The timestamp is formatted with the invariant culture, so
        /// the number text does not depend on the user's locale. A nonzero status throws with the
        /// server's message, which the worker shows.
        /// </summary>
        private void UploadFileToServer(File file, Settings.Files.DownloadedFile downloaded_file)
        {
            var rq_update = new Update();
            rq_update.Data.Id = file.Id;
            rq_update.Data.Name = file.FrogInfo.Name;
            rq_update.Data.File.Mime = file.FrogInfo.MimeType;
            rq_update.Data.PreviousModifiedDate = file.FrogInfo.ModifiedDate.TimeStamp.ToString(System.Globalization.CultureInfo.InvariantCulture);
            rq_update.Data.Overwrite = true;
            rq_update.Data.File.Path = file.LocalFile.FullName;

            LanroMex.Zenbera.Response.Responses.FolderFile rs_obj_file = Controller.Instance().CurrentAccount().APIServer.MakeRequest(rq_update);
            if (rs_obj_file.Status.Code != 0)
                throw new Exception(rs_obj_file.Status.Message);

            // The info is fetched again before the record is updated, so the record holds the
            // server time of this upload and the next save does not prompt as if someone else had
            // changed the file.
            file.FrogInfo = DownloadFileInfo(file);
            downloaded_file.LastUpdatedDate = file.LastUpdated();
        }
        #endregion
    }
}

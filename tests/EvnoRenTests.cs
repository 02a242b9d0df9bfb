/*
 * xUnit tests that drive EvnoRen's Controller singleton, its accounts and its file jobs. They work
 * against settings files written on disk and, for signed-in work, a StandIn server reached on
 * 127.0.0.1. Every test begins with Restart, directly or through SignedIn, which wipes the
 * settings folders, writes a settings file if one is given and clears the singleton. Tests that
 * use the network first give StandIn its data or files, then sign in, and only then call the code
 * under test. Private members, the singleton's instance field and the upload step, are reached by
 * reflection. xUnit runs the tests of one class one after another by default, which lets them
 * share the singleton and the files under HOME.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using EvnoRen;
using EvnoRen.Exceptions;
using EvnoRen.Settings.Account;
using LanroMex.Zenbera.Response.Objects;
using Xunit;
using File = System.IO.File;
using FrogFile = EvnoRen.Files.File;
using SavedSettings = EvnoRen.Settings.Settings;
using DownloadedFile = EvnoRen.Settings.Files.DownloadedFile;

namespace Tests
{
    /// <summary>
    /// EvnoRen's jobs through Controller, Account and Files. The tests run with a fresh HOME, where
    /// Controller keeps Frog/EvnoRen/settings.xml.
    /// </summary>
    public class EvnoRenTests
    {
        /// <summary>
        /// On Unix-like systems .NET maps Personal to HOME, so SettingsFile lies under the fresh
        /// HOME the tests run with.
        /// </summary>
        private static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        private static readonly string SettingsFile = Path.Combine(Home, "Frog/EvnoRen/settings.xml");
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(SavedSettings));

        /// <summary>
        /// Starts the Controller singleton afresh on the settings file given, or on none.
        /// </summary>
        private static Controller Restart(SavedSettings saved)
        {
            // Both folders are removed: Frog holds settings.xml and .config/Frog the older
            // evnoren_settings.xml that SettingsAtStart writes, so neither file carries over into
            // the next test.
            foreach (string folder in new[] { Path.Combine(Home, "Frog"), Path.Combine(Home, ".config/Frog") })
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
            if (saved != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
                using (var writer = new StreamWriter(SettingsFile))
                    Serializer.Serialize(writer, saved);
            }
            // Clearing the private static instance field makes Instance build a new Controller
            // rather than hand back the previous test's one with its accounts loaded.
            typeof(Controller).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return Controller.Instance();
        }

        private static SavedSettings Saved(params Account[] accounts)
        {
            var settings = new SavedSettings();
            settings.Accounts.ListOfAccounts.AddRange(accounts);
            // With no accounts the default is the empty string, which the older-file case below
            // relies on.
            settings.DefaultAccount = accounts.Length > 0 ? accounts[0].Guid : string.Empty;
            return settings;
        }

        private static SavedSettings ReadSaved()
        {
            using (var reader = new StreamReader(SettingsFile))
                return (SavedSettings)Serializer.Deserialize(reader);
        }

        /// <summary>
        /// Starts EvnoRen with one account at the stand-in and signs it in as LogIn does, the sign-in
        /// page's redirect standing in for the Authorisation window.
        /// </summary>
        private static Account SignedIn(StandIn standIn)
        {
            // Server holds StandIn's address as host and port, with no scheme.
            Account account = Restart(Saved(new Account { Server = "127.0.0.1:" + standIn.Port })).CurrentAccount();
            account.RequestToken();
            // Approve's result takes the place of the verification code a user would type, and it
            // is used with the authorization address that RequestToken made possible.
            var token = account.APIServer.GetOAuthAccessToken(StandIn.Approve(account.APIServer.GetOAuthAuthorizationUri()));
            account.AccessToken.PublicKey = token.Key;
            account.AccessToken.SecretKey = token.Secret;
            return account;
        }

        private static StandIn StandInWithUser()
        {
            var standIn = new StandIn();
            // Jo, Smith and jsmith are the values later asserted through account.User and on the
            // signed login page.
            standIn.Write("auth.whoAmI", "<data><id>7</id><username>jsmith</username><firstname>Jo</firstname><surname>Smith</surname></data>");
            return standIn;
        }

        [Fact]
        public void SettingsAtStart()
        {
            // A first run makes one account, the default, and writes settings.xml.
            Controller controller = Restart(null);
            SavedSettings settings = controller.Settings();
            // Assert.Single also checks that exactly one account was made.
            Assert.Equal(controller.CurrentAccount().Guid, Assert.Single(settings.Accounts.ListOfAccounts).Guid);
            Assert.Equal(settings.DefaultAccount, controller.CurrentAccount().Guid);
            Assert.Equal(settings.DefaultAccount, ReadSaved().DefaultAccount);

            // A saved file gives back the default account, or the first when the default matches none.
            var first = new Account { Server = "one.example" };
            var second = new Account { Server = "two.example" };
            SavedSettings saved = Saved(first, second);
            saved.DefaultAccount = second.Guid;
            Assert.Equal(second.Guid, Restart(saved).CurrentAccount().Guid);
            // A default that matches no account falls back to the first one, and the asserts below
            // expect that corrected default to be written back to settings.xml.
            saved.DefaultAccount = "gone";
            controller = Restart(saved);
            Assert.Equal(first.Guid, controller.CurrentAccount().Guid);
            Assert.Equal(first.Guid, ReadSaved().DefaultAccount);

            // A file without accounts takes what the older evnoren_settings.xml held.
            controller = Restart(Saved());
            // The older file is written after Restart yet is expected to be read by the
            // CurrentAccount call that follows, so it is looked for when an account is asked for,
            // not when the singleton is built.
            Directory.CreateDirectory(Path.Combine(Home, ".config/Frog"));
            File.WriteAllText(Path.Combine(Home, ".config/Frog/evnoren_settings.xml"),
                "<Settings><CurrentUser><AccessToken><Key>k1</Key><Secret>s1</Secret></AccessToken>" +
                "<ServerUrl>https://School.Example</ServerUrl></CurrentUser><AutoLaunch>true</AutoLaunch><AllowClose>true</AllowClose></Settings>");
            Account account = controller.CurrentAccount();
            Assert.Equal("k1", account.AccessToken.PublicKey);
            Assert.Equal("s1", account.AccessToken.SecretKey);
            Assert.Equal("school.example", account.Server);
            Assert.True(account.AutoLaunch);
            Assert.True(account.AllowClose);
            // The older file has no element for auto sign-in, and AutoLogin is expected to stay
            // false.
            Assert.False(account.AutoLogin);
        }

        [Fact]
        public void SignedInAtStartAppliesTheServerSettings()
        {
            using (StandIn standIn = StandInWithUser())
            {
                // Each setting comes as a default and a change flag. Where change is 0 (auto
                // launch, start minimized) the asserts expect the default of 1. Where change is 1
                // (auto sign-in, secure sign-in) they expect false although the default is 1.
                standIn.Write("evnoren.getSettings", "<data><fl_allow_logout>1</fl_allow_logout>" +
                    "<fl_auto_launch_change>0</fl_auto_launch_change><fl_auto_launch_default>1</fl_auto_launch_default>" +
                    "<fl_auto_signin_change>1</fl_auto_signin_change><fl_auto_signin_default>1</fl_auto_signin_default>" +
                    "<fl_start_min_change>0</fl_start_min_change><fl_start_min_default>1</fl_start_min_default>" +
                    "<fl_rem_SSL_change>1</fl_rem_SSL_change><fl_rem_SSL_default>1</fl_rem_SSL_default></data>");
                Account account = SignedIn(standIn);

                Assert.True(Controller.Instance().IsAuthenticated());
                Assert.Equal("jsmith", account.User.Username);
                Assert.True(account.AllowLogout);
                Assert.True(account.AutoLaunch);
                Assert.True(account.StartMinimized);
                Assert.False(account.AutoLogin);
                Assert.False(account.SecureSignIn);

                // Logged out as MainWindow.LogOut does.
                account.AccessToken = new AccessToken();
                Controller.Instance().SaveSettings();
                account.APIServer.ResetOAuthAccessToken();
                Assert.False(Controller.Instance().IsAuthenticated());
            }
        }

        [Fact]
        public void FileInfoNamesTheFileAndFollowsItsPermissions()
        {
            using (StandIn standIn = StandInWithUser())
            {
                standIn.AddFile(31, "Notes.txt", "notes");
                // AddFile returns the path of the file on StandIn's side, and marking that file
                // read-only is expected to show as a read-only Frog file.
                File.SetAttributes(standIn.AddFile(32, "Rules.txt", "rules"), FileAttributes.ReadOnly);
                SignedIn(standIn);
                var notes = new FrogFile(31);
                var rules = new FrogFile(32);

                notes.FrogInfo = Controller.Instance().Files().DownloadFileInfo(notes);
                rules.FrogInfo = Controller.Instance().Files().DownloadFileInfo(rules);

                Assert.Equal("Notes.txt", notes.FrogInfo.Name);
                Assert.False(notes.IsReadOnly());
                Assert.True(rules.IsReadOnly());
                // An id StandIn has no file for is expected to surface as InvalidPermissions.
                Assert.Throws<InvalidPermissions>(() => Controller.Instance().Files().DownloadFileInfo(new FrogFile(999)));
            }
        }

        [Fact]
        public void RecentFilesKeepTheNewestTenThatTheServerStillHas()
        {
            using (StandIn standIn = StandInWithUser())
            {
                standIn.AddFile(5, "Five.txt", "5");
                standIn.AddFile(11, "Eleven.txt", "11");
                Account account = SignedIn(standIn);

                // The 20 ms pause gives each of the eleven downloads its own time, so their order
                // runs from 11, the newest, down to 1, the oldest.
                for (int id = 1; id <= 11; id++)
                {
                    account.UpdateRecentFileDownload(new FrogFile(id) { FrogInfo = new FolderFile { Name = "File " + id } });
                    Thread.Sleep(20);
                }
                // Adding 5 again moves it to the front instead of listing it twice. The eleven ids
                // newest first are 11 to 1; 5 moves to the front, and keeping ten drops 1, the
                // oldest, leaving 5, 11, 10, 9, 8, 7, 6, 4, 3, 2.
                account.AddRecentFile(new FrogFile(5) { FrogInfo = new FolderFile { Name = "File 5" } });

                Assert.Equal(new[] { 5, 11, 10, 9, 8, 7, 6, 4, 3, 2 }, account.RecentFiles.Select(f => f.Id));
                Assert.Equal(account.RecentFiles.Select(f => f.Id), ReadSaved().Accounts.ListOfAccounts[0].RecentFiles.Select(f => f.Id));
                // Only 5 and 11 exist on StandIn, so just those two are expected back, named as
                // the server names them rather than File 5 and File 11.
                Assert.Equal(new[] { "Five.txt", "Eleven.txt" }, account.GetRecentFiles().Select(f => f.FrogInfo.Name));
            }
        }

        [Fact]
        public void LaunchFrogUrlVerifiesAtTheServer()
        {
            using (StandIn standIn = StandInWithUser())
            using (var web = new WebClient())
            {
                Account account = SignedIn(standIn);
                // The extra evnoren=enable pair is carried inside the signed link, and the assert
                // expects the page for a link that verifies, naming the whoAmI user.
                string url = account.APIServer.GetOAuthLoginUrl(new Dictionary<string, string> { { "evnoren", "enable" } });

                Assert.Contains("Signed in as Jo Smith.", web.DownloadString(url));
            }
        }

        [Fact]
        public void SwitchAndRemoveAccounts()
        {
            var first = new Account { Server = "one.example" };
            var second = new Account { Server = "two.example" };
            Controller controller = Restart(Saved(first, second));
            controller.Settings();

            controller.SwitchCurrentAccount(second);
            Assert.Same(second, controller.CurrentAccount());

            // ListOfAccounts[0] is the first account and the saved default. Removing it is
            // expected to clear DefaultAccount to the empty string rather than pass it to the
            // remaining account.
            controller.RemoveAccount(controller.Settings().Accounts.ListOfAccounts[0]);
            SavedSettings saved = ReadSaved();
            Assert.Equal(string.Empty, saved.DefaultAccount);
            Assert.Equal(second.Guid, Assert.Single(saved.Accounts.ListOfAccounts).Guid);

            // Removing the current account leaves none current, and the settings still load.
            Account last = controller.Settings().Accounts.ListOfAccounts[0];
            controller.SwitchCurrentAccount(last);
            controller.RemoveAccount(last);
            // With no account left, CurrentAccount is expected to give null.
            Assert.Null(controller.CurrentAccount());
            Assert.Empty(controller.Settings().Accounts.ListOfAccounts);
        }

        [Fact]
        public void UploadSendsTheSavedCopyAndFailsWhenTheServerRefuses()
        {
            using (StandIn standIn = StandInWithUser())
            {
                string onServer = standIn.AddFile(33, "Essay.txt", "first draft");
                SignedIn(standIn);
                var essay = new FrogFile(33);
                essay.FrogInfo = Controller.Instance().Files().DownloadFileInfo(essay);
                // The local copy lies directly in HOME, which Restart leaves in place, and its
                // text differs from the server's so that the upload can be seen.
                essay.LocalFile = new FileInfo(Path.Combine(Home, "Essay.txt"));
                File.WriteAllText(essay.LocalFile.FullName, "second draft");
                var downloaded = new DownloadedFile { Id = 33 };
                // The upload worker's own step, without its WPF notices.
                MethodInfo upload = typeof(EvnoRen.Files.Files).GetMethod("UploadFileToServer", BindingFlags.NonPublic | BindingFlags.Instance);

                // Invoke calls the private step on the Controller's Files object. Afterwards the
                // server copy holds the local text, and LastUpdatedDate matches the file's
                // LastUpdated value.
                upload.Invoke(Controller.Instance().Files(), new object[] { essay, downloaded });
                Assert.Equal("second draft", File.ReadAllText(onServer));
                Assert.Equal(essay.LastUpdated(), downloaded.LastUpdatedDate);

                // Deleting the file's folder on StandIn makes the next upload meet a missing file.
                // MethodInfo.Invoke wraps what the method throws in TargetInvocationException, so
                // the server's message is read from InnerException.
                Directory.Delete(Path.GetDirectoryName(onServer), true);
                var refused = Assert.Throws<TargetInvocationException>(() => upload.Invoke(Controller.Instance().Files(), new object[] { essay, downloaded }));
                Assert.Equal("File not found", refused.InnerException.Message);
            }
        }
    }
}

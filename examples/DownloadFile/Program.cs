/*
 * Command-line run of the OAuth out-of-band sign-in, followed by two signed API calls. The steps
 * must come in this order: the request token, then the authorization address built from it, then
 * the access token exchanged for the code the user types. Only after that can the WhoAmI, GetInfo
 * and Download requests be made. The downloaded file is copied from the LocalFilePath the reply
 * gives into the working folder under the file's own name, and the copy at that path is then
 * deleted.
 */
using System;
using System.IO;
using LanroMex.OAuth.OAuth1;
using LanroMex.Zenbera;
using FolderFile = LanroMex.Zenbera.Response.Objects.FolderFile;
using User = LanroMex.Zenbera.Response.Objects.User;
using Requests = LanroMex.Zenbera.Request.Requests;

namespace DownloadFile
{
    /// <summary>
    /// Signs in with the oob callback, then reads one file's info and downloads it.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exit code 2 means wrong usage, 1 means the API refused the info request, and 0 means
            // success.
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: DownloadFile.exe SERVER-URL CONSUMER-KEY CONSUMER-SECRET FILE-ID");
                return 2;
            }

            var server = new Server(args[0], new Consumer(args[1], args[2]), new AccessToken());
            server.GetOAuthRequestToken();
            Console.WriteLine("Open this address, sign in and type the verification code:");
            Console.WriteLine(server.GetOAuthAuthorizationUri());
            server.GetOAuthAccessToken(Console.ReadLine().Trim());

            User user = server.MakeRequest(new Requests.Auth.WhoAmI()).Data;
            Console.WriteLine("Signed in as {0} {1}", user.Firstname, user.Surname);

            var getInfo = new Requests.WebFiles.File.GetInfo();
            getInfo.Data.FileIds.Add(int.Parse(args[3]));
            var info = server.MakeRequest(getInfo);
            // A null Data is taken as the call failing, and the status code and message the reply
            // carries are printed.
            if (info.Data == null)
            {
                Console.Error.WriteLine("{0}: {1}", info.Status.Code, info.Status.Message);
                return 1;
            }
            // Only the first item is used, as a single id was asked for.
            FolderFile file = info.Data.ToList()[0];
            // Path.GetFileName drops any folder part of the joined name, so "a/b" with extension
            // "txt" is saved as b.txt in the working folder.
            string name = Path.GetFileName(file.Name + "." + file.Extension);
            Console.WriteLine("{0}: {1} bytes", name, file.Size);

            var download = new Requests.WebFiles.File.Download();
            download.Data.Id = file.Id;
            string downloaded = server.MakeRequest(download).Data.LocalFilePath;
            // Passing true replaces any existing file of the same name.
            File.Copy(downloaded, name, true);
            File.Delete(downloaded);
            Console.WriteLine("Saved {0}", Path.GetFullPath(name));
            return 0;
        }
    }
}

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Web;
using LanroMex.OAuth.OAuth1;

namespace Tests
{
    /// <summary>
    /// The Frog stand-in started in-process on a free loopback port, with a data folder the test
    /// writes.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly FrogServer.Server server;

        public StandIn()
        {
            Port = FreePort();
            Data = Path.Combine(Path.GetTempPath(), "frog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Data);
            server = new FrogServer.Server(Port, Data);
            server.Start();
        }

        /// <summary>
        /// A loopback port that nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public int Port { get; private set; }
        public string Data { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port; } }

        /// <summary>
        /// Writes DATA/METHOD.xml holding the given data elements.
        /// </summary>
        public void Write(string method, string dataElements)
        {
            File.WriteAllText(Path.Combine(Data, method + ".xml"), "<response>" + dataElements + "</response>");
        }

        /// <summary>
        /// Puts a file under DATA/files/ID/ and returns its path.
        /// </summary>
        public string AddFile(int id, string name, string text)
        {
            string folder = Path.Combine(Path.Combine(Data, "files"), id.ToString());
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Opens the sign-in page for the authorisation URI and returns the verifier that its
        /// redirect to the callback carries.
        /// </summary>
        public static string Approve(string authorizationUri)
        {
            var request = (HttpWebRequest)WebRequest.Create(authorizationUri);
            request.AllowAutoRedirect = false;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                var location = new Uri(response.Headers["Location"]);
                return HttpUtility.ParseQueryString(location.Query)["oauth_verifier"];
            }
        }

        /// <summary>
        /// Signs in through the server's own OAuth calls and returns the access token.
        /// </summary>
        public AccessToken SignIn(LanroMex.Api.Server api)
        {
            api.GetOAuthRequestToken(Url + "/callback?action=callback");
            return api.GetOAuthAccessToken(Approve(api.GetOAuthAuthorizationUri()));
        }

        public void Dispose()
        {
            server.Stop();
        }
    }
}

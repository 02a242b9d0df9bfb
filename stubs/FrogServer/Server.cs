// Stand-in for the Frog platform's server: a plain replacement that lets EvnoRen and LanroMex run
// here. It speaks OAuth 1.0a as LanroMex's Provider does and answers the API from a data folder.
// It is not the platform, and it binds loopback only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace FrogServer
{
    /// <summary>
    /// Serves the sign-in pages, the token endpoints and /api/1/ and /api/2/ on 127.0.0.1 and
    /// localhost.
    /// </summary>
    public class Server
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".txt", "text/plain" },
            { ".pdf", "application/pdf" },
            { ".doc", "application/msword" },
            { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { ".png", "image/png" },
            { ".jpg", "image/jpeg" },
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;
        private readonly string consumerKey;
        private readonly string consumerSecret;
        private readonly Dictionary<string, RequestToken> requestTokens = new Dictionary<string, RequestToken>();
        private readonly Dictionary<string, string> accessTokens = new Dictionary<string, string>();

        /// <summary>
        /// Signs with the consumer pair that EvnoRen's Account signs with.
        /// </summary>
        public Server(int port, string dataFolder)
            : this(port, dataFolder, "YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET")
        {
        }

        public Server(int port, string dataFolder, string consumerKey, string consumerSecret)
        {
            this.dataFolder = dataFolder;
            this.consumerKey = consumerKey;
            this.consumerSecret = consumerSecret;
            listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
            listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://localhost:{0}/", port));
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                var request = new Request(context.Request);
                string path = context.Request.Url.AbsolutePath;
                if (Regex.IsMatch(path, "^/api/[12]/oauth1.php/request-token$"))
                    reply = IssueRequestToken(request);
                else if (Regex.IsMatch(path, "^/api/[12]/oauth1.php/access-token$"))
                    reply = IssueAccessToken(request);
                else if (path == "/app/login/")
                    reply = Login(request);
                else if (path == "/app/oauthlogin")
                    reply = OAuthLogin(request);
                else if (Regex.IsMatch(path, "^/api/[12]/$"))
                    reply = Api(request);
                else
                    reply = Page(200, "Frog stand-in: " + path);
            }
            catch (Exception ex)
            {
                reply = Page(500, "Error: " + ex.Message);
            }

            try
            {
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                if (reply.Location != null)
                    context.Response.RedirectLocation = reply.Location;
                context.Response.ContentLength64 = reply.Body.Length;
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away before the reply was sent.
            }
        }

        #region OAuth
        private Reply IssueRequestToken(Request request)
        {
            if (!Verified(request, string.Empty))
                return Refused("Invalid consumer key or signature");

            var token = new RequestToken { Key = NewSecret(16), Secret = NewSecret(16), Callback = request["oauth_callback"] };
            lock (requestTokens)
                requestTokens[token.Key] = token;
            return Text(200, "oauth_token=" + token.Key + "&oauth_token_secret=" + token.Secret + "&oauth_callback_confirmed=true");
        }

        /// <summary>
        /// The sign-in page: approves the token for the stand-in's one user without asking.
        /// </summary>
        private Reply Login(Request request)
        {
            RequestToken token = FindRequestToken(request["oauth_token"]);
            if (token == null)
                return Page(404, "Unknown or used request token.");

            token.Verifier = NewSecret(20);
            if (token.Callback == "oob")
                return Page(200, "The verification code is: <strong>" + token.Verifier + "</strong>");

            string separator = token.Callback.Contains("?") ? "&" : "?";
            return new Reply
            {
                Status = 302,
                Location = token.Callback + separator + "oauth_token=" + token.Key + "&oauth_verifier=" + token.Verifier,
                Body = new byte[0],
            };
        }

        private Reply IssueAccessToken(Request request)
        {
            RequestToken token = FindRequestToken(request["oauth_token"]);
            if (token == null || !Verified(request, token.Secret))
                return Refused("Invalid request token or signature");
            if (token.Verifier == null || token.Verifier != request["oauth_verifier"])
                return Refused("Invalid verifier");

            string key = NewSecret(16), secret = NewSecret(16);
            lock (requestTokens)
            {
                requestTokens.Remove(token.Key);
                accessTokens[key] = secret;
            }
            return Text(200, "oauth_token=" + key + "&oauth_token_secret=" + secret);
        }

        /// <summary>
        /// The signed login link that Zenbera.Server.GetOAuthLoginUrl builds.
        /// </summary>
        private Reply OAuthLogin(Request request)
        {
            if (!Verified(request, AccessTokenSecret(request["oauth_token"])))
                return Page(401, "The login link does not verify.");

            XmlNode user = StoredData("auth.whoAmI").FirstOrDefault();
            string name = user == null ? "the stand-in's user" : user["firstname"].InnerText + " " + user["surname"].InnerText;
            return Page(200, "Signed in as " + SecurityElement.Escape(name) + ".");
        }

        private RequestToken FindRequestToken(string key)
        {
            RequestToken token;
            lock (requestTokens)
                requestTokens.TryGetValue(key ?? string.Empty, out token);
            return token;
        }

        private string AccessTokenSecret(string key)
        {
            string secret;
            lock (requestTokens)
                accessTokens.TryGetValue(key ?? string.Empty, out secret);
            return secret;
        }

        /// <summary>
        /// Checks the consumer key and the HMAC-SHA1 signature over the method, the URL and every
        /// parameter but oauth_signature and file parts, each RFC 3986-encoded and sorted by name.
        /// </summary>
        private bool Verified(Request request, string tokenSecret)
        {
            if (tokenSecret == null || request["oauth_consumer_key"] != consumerKey || request["oauth_signature"] == null)
                return false;

            var pairs = request.Parameters
                .Where(p => p.Key != "oauth_signature")
                .Select(p => new KeyValuePair<string, string>(Encode(p.Key), Encode(p.Value)))
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .ThenBy(p => p.Value, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value);
            string baseString = Encode(request.Method) + "&" + Encode(request.Url) + "&" + Encode(string.Join("&", pairs));
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(Encode(consumerSecret) + "&" + Encode(tokenSecret))))
            {
                string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(baseString)));
                return signature == request["oauth_signature"];
            }
        }

        private static Reply Refused(string description)
        {
            return Text(401, "error_description=" + Encode(description));
        }
        #endregion

        #region API
        private Reply Api(Request request)
        {
            string method = request["method"] ?? string.Empty;
            var parameters = request.Parameters
                .Where(p => !p.Key.StartsWith("oauth_", StringComparison.Ordinal) && p.Key != "fmt" && p.Key != "method")
                .ToList();
            var none = new string[0];

            if (!Verified(request, AccessTokenSecret(request["oauth_token"])))
                return Xml(401, "Invalid OAuth token or signature", parameters, none);

            if (method.Equals("webfiles.file.download", StringComparison.OrdinalIgnoreCase))
            {
                FileInfo file = FindFile(request["id"]);
                if (file == null)
                    return Page(404, "File not found");
                return new Reply { ContentType = MimeType(file), Body = File.ReadAllBytes(file.FullName) };
            }

            if (method.Equals("webfiles.file.getInfo", StringComparison.OrdinalIgnoreCase))
            {
                var data = new List<string>();
                foreach (string id in (request["id"] ?? string.Empty).Split(','))
                {
                    FileInfo file = FindFile(id);
                    if (file == null)
                        return Xml(404, "File not found", parameters, none);
                    data.Add(FileData(file));
                }
                return Xml(0, "OK", parameters, data);
            }

            if (method.Equals("webfiles.file.Update", StringComparison.OrdinalIgnoreCase))
            {
                FileInfo file = FindFile(request["id"]);
                if (file == null)
                    return Xml(404, "File not found", parameters, none);

                long previous;
                long.TryParse(request["previous_modified_date"], NumberStyles.Integer, CultureInfo.InvariantCulture, out previous);
                bool overwrite = string.Equals(request["overwrite"], "true", StringComparison.OrdinalIgnoreCase);
                if (!overwrite && previous < UnixSeconds(file.LastWriteTimeUtc))
                    return Xml(409, "File changed on the server", parameters, none);

                byte[] bytes;
                if (request.Files.TryGetValue("file", out bytes))
                    File.WriteAllBytes(file.FullName, bytes);
                file.LastWriteTimeUtc = DateTime.UtcNow;
                file.Refresh();
                return Xml(0, "OK", parameters, new[] { FileData(file) });
            }

            // Any other method answers from DATA-FOLDER/METHOD.xml, or echoes what it was sent.
            IEnumerable<XmlNode> stored = StoredData(method);
            if (stored == null)
                return Xml(0, "OK", parameters, new[] { "<data>" + Elements(parameters) + "</data>" });
            string[] ids = request["id"] == null ? null : request["id"].Split(',');
            return Xml(0, "OK", parameters, stored
                .Where(node => ids == null || (node["id"] != null && ids.Contains(node["id"].InnerText)))
                .Select(node => node.OuterXml));
        }

        /// <summary>
        /// The data elements of DATA-FOLDER/METHOD.xml, or null where there is no such file.
        /// </summary>
        private IEnumerable<XmlNode> StoredData(string method)
        {
            string path = Path.Combine(dataFolder, method + ".xml");
            if (!Regex.IsMatch(method, "^[A-Za-z0-9_.]+$") || !File.Exists(path))
                return null;
            var document = new XmlDocument();
            document.Load(path);
            return document.SelectNodes("/*/data").Cast<XmlNode>().ToList();
        }

        /// <summary>
        /// The one file under DATA-FOLDER/files/ID/, or null.
        /// </summary>
        private FileInfo FindFile(string id)
        {
            int number;
            if (!int.TryParse(id, NumberStyles.None, CultureInfo.InvariantCulture, out number))
                return null;
            var folder = new DirectoryInfo(Path.Combine(Path.Combine(dataFolder, "files"), number.ToString(CultureInfo.InvariantCulture)));
            return folder.Exists ? folder.GetFiles().FirstOrDefault() : null;
        }

        private static string FileData(FileInfo file)
        {
            var xml = new StringBuilder("<data>");
            xml.AppendFormat(CultureInfo.InvariantCulture, "<id>{0}</id><name>{1}</name><extension>{2}</extension><mime_type>{3}</mime_type>",
                file.Directory.Name,
                SecurityElement.Escape(Path.GetFileNameWithoutExtension(file.Name)),
                SecurityElement.Escape(file.Extension.TrimStart('.')),
                MimeType(file));
            xml.AppendFormat(CultureInfo.InvariantCulture, "<size>{0}</size><upload_date>{1}</upload_date><modified_date>{2}</modified_date>",
                file.Length, UnixSeconds(file.CreationTimeUtc), UnixSeconds(file.LastWriteTimeUtc));
            if (!file.IsReadOnly)
                xml.Append("<permissions>edit</permissions><permissions>write</permissions><permissions>delete</permissions>");
            return xml.Append("</data>").ToString();
        }

        private static string MimeType(FileInfo file)
        {
            string mimeType;
            return MimeTypes.TryGetValue(file.Extension, out mimeType) ? mimeType : "application/octet-stream";
        }

        private static Reply Xml(int code, string message, IEnumerable<KeyValuePair<string, string>> parameters, IEnumerable<string> data)
        {
            string xml = "<?xml version=\"1.0\"?><response><status><code>" + code.ToString(CultureInfo.InvariantCulture) +
                "</code><message>" + SecurityElement.Escape(message) + "</message></status><params>" + Elements(parameters) +
                "</params>" + string.Concat(data) + "</response>";
            return new Reply { Status = code == 0 ? 200 : code, ContentType = "text/xml; charset=utf-8", Body = Encoding.UTF8.GetBytes(xml) };
        }

        private static string Elements(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            return string.Concat(parameters.Select(p =>
            {
                string name = XmlConvert.EncodeLocalName(p.Key);
                return "<" + name + ">" + SecurityElement.Escape(p.Value) + "</" + name + ">";
            }));
        }
        #endregion

        #region Helpers
        private static long UnixSeconds(DateTime utc)
        {
            return (long)(utc - UnixEpoch).TotalSeconds;
        }

        private static string NewSecret(int bytes)
        {
            var random = new byte[bytes];
            using (var generator = new RNGCryptoServiceProvider())
                generator.GetBytes(random);
            return string.Concat(random.Select(b => b.ToString("x2", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// RFC 3986 percent-encoding of the UTF-8 bytes, unreserved characters left as they are.
        /// </summary>
        private static string Encode(string value)
        {
            var encoded = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                char c = (char)b;
                bool unreserved = c < 128 && (char.IsLetterOrDigit(c) || "-._~".IndexOf(c) >= 0);
                encoded.Append(unreserved ? c.ToString() : "%" + b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return encoded.ToString();
        }

        private static Reply Page(int status, string bodyHtml)
        {
            string html = "<html><head><title>Frog</title></head><body><p>" + bodyHtml + "</p></body></html>";
            return new Reply { Status = status, Body = Encoding.UTF8.GetBytes(html) };
        }

        private static Reply Text(int status, string text)
        {
            return new Reply { Status = status, ContentType = "text/plain; charset=utf-8", Body = Encoding.UTF8.GetBytes(text) };
        }
        #endregion

        private class RequestToken
        {
            public string Key;
            public string Secret;
            public string Callback;
            public string Verifier;
        }

        private class Reply
        {
            public int Status = 200;
            public string ContentType = "text/html; charset=utf-8";
            public string Location;
            public byte[] Body;
        }

        /// <summary>
        /// A request's method, signed URL, text parameters (query, form or multipart body, and the
        /// OAuth header) and file parts.
        /// </summary>
        private class Request
        {
            public readonly string Method;
            public readonly string Url;
            public readonly List<KeyValuePair<string, string>> Parameters = new List<KeyValuePair<string, string>>();
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

            public Request(HttpListenerRequest request)
            {
                Method = request.HttpMethod;
                Url = request.Url.GetLeftPart(UriPartial.Path);

                int query = request.RawUrl.IndexOf('?');
                if (query >= 0)
                    AddPairs(request.RawUrl.Substring(query + 1));

                string authorization = request.Headers["Authorization"];
                if (authorization != null && authorization.StartsWith("OAuth ", StringComparison.Ordinal))
                {
                    foreach (Match match in Regex.Matches(authorization, "(\\w+)=\"([^\"]*)\""))
                        Add(match.Groups[1].Value, Uri.UnescapeDataString(match.Groups[2].Value));
                }

                byte[] body;
                using (var stream = new MemoryStream())
                {
                    request.InputStream.CopyTo(stream);
                    body = stream.ToArray();
                }
                string contentType = request.ContentType ?? string.Empty;
                if (contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                    AddPairs(Encoding.UTF8.GetString(body).Replace('+', ' ')); // A form's '+' is a space.
                else if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
                    AddParts(body, contentType.Substring(contentType.IndexOf("boundary=", StringComparison.Ordinal) + 9).Trim('"'));
            }

            public string this[string name]
            {
                get { return Parameters.Where(p => p.Key == name).Select(p => p.Value).FirstOrDefault(); }
            }

            private void Add(string name, string value)
            {
                Parameters.Add(new KeyValuePair<string, string>(name, value));
            }

            private void AddPairs(string pairs)
            {
                foreach (string pair in pairs.Split('&'))
                {
                    int equals = pair.IndexOf('=');
                    if (equals >= 0)
                        Add(Uri.UnescapeDataString(pair.Substring(0, equals)), Uri.UnescapeDataString(pair.Substring(equals + 1)));
                }
            }

            private void AddParts(byte[] body, string boundary)
            {
                // Latin-1 maps each byte to one character, so file bytes survive the split.
                Encoding latin1 = Encoding.GetEncoding(28591);
                foreach (string part in latin1.GetString(body).Split(new[] { "--" + boundary }, StringSplitOptions.None))
                {
                    int split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    if (split < 0)
                        continue;
                    string headers = part.Substring(0, split);
                    string content = part.Substring(split + 4);
                    if (content.EndsWith("\r\n", StringComparison.Ordinal))
                        content = content.Substring(0, content.Length - 2);
                    string name = Regex.Match(headers, "\\bname=\"([^\"]*)\"").Groups[1].Value;
                    if (headers.Contains("filename=\""))
                        Files[name] = latin1.GetBytes(content);
                    else
                        Add(name, Encoding.UTF8.GetString(latin1.GetBytes(content)));
                }
            }
        }
    }
}

/*
 * Runs OAuth 1 sign-in, with each test owning its own StandIn or listener so that no session is
 * shared. The flow has three steps in order: get a request token, build the authorization URI,
 * then exchange a verifier for an access token. One test signs in through a callback. One reads
 * the verifier from the out-of-band page. One uses a bare listener whose reply has no
 * oauth_callback_confirmed. One uses a wrong consumer secret.
 */
using System.Net;
using System.Text;
using System.Threading;
using LanroMex.OAuth;
using LanroMex.OAuth.OAuth1;
using Xunit;
using Requests = LanroMex.Zenbera.Request.Requests;

namespace Tests
{
    public class SignInTests
    {
        [Fact]
        public void SignInWithCallbackThenSignedCallThenReset()
        {
            using (var standIn = new StandIn())
            {
                standIn.Write("auth.whoAmI", "<data><id>7</id><username>jsmith</username></data>");
                // An empty AccessToken starts the server unsigned, and SignIn puts the new token
                // on it.
                var server = new LanroMex.Zenbera.Server(standIn.Url, new Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), new AccessToken());

                AccessToken token = standIn.SignIn(server);

                // The issued key is expected to be 32 characters long, and the returned object is
                // the very one the server now holds.
                Assert.Equal(32, token.Key.Length);
                Assert.Same(token, server.AccessToken);
                var whoAmI = server.MakeRequest(new Requests.Auth.WhoAmI());
                Assert.Equal(0, whoAmI.Status.Code);
                Assert.Equal("jsmith", whoAmI.Data.Username);

                // After the reset, requests still go out, but the reply is expected to carry a
                // non-zero status and null Data rather than throw.
                server.ResetOAuthAccessToken();
                var refused = server.MakeRequest(new Requests.Auth.WhoAmI());
                Assert.NotEqual(0, refused.Status.Code);
                Assert.Null(refused.Data);
            }
        }

        [Fact]
        public void SignInOutOfBandReadsTheCodeFromThePage()
        {
            using (var standIn = new StandIn())
            using (var web = new WebClient())
            {
                var server = new LanroMex.Zenbera.Server(standIn.Url, new Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), new AccessToken());
                // No callback URL is passed here, unlike StandIn.SignIn, so the authorization page
                // shows the code instead of redirecting.
                server.GetOAuthRequestToken();

                // The page is read as FormAuthorisation reads it: 40 characters after <strong>.
                string page = web.DownloadString(server.GetOAuthAuthorizationUri());
                // Searching for <strong> from the label's position skips any earlier one, and
                // adding 8, the length of "<strong>", moves start onto the first code character.
                int start = page.IndexOf("<strong>", page.IndexOf("The verification code is:")) + 8;
                server.GetOAuthAccessToken(page.Substring(start, 40));

                Assert.Equal(0, server.ValidateOAuth().Code);
            }
        }

        [Fact]
        public void OAuthOneZeroRequestTokenNeedsNoCallbackConfirmation()
        {
            // FreePort releases its probe before returning, which leaves the port free for the
            // listener to bind.
            string url = "http://127.0.0.1:" + StandIn.FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url + "/");
                listener.Start();
                // The pool thread answers exactly one request and then ends, so only the
                // request-token call may reach this listener.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("oauth_token=t10&oauth_token_secret=s10");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                var server = new LanroMex.Zenbera.Server(url, new Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), new AccessToken());

                server.GetOAuthRequestToken();

                // The URI is built from the base URL, the login path and the t10 token taken from
                // the reply body.
                Assert.Equal(url + "/app/login/?oauth_token=t10", server.GetOAuthAuthorizationUri());
            }
        }

        [Fact]
        public void WrongConsumerSecretIsRefused()
        {
            using (var standIn = new StandIn())
            {
                var server = new LanroMex.Zenbera.Server(standIn.Url, new Consumer("YOUR_CONSUMER_KEY", "not the secret"), new AccessToken());

                // A wrong secret gives a signature the server rejects, and the refusal is expected
                // as AuthorisationException carrying a prefix and the decoded error text.
                var ex = Assert.Throws<AuthorisationException>(() => server.GetOAuthRequestToken());
                Assert.Equal("Failed to get request token. Invalid consumer key or signature", ex.Message);
            }
        }
    }
}

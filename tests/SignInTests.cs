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
                var server = new LanroMex.Zenbera.Server(standIn.Url, new Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), new AccessToken());

                AccessToken token = standIn.SignIn(server);

                Assert.Equal(32, token.Key.Length);
                Assert.Same(token, server.AccessToken);
                var whoAmI = server.MakeRequest(new Requests.Auth.WhoAmI());
                Assert.Equal(0, whoAmI.Status.Code);
                Assert.Equal("jsmith", whoAmI.Data.Username);

                server.ResetOAuthAccessToken();
                var refused = server.MakeRequest(new Requests.Auth.WhoAmI());
                Assert.NotEqual(0, refused.Status.Code);
                Assert.Null(refused.Data);
            }
        }
    }
}

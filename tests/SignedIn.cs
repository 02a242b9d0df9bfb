using System;
using LanroMex.OAuth.OAuth1;

namespace Tests
{
    /// <summary>
    /// A stand-in and a Zenbera.Server signed in at it, shared by one test class.
    /// </summary>
    public sealed class SignedIn : IDisposable
    {
        public SignedIn()
        {
            StandIn = new StandIn();
            Api = new LanroMex.Zenbera.Server(StandIn.Url, new Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), new AccessToken());
            StandIn.SignIn(Api);
        }

        public StandIn StandIn { get; private set; }
        public LanroMex.Zenbera.Server Api { get; private set; }

        public void Dispose()
        {
            StandIn.Dispose();
        }
    }
}

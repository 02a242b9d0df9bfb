/*
 * Binds the Objects.Feed.GetFeed parameters to the remote method feed.getFeed and declares HTTP
 * GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Feed
{
    public class GetFeed : Base<Objects.Feed.GetFeed>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "feed.getFeed"; } }
    }
}

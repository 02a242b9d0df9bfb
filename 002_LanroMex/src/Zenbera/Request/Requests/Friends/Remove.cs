/*
 * Binds the Objects.Friends.Remove parameters to the remote method friends.remove and declares
 * HTTP POST for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Friends
{
    public class Remove : Base<Objects.Friends.Remove>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "friends.remove"; } }
    }
}

/*
 * Binds the Objects.Friends.GetInfo parameters to the remote method friends.getInfo and declares
 * HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Friends
{
    public class GetInfo : Base<Objects.Friends.GetInfo>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "friends.getInfo"; } }
    }
}

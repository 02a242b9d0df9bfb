/*
 * Binds the Objects.Friends.GetFriends parameters to the remote method friends.getFriends and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Friends
{
    public class GetFriends : Base<Objects.Friends.GetFriends>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "friends.getFriends"; } }
    }
}

/*
 * Binds the Objects.Friends.Add parameters to the remote method friends.add and declares HTTP POST
 * for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Friends
{
    public class Add : Base<Objects.Friends.Add>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "friends.add"; } }
    }
}

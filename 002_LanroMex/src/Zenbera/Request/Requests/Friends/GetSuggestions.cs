/*
 * Binds the Objects.Friends.GetSuggestions parameters to the remote method friends.getSuggestions
 * and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Friends
{
    public class GetSuggestions : Base<Objects.Friends.GetSuggestions>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "friends.getSuggestions"; } }
    }
}

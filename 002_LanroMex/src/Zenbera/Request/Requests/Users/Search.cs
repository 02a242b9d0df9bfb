/*
 * Binds the Objects.Users.Search parameters to the remote method users.search and declares HTTP
 * GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Users
{
    public class Search : Base<Objects.Users.Search>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "users.search"; } }
    }
}

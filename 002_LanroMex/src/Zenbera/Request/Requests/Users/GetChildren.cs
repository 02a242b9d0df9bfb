/*
 * Binds the Objects.Users.GetChildren parameters to the remote method users.getChildren and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Users
{
    public class GetChildren : Base<Objects.Users.GetChildren>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "users.getChildren"; } }
    }
}

/*
 * Binds the Objects.Users.GetInfo parameters to the remote method users.getInfo and declares HTTP
 * GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Users
{
    public class GetInfo : Base<Objects.Users.GetInfo>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "users.getInfo"; } }
    }
}

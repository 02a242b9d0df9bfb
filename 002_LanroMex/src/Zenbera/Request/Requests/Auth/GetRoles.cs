/*
 * Binds the Objects.Auth.GetRoles parameters to the remote method auth.getRoles and declares HTTP
 * GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Auth
{
    public class GetRoles : Base<Objects.Auth.GetRoles>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "auth.getRoles"; } }
    }
}

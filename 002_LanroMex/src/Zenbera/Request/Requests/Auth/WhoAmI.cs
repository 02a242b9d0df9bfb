/*
 * Binds the Objects.Auth.WhoAmI parameters to the remote method auth.whoAmI and declares HTTP GET
 * for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Auth
{
    public class WhoAmI : Base<Objects.Auth.WhoAmI>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "auth.whoAmI"; } }
    }
}

/*
 * Binds the Objects.Users.GetParents parameters to the remote method users.getParents and declares
 * HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Users
{
    public class GetParents : Base<Objects.Users.GetParents>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "users.getParents"; } }
    }
}

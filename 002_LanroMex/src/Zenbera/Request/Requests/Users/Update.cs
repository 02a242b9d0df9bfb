/*
 * Binds the Objects.Users.Update parameters to the remote method users.update and declares HTTP
 * POST for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Users
{
    public class Update : Base<Objects.Users.Update>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "users.update"; } }
    }
}

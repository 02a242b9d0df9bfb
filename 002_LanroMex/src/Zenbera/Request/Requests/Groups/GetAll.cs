/*
 * Binds the Objects.Groups.GetAll parameters to the remote method groups.getAll and declares HTTP
 * GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Groups
{
    public class GetAll : Base<Objects.Groups.GetAll>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "groups.getAll"; } }
    }
}

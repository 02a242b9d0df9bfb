/*
 * Binds the Objects.Groups.GetMembers parameters to the remote method groups.getMembers and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Groups
{
    public class GetMembers : Base<Objects.Groups.GetMembers>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "groups.getMembers"; } }
    }
}

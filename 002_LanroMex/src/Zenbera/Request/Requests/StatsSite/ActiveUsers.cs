/*
 * Binds the Objects.StatsSite.ActiveUsers parameters to the remote method statssite.activeUsers
 * and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.StatsSite
{
    public class ActiveUsers : Base<Objects.StatsSite.ActiveUsers>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "statssite.activeUsers"; } }
    }
}

/*
 * Binds the Objects.StatsSite.TotalUsers parameters to the remote method statssite.totalUsers and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.StatsSite
{
    public class TotalUsers : Base<Objects.StatsSite.TotalUsers>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "statssite.totalUsers"; } }
    }
}

/*
 * Binds the Objects.StatsServer.Time parameters to the remote method statsserver.time and declares
 * HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.StatsServer
{
    public class Time : Base<Objects.StatsServer.Time>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "statsserver.time"; } }
    }
}

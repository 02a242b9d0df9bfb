/*
 * Binds the Objects.Google.GetCalendarEvents parameters to the remote method
 * google.getCalendarEvents and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Google
{
    public class GetCalendarEvents : Base<Objects.Google.GetCalendarEvents>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "google.getCalendarEvents"; } }
    }
}

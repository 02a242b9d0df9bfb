/*
 * Binds the Objects.Calendar.GetEvents parameters to the remote method calendar.getEvents and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Calendar
{
    public class GetEvents : Base<Objects.Calendar.GetEvents>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "calendar.getEvents"; } }
    }
}

/*
 * Binds the Objects.Calendar.CreateEvent parameters to the remote method calendar.createEvent and
 * declares HTTP POST for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Calendar
{
    public class CreateEvent : Base<Objects.Calendar.CreateEvent>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "calendar.createEvent"; } }
    }
}

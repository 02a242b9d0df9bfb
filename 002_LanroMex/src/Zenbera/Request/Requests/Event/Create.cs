/*
 * Binds the Objects.Event.Create parameters to the remote method event.create and declares HTTP
 * POST for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Event
{
    public class Create : Base<Objects.Event.Create>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "event.create"; } }
    }
}

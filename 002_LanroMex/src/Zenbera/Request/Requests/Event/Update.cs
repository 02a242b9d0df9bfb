/*
 * Binds the Objects.Event.Update parameters to the remote method event.update and declares HTTP
 * POST for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Event
{
    public class Update : Base<Objects.Event.Update>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "event.update"; } }
    }
}

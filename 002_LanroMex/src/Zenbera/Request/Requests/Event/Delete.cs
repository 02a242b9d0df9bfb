/*
 * Binds the Objects.Event.Delete parameters to the remote method event.delete and declares HTTP
 * GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Event
{
    public class Delete : Base<Objects.Event.Delete>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "event.delete"; } }
    }
}

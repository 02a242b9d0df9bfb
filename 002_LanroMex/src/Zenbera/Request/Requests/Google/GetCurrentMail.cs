/*
 * Binds the Objects.Google.GetCurrentMail parameters to the remote method google.getCurrentMail
 * and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Google
{
    public class GetCurrentMail : Base<Objects.Google.GetCurrentMail>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "google.getCurrentMail"; } }
    }
}

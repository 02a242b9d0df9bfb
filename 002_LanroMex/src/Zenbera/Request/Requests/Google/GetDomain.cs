/*
 * Binds the Objects.Google.GetDomain parameters to the remote method google.getDomain and declares
 * HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Google
{
    public class GetDomain : Base<Objects.Google.GetDomain>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "google.getDomain"; } }
    }
}

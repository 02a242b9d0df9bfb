/*
 * Binds the Objects.Forms.GetFormData parameters to the remote method forms.getFormData and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Forms
{
    public class GetFormData : Base<Objects.Forms.GetFormData>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "forms.getFormData"; } }
    }
}

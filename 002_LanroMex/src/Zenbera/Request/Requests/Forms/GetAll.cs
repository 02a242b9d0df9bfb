/*
 * Binds the Objects.Forms.GetAll parameters to the remote method forms.getAll and declares HTTP
 * GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Forms
{
    public class GetAll : Base<Objects.Forms.GetAll>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "forms.getAll"; } }
    }
}

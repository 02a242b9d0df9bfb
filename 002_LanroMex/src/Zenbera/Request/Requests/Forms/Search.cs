/*
 * Binds the Objects.Forms.Search parameters to the remote method forms.search and declares HTTP
 * GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Forms
{
    public class Search : Base<Objects.Forms.Search>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "forms.search"; } }
    }
}

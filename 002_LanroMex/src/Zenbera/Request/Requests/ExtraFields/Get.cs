/*
 * Binds the Objects.ExtraFields.Get parameters to the remote method extrafields.get and declares
 * HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.ExtraFields
{
    public class Get : Base<Objects.ExtraFields.Get>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "extrafields.get"; } }
    }
}

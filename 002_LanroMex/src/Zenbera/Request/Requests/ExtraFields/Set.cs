/*
 * Binds the Objects.ExtraFields.Set parameters to the remote method extrafields.set and declares
 * HTTP POST for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.ExtraFields
{
    public class Set : Base<Objects.ExtraFields.Set>
    {
        public override HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "extrafields.set"; } }
    }
}

/*
 * Binds the Objects.Calendar.GetInfo parameters to the remote method calendar.getInfo and declares
 * HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;

namespace LanroMex.Zenbera.Request.Requests.Calendar
{
    public class GetInfo : Base<Objects.Calendar.GetInfo>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "calendar.getInfo"; } }
    }
}

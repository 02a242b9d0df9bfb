/*
 * Binds the Objects.Timetable.GetClasses parameters to the remote method timetable.getClasses and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Timetable
{
    public class GetClasses : Base<Objects.Timetable.GetClasses>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "timetable.getClasses"; } }
    }
}

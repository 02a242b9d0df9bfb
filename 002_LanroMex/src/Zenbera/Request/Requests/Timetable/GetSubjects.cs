/*
 * Binds the Objects.Timetable.GetSubjects parameters to the remote method timetable.getSubjects
 * and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Timetable
{
    public class GetSubjects : Base<Objects.Timetable.GetSubjects>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "timetable.getSubjects"; } }
    }
}

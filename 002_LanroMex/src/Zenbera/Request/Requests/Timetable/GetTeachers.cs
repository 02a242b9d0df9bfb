/*
 * Binds the Objects.Timetable.GetTeachers parameters to the remote method timetable.getTeachers
 * and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Timetable
{
    public class GetTeachers : Base<Objects.Timetable.GetTeachers>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "timetable.getTeachers"; } }
    }
}

/*
 * Binds the Objects.Timetable.GetDayTimetable parameters to the remote method
 * timetable.getDayTimetable and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Timetable
{
    public class GetDayTimetable : Base<Objects.Timetable.GetDayTimetable>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "timetable.getDayTimetable"; } }
    }
}

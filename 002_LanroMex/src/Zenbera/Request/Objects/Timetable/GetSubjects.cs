/*
 * Subjects query with one optional student id, omitted whenever it is zero.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Timetable
{
    public class GetSubjects : Base
    {
        [Parameter("student")]
        public int StudentId
        {
            get;
            set;
        }
    }
}

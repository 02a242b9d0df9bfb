/*
 * Class query filtered by teacher or student id; each filter is optional and left out when it is
 * 0.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Timetable
{
    public class GetClasses : Base
    {
        [Parameter("teacher")]
        public int TeacherId
        {
            get;
            set;
        }

        [Parameter("student")]
        public int StudentId
        {
            get;
            set;
        }
    }
}

/*
 * Teacher query with optional student and class ids; zero means unset and is not sent.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Timetable
{
    public class GetTeachers : Base
    {
        [Parameter("student")]
        public int StudentId
        {
            get;
            set;
        }

        [Parameter("class")]
        public int ClassId
        {
            get;
            set;
        }
    }
}

/*
 * A Class extended with a nested room and with start and end times.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Lesson : Class
    {
        [Node("room")]
        public Room Room { get; set; }

        [Node("times")]
        public Times Times { get; set; }
    }
}

/*
 * Maps one entry in a user's calendar list, including its colours, role and type. The id node is
 * held in a property named Uuid.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class UserCalendar : Api.Response.Objects.Base
    {
        [Node("id")]
        public string Uuid { get; set; }

        [Node("name")]
        public string Name { get; set; }

        [Node("description")]
        public string Description { get; set; }

        [Node("availability")]
        public string Availability { get; set; }

        /// <summary>
        /// Read as an int, unlike Calendar's conflict_entries, which stays a string.
        /// </summary>
        [Node("allowConflictEntries")]
        public int AllowConflictEntries { get; set; }

        [Node("start_colour")]
        public string StartColour { get; set; }

        [Node("stop_colour")]
        public string StopColour { get; set; }

        [Node("role")]
        public string Role { get; set; }

        [Node("type")]
        public string Type { get; set; }
    }
}

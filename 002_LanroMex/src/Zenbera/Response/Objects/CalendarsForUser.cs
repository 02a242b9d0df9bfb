/*
 * Pairs a user id with the nested calendars node, which is parsed as a UserCalendars collection.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class CalendarsForUser : Api.Response.Objects.Base
    {
        [Node("user_id")]
        public int UserId { get; set; }

        [Node("calendars")]
        public UserCalendars Calendars { get; set; }
    }
}

/*
 * Pairs a calendar with its events node, which is parsed as a CalendarEvents collection.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class EventsForCalendar : Api.Response.Objects.Base
    {
        [Node("calendar")]
        public Calendar Calendar { get; set; }

        [Node("events")]
        public CalendarEvents Events { get; set; }
    }
}

/*
 * Maps calendar response nodes onto properties by the names in their Node attributes. Each
 * EventsForCalendar pairs one Calendar with its CalendarEvents collection. EventsForCalendars
 * collects those pairs and is the data type of the events response.
 */
using System;
using Attributes = LanroMex.Api.Response.Attributes;
using ApiObjects = LanroMex.Api.Response.Objects;

namespace LanroMex.Fos.Response.Objects
{
    /// <summary>
    /// Calendar Object
    /// </summary>
    public class Calendar : ApiObjects.Base
    {
        [Attributes.Node( "id" )]
        public string Id { get; set; }

        [Attributes.Node( "name" )]
        public string Name { get; set; }

        [Attributes.Node( "description" )]
        public string Description { get; set; }

        [Attributes.Node( "availability" )]
        public string Availability { get; set; }

        /// <summary>
        /// The node name has an underscore that the property name lacks, and the value is kept as
        /// plain text.
        /// </summary>
        [Attributes.Node( "conflict_entries" )]
        public string ConflictEntries { get; set; }
    }
    /// <summary>
    /// CalendarEvent Object
    /// </summary>
    public class CalendarEvent : ApiObjects.Base
    {
        /// <summary>
        /// Held as a single string, not as a collection of Calendar objects.
        /// </summary>
        [Attributes.Node( "calendars" )]
        public string Calendars { get; set; }

        /// <summary>
        /// Non-nullable here, while the request's start and end bounds are nullable.
        /// </summary>
        [Attributes.Node( "starttime" )]
        public DateTime StartTime { get; set; }

        [Attributes.Node( "endtime" )]
        public DateTime EndTime { get; set; }

        [Attributes.Node( "modifiedsince" )]
        public int ModifiedSince { get; set; }
    }
    /// <summary>
    /// CalendarEvents Collection
    /// </summary>
    public class CalendarEvents : ApiObjects.Collection<CalendarEvent> { }

    /// <summary>
    /// EventsForCalendar Object
    /// </summary>
    public class EventsForCalendar : ApiObjects.Base
    {
        /// <summary>
        /// Nests a whole Calendar object, so each entry carries the calendar's details beside its
        /// events.
        /// </summary>
        [Attributes.Node( "calendar" )]
        public Calendar Calendar { get; set; }

        [Attributes.Node( "events" )]
        public CalendarEvents Events { get; set; }
    }
    /// <summary>
    /// EventsForCalendars Collection
    /// </summary>
    public class EventsForCalendars: ApiObjects.Collection<EventsForCalendar> { }
}

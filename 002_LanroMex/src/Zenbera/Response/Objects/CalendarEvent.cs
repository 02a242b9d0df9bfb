/*
 * Maps one calendar event element: calendars stays raw text, starttime and endtime become DateTime
 * values, and modifiedsince is read as an int.
 */
using System;
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class CalendarEvent : Api.Response.Objects.Base
    {
        [Node("calendars")]
        public string Calendars { get; set; }

        [Node("starttime")]
        public DateTime StartTime { get; set; }

        [Node("endtime")]
        public DateTime EndTime { get; set; }

        [Node("modifiedsince")]
        public int ModifiedSince { get; set; }
    }
}

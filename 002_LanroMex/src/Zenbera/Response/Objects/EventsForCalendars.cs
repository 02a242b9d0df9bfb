/*
 * Collection of per-calendar event lists, with one EventsForCalendar per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class EventsForCalendars : Api.Response.Objects.Collection<EventsForCalendar>
    {
    }
}

/*
 * Typed response carrying an EventsForCalendars collection; loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class EventsForCalendars : Api.Response.Responses.Base<Objects.EventsForCalendars>
    {
    }
}

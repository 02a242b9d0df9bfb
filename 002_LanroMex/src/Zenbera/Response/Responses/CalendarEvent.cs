/*
 * Typed response carrying one CalendarEvent; all loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class CalendarEvent : Api.Response.Responses.Base<Objects.CalendarEvent>
    {
    }
}

/*
 * Collection of calendar events, with one CalendarEvent appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class CalendarEvents : Api.Response.Objects.Collection<CalendarEvent>
    {
    }
}

/*
 * Collection of GoogleCalendarEvent objects, with one appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class GoogleCalendarEvents : Api.Response.Objects.Collection<GoogleCalendarEvent>
    {
    }
}

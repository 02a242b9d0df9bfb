/*
 * Collection of per-user calendar lists, with one CalendarsForUser per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class CalendarsForUsers : Api.Response.Objects.Collection<CalendarsForUser>
    {
    }
}

/*
 * Collection of a user's calendars, with one UserCalendar per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class UserCalendars : Api.Response.Objects.Collection<UserCalendar>
    {
    }
}

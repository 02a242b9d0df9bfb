/*
 * Collection of calendars, with one Calendar appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Calendars : Api.Response.Objects.Collection<Calendar>
    {
    }
}

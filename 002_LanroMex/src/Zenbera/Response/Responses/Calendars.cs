/*
 * Typed response carrying a Calendars collection; loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class Calendars : Api.Response.Responses.Base<Objects.Calendars>
    {
    }
}

/*
 * Typed response carrying a CalendarsForUsers collection; loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class CalendarsForUsers : Api.Response.Responses.Base<Objects.CalendarsForUsers>
    {
    }
}

/*
 * Response type over Objects.GoogleCalendarEvents, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class GoogleCalendarEvents : Base<Objects.GoogleCalendarEvents>
   {
   }
}

/*
 * Response type over Objects.Settings, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class Settings : Base<Objects.Settings>
   {
   }
}

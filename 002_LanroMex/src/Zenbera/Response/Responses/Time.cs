/*
 * Response type over Objects.UnixTime, not a same-named object, adding no members.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class Time : Base<Objects.UnixTime>
   {
   }
}

/*
 * Response type over Objects.String, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class String : Base<Objects.String>
   {
   }
}

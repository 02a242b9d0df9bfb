/*
 * Response type over Objects.Groups, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class Groups : Base<Objects.Groups>
   {
   }
}

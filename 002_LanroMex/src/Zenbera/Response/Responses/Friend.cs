/*
 * Response type over Objects.Friend, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class Friend : Base<Objects.Friend>
   {
   }
}

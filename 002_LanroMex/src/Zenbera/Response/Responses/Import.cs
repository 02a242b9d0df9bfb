/*
 * Response type over Objects.Import, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class Import : Base<Objects.Import>
   {
   }
}

/*
 * Response type over Objects.VersionInfo, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class VersionInfo : Base<Objects.VersionInfo>
   {
   }
}

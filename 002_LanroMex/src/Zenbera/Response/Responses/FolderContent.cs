/*
 * Response type over Objects.FolderContent, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class FolderContent : Base<Objects.FolderContent>
   {
   }
}

/*
 * Response type over Objects.FolderFolders, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class FolderFolders : Base<Objects.FolderFolders>
   {
   }
}

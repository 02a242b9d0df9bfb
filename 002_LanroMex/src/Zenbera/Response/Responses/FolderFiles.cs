/*
 * Response type over Objects.FolderFiles, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class FolderFiles : Base<Objects.FolderFiles>
   {
   }
}

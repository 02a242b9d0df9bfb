/*
 * Collection of files in a folder, with one FolderFile per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class FolderFiles : Api.Response.Objects.Collection<FolderFile>
    {
    }
}

/*
 * Collection of subfolders, with one FolderFolder appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class FolderFolders : Api.Response.Objects.Collection<FolderFolder>
    {
    }
}

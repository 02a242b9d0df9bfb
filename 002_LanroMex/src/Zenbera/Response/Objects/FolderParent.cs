/*
 * The parent folder of a listing, mapped exactly like any FolderFolder.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class FolderParent : FolderFolder
    {
    }
}

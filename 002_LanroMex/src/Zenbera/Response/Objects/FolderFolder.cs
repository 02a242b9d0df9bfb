/*
 * Extends FolderItem with a folder's icon and a searchable flag read as an int.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class FolderFolder : FolderItem
    {
        [Node("icon")]
        public string Icon { get; set; }

        [Node("searchable")]
        public int Searchable { get; set; }
    }
}

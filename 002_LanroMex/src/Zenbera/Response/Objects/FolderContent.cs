/*
 * Groups a folder listing: subfolders from the folder nodes, files from the file nodes, and the
 * parent folder from the parent node.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class FolderContent : Api.Response.Objects.Base
    {
        [Node("folder")]
        public FolderFolders Folders { get; set; }

        [Node("file")]
        public FolderFiles Files { get; set; }

        [Node("parent")]
        public FolderParent Parent { get; set; }
    }
}

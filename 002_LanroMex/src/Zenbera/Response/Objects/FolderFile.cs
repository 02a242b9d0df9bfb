/*
 * Extends FolderItem with file-specific nodes. The upload and modified dates arrive as UnixTime
 * objects, and the permissions list starts empty.
 */
using System.Collections.Generic;
using LanroMex.Api.Response.Attributes;
using LanroMex.Api.Response.Enums;

namespace LanroMex.Zenbera.Response.Objects
{
    public class FolderFile : FolderItem
    {
        [Node("path")]
        public string Path { get; set; }

        [Node("size")]
        public int Size { get; set; }

        [Node("checksum")]
        public string CheckSum { get; set; }

        [Node("extension")]
        public string Extension { get; set; }

        [Node("upload_date")]
        public UnixTime UploadDate { get; set; }

        [Node("modified_date")]
        public UnixTime ModifiedDate { get; set; }

        /// <summary>
        /// Starts as an empty list, so it is non-null before loading; only this class and its
        /// subclasses can replace it.
        /// </summary>
        [Node("permissions")]
        public List<Permission> Permissions { get; protected set; } = new List<Permission>();
    }
}

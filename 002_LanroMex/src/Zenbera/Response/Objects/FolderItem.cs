/*
 * Holds the id, name, description, mime type, hash, parent and owner that FolderFile and
 * FolderFolder share. Parent and owner are numeric ids, not nested objects.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class FolderItem : Api.Response.Objects.Base
    {
        [Node("id")]
        public int Id { get; set; }

        [Node("name")]
        public string Name { get; set; }

        [Node("description")]
        public string Description { get; set; }

        [Node("mime_type")]
        public string MimeType { get; set; }

        [Node("hash")]
        public string Hash { get; set; }

        [Node("parent")]
        public int Parent { get; set; }

        [Node("owner")]
        public int Owner { get; set; }
    }
}

/*
 * Maps a file element's mime type, int size, uri and external_url nodes; all but size are kept as
 * strings.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class File : Api.Response.Objects.Base
    {
        [Node("mime")]
        public string Mime { get; set; }

        [Node("size")]
        public int Size { get; set; }

        [Node("uri")]
        public string Uri { get; set; }

        [Node("external_url")]
        public string ExternalUrl { get; set; }
    }
}

/*
 * Pairs the nested document and file nodes, which are parsed as Document and File objects.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Import : Api.Response.Objects.Base
    {
        [Node("document")]
        public Document Document { get; set; }

        [Node("file")]
        public File File { get; set; }
    }
}

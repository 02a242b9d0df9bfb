/*
 * Pairs a count with one chunk's documents, which are parsed as a Documents collection.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class DocumentsChunk : Api.Response.Objects.Base
    {
        [Node("count")]
        public int Count { get; set; }

        [Node("documents")]
        public Documents Documents { get; set; }
    }
}

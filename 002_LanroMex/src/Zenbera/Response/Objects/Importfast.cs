/*
 * Maps a uuid string and the path node, which is parsed as a File object.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Importfast : Api.Response.Objects.Base
    {
        [Node("uuid")]
        public string Uuid { get; set; }

        [Node("path")]
        public File Path { get; set; }
    }
}

/*
 * Maps a link element's name and address nodes, keeping both as strings.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Link : Api.Response.Objects.Base
    {
        [Node("name")]
        public string Name { get; set; }

        [Node("address")]
        public string Address { get; set; }
    }
}

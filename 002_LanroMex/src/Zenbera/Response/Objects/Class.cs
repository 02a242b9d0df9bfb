/*
 * Maps a class element's id, nested subject and name; the name is read from a node spelled Name.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Class : Api.Response.Objects.Base
    {
        [Node("id")]
        public int Id { get; set; }

        [Node("Name")]
        public string Name { get; set; }

        [Node("subject")]
        public Subject Subject { get; set; }
    }
}

/*
 * Maps a profile element's id, uuid, name, type and home document id. The two ids are ints, while
 * uuid, name and type stay strings.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Profile : Api.Response.Objects.Base
    {
        [Node("id")]
        public int Id { get; set; }

        [Node("uuid")]
        public string Uuid { get; set; }

        [Node("name")]
        public string Name { get; set; }

        [Node("type")]
        public string Type { get; set; }

        [Node("home_document_id")]
        public int HomeDocumentId { get; set; }
    }
}

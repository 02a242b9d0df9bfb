/*
 * Maps a company element's id, uuid, key and name nodes. Only id is numeric; the rest stay
 * strings.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Company : Api.Response.Objects.Base
    {
        [Node("id")]
        public int Id { get; set; }

        [Node("uuid")]
        public string Uuid { get; set; }

        [Node("key")]
        public string Key { get; set; }

        [Node("name")]
        public string Name { get; set; }
    }
}

/*
 * Maps one calendar element's child nodes onto string properties. Even id and conflict_entries
 * stay strings, so no numeric conversion happens here.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Calendar : Api.Response.Objects.Base
    {
        [Node("id")]
        public string Id { get; set; }

        [Node("name")]
        public string Name { get; set; }

        [Node("description")]
        public string Description { get; set; }

        [Node("availability")]
        public string Availability { get; set; }

        [Node("conflict_entries")]
        public string ConflictEntries { get; set; }
    }
}

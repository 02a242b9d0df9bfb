/*
 * Maps a form's id, name and quiz value, which is read as an int, plus its fields node, which is
 * parsed as a Fields collection.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Form : Api.Response.Objects.Base
    {
        [Node("id")]
        public int Id { get; set; }

        [Node("name")]
        public string Name { get; set; }

        [Node("quiz")]
        public int Quiz { get; set; }

        [Node("fields")]
        public Fields Fields { get; set; }
    }
}

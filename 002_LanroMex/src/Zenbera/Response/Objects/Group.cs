/*
 * Maps a group's id, name, entry count, email alias, type and subject. Here the subject is plain
 * text, whereas Class parses it as a Subject object.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Group : Api.Response.Objects.Base
    {
        [Node("id")]
        public int Id { get; set; }

        [Node("name")]
        public string Name { get; set; }

        [Node("entry_count")]
        public int EntryCount { get; set; }

        [Node("subject")]
        public string Subject { get; set; }

        [Node("email_alias")]
        public string EmailAlias { get; set; }

        [Node("type")]
        public string Type { get; set; }
    }
}

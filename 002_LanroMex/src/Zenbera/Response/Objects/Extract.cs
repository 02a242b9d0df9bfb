/*
 * Maps an extract element's uuid and school_guid nodes, keeping both as strings.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Extract : Api.Response.Objects.Base
    {
        [Node("uuid")]
        public string Uuid { get; set; }

        [Node("school_guid")]
        public string SchoolGuid { get; set; }
    }
}

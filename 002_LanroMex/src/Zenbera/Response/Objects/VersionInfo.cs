/*
 * Maps the version node as a plain string, not as a parsed version.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class VersionInfo : Api.Response.Objects.Base
    {
        [Node("version")]
        public string Version { get; set; }
    }
}

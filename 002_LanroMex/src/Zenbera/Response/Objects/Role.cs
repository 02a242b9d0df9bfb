/*
 * Reads a role's own node content as its name string.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Role : Api.Response.Objects.Base
    {
        [Node]
        public string Name { get; set; }
    }
}

/*
 * A Group extended with a linkType node, mapped to the GroupLinkType enum.
 */
using LanroMex.Api.Response.Attributes;
using LanroMex.Api.Response.Enums;

namespace LanroMex.Zenbera.Response.Objects
{
    public class UserGroup : Group
    {
        [Node("linkType")]
        public GroupLinkType LinkType { get; set; }
    }
}

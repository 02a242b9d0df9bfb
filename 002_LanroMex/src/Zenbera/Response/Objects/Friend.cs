/*
 * A User with an added friend_status node, mapped to the FriendStatus enum.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Friend : User
    {
        [Node("friend_status")]
        public Api.Response.Enums.FriendStatus FriendStatus { get; set; }
    }
}

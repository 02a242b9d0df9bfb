using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    /// <summary>
    /// Its one property is of this same type, read from a nested friend_status node.
    /// </summary>
    public class FriendStatus : Api.Response.Objects.Base
    {
        [Node("friend_status")]
        public FriendStatus Status { get; set; }
    }
}

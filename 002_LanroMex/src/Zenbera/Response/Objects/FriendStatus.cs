using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    /// <summary>
    /// The friend status that a friends call reports, read from its friend_status node.
    /// </summary>
    public class FriendStatus : Api.Response.Objects.Base
    {
        [Node("friend_status")]
        public Api.Response.Enums.FriendStatus Status { get; set; }
    }
}

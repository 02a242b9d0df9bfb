/*
 * Request friend states; no None member, so the default value (0) is Confirmed.
 */
namespace LanroMex.Api.Request.Enums
{
    public enum FriendStatus
    {
        Confirmed,
        Requested,
        Pending
    }
}

/*
 * Response friend states; None is 0, so an unset field reads None.
 */
namespace LanroMex.Api.Response.Enums
{
    public enum FriendStatus
    {
        None,
        Confirmed,
        Requested,
        Pending
    }
}

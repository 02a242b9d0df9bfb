/*
 * Two suggestion kinds: Group (0) and Friend (1).
 */
namespace LanroMex.Api.Request.Enums
{
    public enum FriendSuggestionType
    {
        Group,
        Friend
    }
}

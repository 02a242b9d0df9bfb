/*
 * Group link kinds; None is 0 and is the default.
 */
namespace LanroMex.Api.Response.Enums
{
    public enum GroupLinkType
    {
        None,
        Generic
    }
}

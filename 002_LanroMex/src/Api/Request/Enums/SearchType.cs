/*
 * Three search modes: Regular is 0, so it is the default.
 */
namespace LanroMex.Api.Request.Enums
{
    public enum SearchType
    {
        Regular,
        Strict,
        Loose
    }
}

/*
 * Two request options: Permissions and All.
 */
namespace LanroMex.Api.Request.Enums
{
    public enum FileDetails
    {
        Permissions,
        All,
    }
}

/*
 * Three permission values, with Edit as the default value 0.
 */
namespace LanroMex.Api.Response.Enums
{
    public enum Permission
    {
        Edit,
        Write,
        Delete,
    }
}

/*
 * Collection of a user's groups, with one UserGroup per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class UserGroups : Api.Response.Objects.Collection<UserGroup>
    {
    }
}

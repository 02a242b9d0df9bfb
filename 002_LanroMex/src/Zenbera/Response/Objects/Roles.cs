/*
 * Collection of roles, with one Role appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Roles : Api.Response.Objects.Collection<Role>
    {
    }
}

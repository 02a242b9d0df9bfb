/*
 * Collection of users, with one User appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Users : Api.Response.Objects.Collection<User>
    {
    }
}

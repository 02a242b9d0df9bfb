/*
 * Collection of groups, with one Group appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Groups : Api.Response.Objects.Collection<Group>
    {
    }
}

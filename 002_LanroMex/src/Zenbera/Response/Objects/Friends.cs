/*
 * Collection of friends, with one Friend appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Friends : Api.Response.Objects.Collection<Friend>
    {
    }
}

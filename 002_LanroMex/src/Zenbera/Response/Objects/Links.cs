/*
 * Collection of links, with one Link appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Links : Api.Response.Objects.Collection<Link>
    {
    }
}

/*
 * Collection of classes, with one Class appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Classes : Api.Response.Objects.Collection<Class>
    {
    }
}

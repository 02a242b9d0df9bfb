/*
 * Collection of Child entries, each holding one user id and that user's children.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Children : Api.Response.Objects.Collection<Child>
    {
    }
}

/*
 * Collection of Parent entries, each holding one user id and that user's parents.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Parents : Api.Response.Objects.Collection<Parent>
    {
    }
}

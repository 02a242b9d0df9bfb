/*
 * Collection of subjects, with one Subject appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Subjects : Api.Response.Objects.Collection<Subject>
    {
    }
}

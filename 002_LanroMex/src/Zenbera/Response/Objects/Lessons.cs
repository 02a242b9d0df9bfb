/*
 * Collection of lessons, with one Lesson appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Lessons : Api.Response.Objects.Collection<Lesson>
    {
    }
}

/*
 * Collection of forms, with one Form appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Forms : Api.Response.Objects.Collection<Form>
    {
    }
}

/*
 * Collection of form fields, with one Field appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Fields : Api.Response.Objects.Collection<Field>
    {
    }
}

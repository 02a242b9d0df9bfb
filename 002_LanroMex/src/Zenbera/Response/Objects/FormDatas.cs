/*
 * Collection of form data entries, with one FormData per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class FormDatas : Api.Response.Objects.Collection<FormData>
    {
    }
}

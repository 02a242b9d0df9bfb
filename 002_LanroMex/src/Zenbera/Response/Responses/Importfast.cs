/*
 * Typed response carrying an Importfast object; all loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class Importfast : Api.Response.Responses.Base<Objects.Importfast>
    {
    }
}

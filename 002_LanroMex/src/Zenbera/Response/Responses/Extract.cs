/*
 * Typed response carrying an Extract object; all loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class Extract : Api.Response.Responses.Base<Objects.Extract>
    {
    }
}

/*
 * Typed response carrying a Bool object; all loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class Bool : Api.Response.Responses.Base<Objects.Bool>
    {
    }
}

/*
 * Typed response carrying a Count object; all loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class Count : Api.Response.Responses.Base<Objects.Count>
    {
    }
}

/*
 * Typed response carrying a Classes collection; loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class Classes : Api.Response.Responses.Base<Objects.Classes>
    {
    }
}

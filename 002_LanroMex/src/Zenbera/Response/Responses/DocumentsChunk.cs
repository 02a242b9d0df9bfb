/*
 * Typed response carrying one DocumentsChunk; all loading is inherited from the base.
 */
namespace LanroMex.Zenbera.Response.Responses
{
    public class DocumentsChunk : Api.Response.Responses.Base<Objects.DocumentsChunk>
    {
    }
}

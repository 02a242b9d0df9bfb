/*
 * Collection of documents, with one Document appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class Documents : Api.Response.Objects.Collection<Document>
    {
    }
}

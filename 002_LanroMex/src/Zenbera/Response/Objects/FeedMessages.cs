/*
 * Collection of FeedMessage objects, with one appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class FeedMessages : Api.Response.Objects.Collection<FeedMessage>
    {
    }
}

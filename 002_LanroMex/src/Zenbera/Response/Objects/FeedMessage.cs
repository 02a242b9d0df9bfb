/*
 * Response object that declares no node-mapped properties of its own.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class FeedMessage : Api.Response.Objects.Base
    {

    }
}

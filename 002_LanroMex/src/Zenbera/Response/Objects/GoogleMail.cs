/*
 * Response object that declares no node-mapped properties of its own.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class GoogleMail : Api.Response.Objects.Base
    {
    }
}

/*
 * Collection of GoogleMail objects, with one appended per loaded node.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class GoogleMails : Api.Response.Objects.Collection<GoogleMail>
    {
    }
}

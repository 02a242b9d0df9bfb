/*
 * Response type over Objects.GoogleMails, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class GoogleMails : Base<Objects.GoogleMails>
   {
   }
}

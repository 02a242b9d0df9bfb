/*
 * Response type over Objects.FeedMessages, adding no members to Base.
 */
using LanroMex.Api.Response.Responses;
using LanroMex.Zenbera.Response.Objects;

namespace LanroMex.Zenbera.Response.Responses
{
   public class FeedMessages : Base<Objects.FeedMessages>
   {
   }
}

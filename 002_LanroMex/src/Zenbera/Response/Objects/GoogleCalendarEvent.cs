/*
 * Response object that declares no node-mapped properties of its own.
 */
namespace LanroMex.Zenbera.Response.Objects
{
    public class GoogleCalendarEvent : Api.Response.Objects.Base
    {
    }
}

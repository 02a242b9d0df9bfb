/*
 * A response whose data is the collection of calendar and event pairs.
 */
using Objects = LanroMex.Fos.Response.Objects;

namespace LanroMex.Fos.Response.Responses
{
    public class EventsForCalendars : Api.Response.Responses.Base<Objects.EventsForCalendars>
    {
    }
}

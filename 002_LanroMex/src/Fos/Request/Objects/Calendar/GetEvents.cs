/*
 * Describes the query parameters for fetching calendar events. Each attribute gives the wire name
 * of its parameter, and only the calendar id is marked required.
 */
using System;
using ApiRequest = LanroMex.Api.Request;

namespace LanroMex.Fos.Request.Objects.Calendar
{
    public class GetEvents : ApiRequest.Objects.Base
    {
        [ApiRequest.Attributes.Parameter( "id", Required = true )]
        public string Id { get; set; }

        /// <summary>
        /// Nullable, so the start and end bounds can each be left unset.
        /// </summary>
        [ApiRequest.Attributes.Parameter( "starttime" )]
        public DateTime? StartTime { get; set; }

        [ApiRequest.Attributes.Parameter( "endtime" )]
        public DateTime? EndTime { get; set; }

        [ApiRequest.Attributes.Parameter( "modifiedsince" )]
        public int ModifiedSince { get; set; }
    }
}

/*
 * Calendar event query: Id is required, StartTime and EndTime are sent only when set, and
 * ModifiedSince only when non-zero.
 */
using System;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Calendar
{
    public class GetEvents : Base
    {
        [Parameter("id", Required = true)]
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an unset time is left out instead of being sent as a default date.
        /// </summary>
        [Parameter("starttime")]
        public DateTime? StartTime
        {
            get;
            set;
        }

        [Parameter("endtime")]
        public DateTime? EndTime
        {
            get;
            set;
        }

        [Parameter("modifiedsince")]
        public int ModifiedSince
        {
            get;
            set;
        }
    }
}

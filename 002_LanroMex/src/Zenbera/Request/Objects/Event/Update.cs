/*
 * Event update request in which only Uuid is required. Optional strings are sent when non-null,
 * and the nullable times only when they have a value.
 */
using System;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Event
{
    public class Update : Base
    {
        [Parameter("id", Required = true)]
        public string Uuid
        {
            get;
            set;
        }

        [Parameter("title")]
        public string Title
        {
            get;
            set;
        }

        [Parameter("description")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// These keys use underscores, start_time and end_time, unlike the keys in
        /// Calendar.GetEvents.
        /// </summary>
        [Parameter("start_time")]
        public DateTime? StartTime
        {
            get;
            set;
        }

        [Parameter("end_time")]
        public DateTime? EndTime
        {
            get;
            set;
        }

        [Parameter("location")]
        public string Location
        {
            get;
            set;
        }

        /// <summary>
        /// GenerateParameters has no unset check for bool, so allday and detached are always sent,
        /// as "False" when left alone.
        /// </summary>
        [Parameter("allday")]
        public bool IsAllDay
        {
            get;
            set;
        }

        [Parameter("detached")]
        public bool IsDetached
        {
            get;
            set;
        }
    }
}

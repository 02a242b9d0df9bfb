/*
 * Event creation request whose five fields are all required. Id must be non-zero and Title and
 * Description non-null, because GenerateParameters treats 0 and null as missing.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Calendar
{
    public class CreateEvent : Base
    {
        [Parameter("id", Required = true)]
        public int Id
        {
            get;
            set;
        }

        [Parameter("title", Required = true)]
        public string Title
        {
            get;
            set;
        }

        [Parameter("description", Required = true)]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// UnixTime falls to the ToString() branch, so it is sent without any null or zero check.
        /// </summary>
        [Parameter("starttime", Required = true)]
        public UnixTime StartTime
        {
            get;
            set;
        }

        [Parameter("endtime", Required = true)]
        public UnixTime EndTime
        {
            get;
            set;
        }
    }
}

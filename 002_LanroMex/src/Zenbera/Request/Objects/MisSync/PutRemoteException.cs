/*
 * Describes an exception for sending. Message, Source, StackTrace and TargetSite are read from the
 * wrapped Exception. DateTime is the creation time formatted as yyyy-MM-dd HH:mm:ss, and all six
 * marked parameters are required.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;
using System;
using System.Globalization;

namespace LanroMex.Zenbera.Request.Objects.MisSync
{
    public class PutRemoteException : Base
    {
        private DateTime dateTime;

        public PutRemoteException()
        {
            this.Exception = new Exception();
            // The timestamp is fixed in local time when the object is created, not when parameters
            // are generated.
            this.dateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Not sent itself; the read-only properties below take their values from whichever
        /// exception is assigned here.
        /// </summary>
        public Exception Exception
        {
            get;
            set;
        }

        /// <summary>
        /// Guid falls to the ToString() branch, so it is sent without any unset check.
        /// </summary>
        [Parameter("school_guid", Required = true)]
        public Guid SchoolGuid
        {
            get;
            set;
        }

        [Parameter("extract_type", Required = true)]
        public string ExtractType
        {
            get;
            set;
        }

        [Parameter("message", Required = true)]
        public string Message
        {
            get
            {
                return this.Exception.Message;
            }
        }

        [Parameter("datetime", Required = true)]
        public string DateTime
        {
            get
            {
                return this.dateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }

        [Parameter("source", Required = true)]
        public string Source
        {
            get
            {
                return this.Exception.Source;
            }
        }

        /// <summary>
        /// StackTrace is null for an exception that was never thrown, such as the default one made
        /// in the constructor, and a null string makes this required parameter throw.
        /// </summary>
        [Parameter("stack_trace", Required = true)]
        public string StackTrace
        {
            get
            {
                return this.Exception.StackTrace;
            }
        }

        [Parameter("target_site", Required = true)]
        public string TargetSite
        {
            get
            {
                return this.Exception.TargetSite.ToString();
            }
        }
    }
}

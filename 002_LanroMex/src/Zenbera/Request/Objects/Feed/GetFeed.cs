/*
 * Feed query in which every filter is optional. String filters are sent when non-null, and limit,
 * source_id, target_id and since only when non-zero, so 0 can never be sent as a value. An
 * untouched object produces no parameters at all.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Feed
{
    public class GetFeed : Base
    {
        [Parameter("limit")]
        public int Limit
        {
            get;
            set;
        }

        [Parameter("source_type")]
        public string SourceType
        {
            get;
            set;
        }

        [Parameter("source_id")]
        public int SourceId
        {
            get;
            set;
        }

        [Parameter("target_type")]
        public string TargetType
        {
            get;
            set;
        }

        [Parameter("target_id")]
        public int TargetId
        {
            get;
            set;
        }

        [Parameter("action")]
        public string Action
        {
            get;
            set;
        }

        [Parameter("since")]
        public int Since
        {
            get;
            set;
        }
    }
}

/*
 * Page view query with an optional profile name and date range. Each date is sent only when it has
 * a value, through the nullable branch's ToString().
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;
using System;

namespace LanroMex.Zenbera.Request.Objects.StatsSite
{
    public class PageViews : Base
    {
        [Parameter("profile")]
        public string ProfileName
        {
            get;
            set;
        }

        [Parameter("start_date")]
        public DateTime? StartDate
        {
            get;
            set;
        }

        [Parameter("end_date")]
        public DateTime? EndDate
        {
            get;
            set;
        }
    }
}

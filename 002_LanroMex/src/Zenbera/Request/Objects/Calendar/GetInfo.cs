/*
 * Request carrying a list of ids, sent as one comma-separated "id" parameter; an empty list makes
 * GenerateParameters throw because the parameter is required.
 */
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Calendar
{
    public class GetInfo : Base
    {
        public GetInfo()
        {
            Ids = new List<string>();
        }

        [Parameter("id", Required = true)]
        public List<string> Ids
        {
            get;
            private set;
        }
    }
}

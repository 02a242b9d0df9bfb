/*
 * Search request whose single optional name filter is sent only when non-null.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Forms
{
    public class Search : Base
    {
        [Parameter("name")]
        public string Name
        {
            get;
            set;
        }
    }
}

/*
 * Extra field lookup for one user; UserId is required and must be non-zero.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.ExtraFields
{
    public class Get : Base
    {
        [Parameter("id", Required = true)]
        public int UserId
        {
            get;
            set;
        }
    }
}

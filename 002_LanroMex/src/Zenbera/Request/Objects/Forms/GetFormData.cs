/*
 * Form data query: Id is required and must be non-zero, while limit, since and user are optional
 * ints left out whenever they are 0.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Forms
{
    public class GetFormData : Base
    {
        [Parameter("id", Required = true)]
        public int Id
        {
            get;
            set;
        }

        [Parameter("limit")]
        public int Limit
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

        [Parameter("user")]
        public int UserId
        {
            get;
            set;
        }
    }
}

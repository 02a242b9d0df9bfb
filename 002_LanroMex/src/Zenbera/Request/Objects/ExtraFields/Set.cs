/*
 * Request naming a user, a field and a value. All three parameters are required, so UserId must be
 * non-zero and Name and Value non-null.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.ExtraFields
{
    public class Set : Base
    {
        [Parameter("id", Required = true)]
        public int UserId
        {
            get;
            set;
        }

        [Parameter("name", Required = true)]
        public string Name
        {
            get;
            set;
        }

        [Parameter("value", Required = true)]
        public string Value
        {
            get;
            set;
        }
    }
}

/*
 * Delete request whose only parameter, Uuid, is sent under the required key "id".
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Event
{
    public class Delete : Base
    {
        [Parameter("id", Required = true)]
        public string Uuid
        {
            get;
            set;
        }
    }
}

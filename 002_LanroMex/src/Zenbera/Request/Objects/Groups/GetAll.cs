/*
 * Request object declaring no parameters, so its generated set is empty.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Groups
{
    public class GetAll : Base
    {
    }
}

/*
 * SelraTra subclass whose single constructor simply hands its message to the base.
 */
namespace LanroMex.Api.Error
{
    public class SelraTra3000 : SelraTra
    {
        public SelraTra3000(string message) : base(message)
        {
        }
    }
}

/*
 * Concrete SelraTra exception with no members beyond its message-forwarding constructor.
 */
namespace LanroMex.Api.Error
{
    public class SelraTra2000 : SelraTra
    {
        public SelraTra2000(string message) : base(message)
        {
        }
    }
}

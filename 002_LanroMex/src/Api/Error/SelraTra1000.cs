/*
 * Concrete SelraTra exception that adds nothing beyond passing its message upward.
 */
namespace LanroMex.Api.Error
{
    public class SelraTra1000 : SelraTra
    {
        public SelraTra1000(string message) : base(message)
        {
        }
    }
}

/*
 * Concrete SelraTra exception; like its siblings it only forwards a message.
 */
namespace LanroMex.Api.Error
{
    public class SelraTra4000 : SelraTra
    {
        public SelraTra4000(string message) : base(message)
        {
        }
    }
}

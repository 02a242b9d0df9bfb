/*
 * Names are upper-case, so ToString gives the exact verb text.
 */
namespace LanroMex.OAuth
{
    public enum HttpMethod
    {
        POST,
        GET,
    }
}

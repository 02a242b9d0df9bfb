namespace LanroMex.Zenbera.Response.Responses
{
    /// <summary>
    /// The reply holds a single Child, not the Children list.
    /// </summary>
    public class Children : Api.Response.Responses.Base<Objects.Child>
    {
    }
}

namespace LanroMex.Zenbera.Response.Responses
{
    /// <summary>
    /// Typed response for a list of children, one entry per parent; loading comes from the shared base.
    /// </summary>
    public class Children : Api.Response.Responses.Base<Objects.Children>
    {
    }
}

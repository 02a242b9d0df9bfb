using LanroMex.Api.Request.Attributes;

namespace LanroMex.Zenbera.Request.Objects.Users
{
    /// <summary>
    /// Request data for users.getInfo; when ExternalId is set the server looks the user up by that
    /// and Id has no effect.
    /// </summary>
    public class GetInfo : Api.Request.Objects.Base
    {
        /// <summary>
        /// If an external_id is set then usage of the Id parameter is ignored.
        /// </summary>
        [Parameter("external_id")]
        public string ExternalId { get; set; }

        /// <summary>
        /// Can be ignored if using the external_id property.
        /// </summary>
        [Parameter("id")]
        public int Id { get; set; }
    }
}

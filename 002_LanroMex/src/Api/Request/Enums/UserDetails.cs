/*
 * Five user detail options, with Dob as the default value 0.
 */
namespace LanroMex.Api.Request.Enums
{
    public enum UserDetails
    {
        Dob,
        Image,
        Status,
        Groups,
        Upn,
    }
}

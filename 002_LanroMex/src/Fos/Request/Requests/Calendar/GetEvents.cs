/*
 * Ties the calendar events parameter object to a fixed HTTP GET and the "calendar.getEvents"
 * method name. A server's MakeRequest sends these two values together with the generated
 * parameters.
 */
using OAuth = LanroMex.OAuth;
using Objects = LanroMex.Fos.Request.Objects;

namespace LanroMex.Fos.Request.Requests.Calendar
{
    public class GetEvents : Api.Request.Requests.Base<Objects.Calendar.GetEvents>
    {
        /// <summary>
        /// Required HttpMethod
        /// </summary>
        /// <see cref="OAuth.HttpMethod"/>
        public override OAuth.HttpMethod HttpMethod
        {
            get { return OAuth.HttpMethod.GET; }
        }

        /// <summary>
        /// LanroMex.Api method
        /// </summary>
        public override string FrogMethod
        {
            // Passed to the server as the method to call, beside the verb above.
            get { return "calendar.getEvents"; }
        }
    }
}

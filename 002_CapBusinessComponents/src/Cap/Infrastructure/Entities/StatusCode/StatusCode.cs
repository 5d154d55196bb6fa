/*
 * Holds one status as five public strings, all set by the constructor: request and application
 * codes, a name, a local name and a color.
 */
namespace Cap.Infrastructure.Entities.StatusCode
{
    /// <summary>
    /// Summary description for StatusCode.
    /// </summary>
    public class StatusCode
    {
        public string StatusName;
        public string StatusLocalName;
        public string RequestStatusCode;
        public string ApplicationStatusCode;
        public string Color;

        /// <summary>
        /// Parameter order differs from field order: request code comes first and application code
        /// fourth.
        /// </summary>
        public StatusCode(string reqCode, string name, string localName, string appCode, string color)
        {
            this.StatusName = name;
            this.StatusLocalName = localName;
            this.RequestStatusCode = reqCode;
            this.ApplicationStatusCode = appCode;
            this.Color = color;
        }
    }
}

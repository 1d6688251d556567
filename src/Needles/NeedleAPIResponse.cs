using System.Net;

namespace SelteTia.Needles
{
    /// <summary>
    /// API Response
    /// </summary>
    public class NeedleAPIResponse
    {
        /// <summary>
        /// Stays null until assigned; callers should not assume an empty string.
        /// </summary>
        private string content;
        /// <summary>
        /// Content in raw format
        /// </summary>
        public string Content { get => content; set => content = value; }
        /// <summary>
        /// Defaults to 0 until set, which is not a named HttpStatusCode value.
        /// </summary>
        private HttpStatusCode statusCode;
        /// <summary>
        /// HTTP Status Code
        /// </summary>
        public HttpStatusCode StatusCode { get => statusCode; set => statusCode = value; }
        private string statusMessage;
        /// <summary>
        /// HTTP Status Code Message
        /// </summary>
        public string StatusMessage { get => statusMessage; set => statusMessage = value; }
        /// <summary>
        /// Stored separately and never derived from StatusCode, so whoever fills this object must
        /// keep the two consistent.
        /// </summary>
        private bool isSuccessStatusCode;
        /// <summary>
        /// TRUE if the request succeeded, else FALSE
        /// </summary>
        public bool IsSuccessStatusCode { get => isSuccessStatusCode; set => isSuccessStatusCode = value; }
    }
}

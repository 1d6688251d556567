/*
 * The state of one sign-in: whether it was authenticated, with a message, the tokens, the user,
 * firm and company ids, the endpoint details, the web service version and a MdlSigninRequest.
 * Every property only stores and returns its field.
 */
namespace SelteTia.Needles
{
    public class MdlLogin
    {
        /// <summary>
        /// Token and AccessToken are separate fields, and nothing here copies one into the other,
        /// so read the one the caller filled.
        /// </summary>
        string _Token;
        bool _IsAuthenticated;
        string _Message;
        string _CompanyId;
        string _IPAddress;
        /// <summary>
        /// Port defaults to 0 and Ishttps to false when they are not set; nothing here builds an
        /// address from IPAddress, Port and Ishttps.
        /// </summary>
        int _Port;
        bool _Ishttps;
        string _WebServiceVersion;
        string _FirmId;
        /// <summary>
        /// This is a separate object, so its Token and CompanyId can differ from the fields on this
        /// class.
        /// </summary>
        MdlSigninRequest _SigninRequest;
        string _AccessToken;
        string _UserId;
        string _UserName;
        public string Token { get => _Token; set => _Token = value; }
        public bool IsAuthenticated { get => _IsAuthenticated; set => _IsAuthenticated = value; }
        public string Message { get => _Message; set => _Message = value; }
        public string CompanyId { get => _CompanyId; set => _CompanyId = value; }
        public string IPAddress { get => _IPAddress; set => _IPAddress = value; }
        public int Port { get => _Port; set => _Port = value; }
        public bool Ishttps { get => _Ishttps; set => _Ishttps = value; }
        public string WebServiceVersion { get => _WebServiceVersion; set => _WebServiceVersion = value; }
        public string FirmId { get => _FirmId; set => _FirmId = value; }
        public MdlSigninRequest SigninRequest { get => _SigninRequest; set => _SigninRequest = value; }
        public string AccessToken { get => _AccessToken; set => _AccessToken = value; }
        public string UserId { get => _UserId; set => _UserId = value; }
        public string UserName { get => _UserName; set => _UserName = value; }
    }
}

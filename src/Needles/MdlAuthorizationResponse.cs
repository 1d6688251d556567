/*
 * Plain data holder pairing an access token and user email with a sign-in request; each property
 * reads and writes its backing field directly.
 */
namespace SelteTia.Needles
{
    public class MdlAuthorizationResponse
    {
        private string _accessToken; 
        private string _userEmail;
        private MdlSigninRequest _signinRequest;

        public string AccessToken
        {
            get { return _accessToken; }
            // No checks: a null or empty token is stored as given.
            set { _accessToken = value; }
        }

        public string UserEmail
        {
            get { return _userEmail; }
            set { _userEmail = value; }
        }

        public MdlSigninRequest SigninRequest
        {
            get { return _signinRequest; }
            set { _signinRequest = value; }
        }
    }
}

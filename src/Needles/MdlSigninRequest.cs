namespace SelteTia.Needles
{
    /// <summary>
    /// The body sent to the sign-in proxy: the Base64 key/secret token and the company id.
    /// </summary>
    public class MdlSigninRequest
    {
        string _Token;
        string _CompanyId;
        public string Token { get => _Token; set => _Token = value; }
        public string CompanyId { get => _CompanyId; set => _CompanyId = value; }
    }
}

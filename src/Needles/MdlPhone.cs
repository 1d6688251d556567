namespace SelteTia.Needles
{
    /// <summary>
    /// Title names the kind of number: Home, Business, Mobile or Fax.
    /// </summary>
    public class MdlPhone
    {
        string _Title;
        string _FormatNumber;
        public string Title { get => _Title; set => _Title = value; }
        public string FormatNumber { get => _FormatNumber; set => _FormatNumber = value; }
    }
}

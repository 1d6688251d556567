namespace SelteTia.Needles
{
    /// <summary>
    /// One entry of the web API's prefix mini directory, such as Mr. or Dr.
    /// </summary>
    public class MdlPrefix
    {
        string _Id;
        string _Title;
        public string Id { get => _Id; set => _Id = value; }
        public string Title { get => _Title; set => _Title = value; }
    }
}

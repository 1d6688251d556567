/*
 * Wraps a single name object behind a plain get/set property with no checks.
 */
namespace SelteTia.Needles
{
    public class MdlNameUpdate
    {
        private MdlName _Name;

        public MdlName Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}

/*
 * Holds two string-keyed dictionaries of untyped values, result and metadata, each null until set;
 * readers must cast the object values themselves.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlSignIn
    {
        private Dictionary<string, object> _result;
        private Dictionary<string, object> _metadata;

        public Dictionary<string, object> result
        {
            get { return _result; }
            set { _result = value; }
        }

        public Dictionary<string, object> metadata
        {
            get { return _metadata; }
            set { _metadata = value; }
        }

    }
}

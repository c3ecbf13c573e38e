// Stand-in for the Unity engine (UnityEngine.WWWForm): the fields of a posted form.
using System.Collections.Generic;

namespace UnityEngine {
    public class WWWForm {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
    }
}

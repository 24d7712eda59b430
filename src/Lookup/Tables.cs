using System.Collections.Generic;

namespace Lookup
{
    internal sealed class Tables
    {
        internal static Dictionary<string, int> KeyIds;

        internal static Dictionary<string, int> NameIds;
    }
}

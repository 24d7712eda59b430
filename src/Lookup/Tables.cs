/*
 * Two process-wide static string-to-int dictionaries; both start null.
 */
using System.Collections.Generic;

namespace Lookup
{
    internal sealed class Tables
    {
        internal static Dictionary<string, int> VipUserColumns;

        internal static Dictionary<string, int> RechargeColumns;
    }
}

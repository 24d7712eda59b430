namespace lanvalin.ui.vip_Sell
{
    // The string table of this class is not part of this source, so every id reads as a blank entry.
    internal sealed class SellStrings
    {
        internal static string GetString(int id)
        {
            return string.Empty;
        }

        internal static string Decode(int id)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id)
        {
            return string.Empty;
        }

        internal static string DecryptString(int id)
        {
            return string.Empty;
        }
    }
}

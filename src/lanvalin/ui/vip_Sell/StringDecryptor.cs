namespace lanvalin.ui.vip_Sell
{
    // The string table of this class is not part of this source, so every id reads as a blank entry.
    internal sealed class StringDecryptor
    {
        internal static string DecodeString(int id)
        {
            return string.Empty;
        }
    }
}

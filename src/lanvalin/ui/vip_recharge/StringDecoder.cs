namespace lanvalin.ui.vip_recharge
{
    // The string table of this class is not part of this source, so every id reads as a blank entry.
    internal sealed class StringDecoder
    {
        internal static string Decode(int id)
        {
            return string.Empty;
        }
    }
}

namespace Lookup
{
    // The string table of this class is not part of this source, so every id reads as a blank entry.
    internal sealed class StringResolver
    {
        internal static string GetString(int id)
        {
            return string.Empty;
        }
    }
}

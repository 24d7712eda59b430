/*
 * Builds Entity Framework connections to a named database and copies an embedded resource out to a
 * file. GetInstance hands out one shared instance. CreateConnection joins a base connection string
 * with the database name. ExtractResource streams the bytes of a manifest resource to disk.
 */
using System.Data.EntityClient;
using System.IO;
using System.Reflection;
namespace Common
{
    sealed class DataAccess
    {
        /// <summary>
        /// Resolved once, when the class is first used, and placed in the middle of every provider
        /// connection string that CreateConnection builds.
        /// </summary>
        internal static readonly string BaseConnectionString = lanvalin.ui.vip_Sell.SellStrings.DecryptString(1250637032);
        static DataAccess instance;
        /// <summary>
        /// Creates the instance lazily on the first call and returns that same object on every
        /// later call.
        /// </summary>
        internal static DataAccess GetInstance()
        {
            if (instance == null)
            {
                instance = new DataAccess();
            }
            return instance;
        }
        internal EntityConnection CreateConnection(string databaseName)
        {
            EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder();
            // The metadata value is one looked-up string used as a format pattern, with a second
            // looked-up string filled in.
            builder.Metadata = string.Format(Lookup.StringResolver.GetString(1250637037), lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636928));
            builder.Provider = lanvalin.ui.vip_Sell.SellStrings.DecryptString(1250637031);
            // The pieces are joined in a fixed order: a looked-up prefix, the base string, a
            // looked-up separator, then the database name last.
            builder.ProviderConnectionString = StringDecryptor.DecodeString(1250636954) + BaseConnectionString + lanvalin.ui.login.StringDecoder.DecodeString(1250636958) + databaseName;
            return new EntityConnection(builder.ToString());
        }
        internal bool ExtractResource(string resourceName, string filePath)
        {
            if (!Directory.Exists(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636930)))
            {
                Directory.CreateDirectory(lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637038));
            }
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            // If the file still exists after the delete, the method returns false rather than
            // failing on FileMode.CreateNew below.
            if (File.Exists(filePath))
            {
                return false;
            }
            using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (resource == null)
                {
                    return false;
                }
                using (FileStream file = new FileStream(filePath, FileMode.CreateNew))
                {
                    // Copies one byte at a time for the stream's full Length, so the resource
                    // stream has to report its length.
                    for (int i = 0; i < resource.Length; i++)
                    {
                        file.WriteByte((byte)resource.ReadByte());
                    }
                }
            }
            return true;
        }
    }
}

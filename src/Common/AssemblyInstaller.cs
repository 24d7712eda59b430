/*
 * Registers an assembly from the application folder in XML configuration files and refreshes two
 * entries in the global assembly cache. RunStartupCheck goes on only when two files exist beside
 * the executable, then loads an assembly and passes it to UpdateConfigFile once for each
 * configuration path that exists. After that it swaps the GAC entries, and it reports any failure
 * in a message box.
 */
using System;
using System.Collections.Generic;
using System.EnterpriseServices.Internal;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;

namespace Common
{
    internal sealed class AssemblyInstaller
    {
        internal static void RunStartupCheck()
        {
            // Both files must exist; if either is missing, nothing is changed and only the error
            // box at the end is shown.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636955)) && File.Exists(AppDomain.CurrentDomain.BaseDirectory + lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636956)))
            {
                try
                {
                    // The loaded assembly is used only for its FullName, which becomes part of
                    // each configuration entry.
                    Assembly assembly = System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + lanvalin.ui.login.StringDecoder.DecodeString(1250636938));
                    string path = lanvalin.ui.setting.StringDecoder.DecodeString(1250636940);
                    string path2 = lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636978);
                    if (File.Exists(path))
                    {
                        UpdateConfigFile(path, assembly);
                    }

                    if (File.Exists(path2))
                    {
                        UpdateConfigFile(path2, assembly);
                    }

                    Publish publish = new Publish();
                    // Each GAC entry is removed before its replacement is installed, and these
                    // steps run only after the configuration files are written.
                    publish.GacRemove(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636979));
                    publish.GacInstall(lanvalin.ui.setting.StringDecoder.DecodeString(1250636941));
                    publish.GacRemove(Lookup.StringResolver.GetString(1250636958));
                    publish.GacInstall(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636980));
                }
                catch (Exception ex)
                {
                    // Any failure, such as a configuration file lacking the expected elements,
                    // stops the remaining steps; steps already done are not undone.
                    MessageBox.Show(ex.Message, Lookup.StringResolver.GetString(1250636959), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                return;
            }

            MessageBox.Show(lanvalin.ui.vip_Sell.SellStrings.GetString(1250636948), Lookup.StringResolver.GetString(1250636928), MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        private static void UpdateConfigFile(string configPath, Assembly assembly)
        {
            XElement config = XElement.Load(configPath);
            // Selects entries two levels below the root whose key attribute equals the value the
            // new entry uses, so repeated runs replace the entry rather than duplicate it.
            IEnumerable<XElement> entries = from element in config.Element(lanvalin.reports.StringDecoder.DecryptString(1250636941)).Element(StringDecryptor.DecodeString(1250636943)).Elements(lanvalin.ui.vip_Sell.SellStrings.GetString(1250636949))
                                               where element.Attribute(lanvalin.ui.vip_Sell.SellStrings.GetString(1250636950)).Value.Equals(lanvalin.ui.setting.StringDecoder.DecodeString(1250636942))
                                               select element;

            if (entries.Count() > 0)
            {
                entries.Remove();
            }

            // Of the four attributes, the last joins a prefix with the assembly's full name, so
            // the entry follows whichever build was loaded.
            config.Element(lanvalin.reports.StringDecoder.DecryptString(1250636941)).Element(StringDecryptor.DecodeString(1250636943)).Add(new XElement(lanvalin.ui.vip_Sell.SellStrings.GetString(1250636949), new XAttribute(lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636980), lanvalin.ui.setting.StringDecoder.DecodeString(1250636942)), new XAttribute(lanvalin.reports.StringDecoder.DecryptString(1250636942), lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636957)), new XAttribute(lanvalin.ui.setting.StringDecoder.DecodeString(1250636943), StringDecryptor.DecodeString(1250636976)), new XAttribute(lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636958), lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636981) + assembly.FullName)));
            config.Save(configPath);
        }
    }
}

/*
 * Keeps one shared entity context for the application's database and prepares that database at
 * startup. GetContext creates the context on first use, and every other method reaches the
 * connection through it, so even CloseConnection creates the context if none exists yet. Depending
 * on a stored setting, EnsureDatabaseReady either opens and refreshes the existing database or
 * extracts a new one and seeds it through ResetToDefaults.
 */
using System.Data;
using System.Data.Objects;
using System.Reflection;
using System.Windows;
using lanvalin;

namespace Common
{
    internal sealed class DatabaseHelper
    {
        /// <summary>
        /// Assigned only while null, so every caller shares one context and its tracked entities.
        /// </summary>
        static dataEntities context;

        internal static dataEntities GetContext()
        {
            if (context == null)
            {
                context = new dataEntities(DataAccess.GetInstance().CreateConnection(lanvalin.ui.vip_Sell.SellStrings.GetString(1250636951)));
            }
            return context;
        }

        //断开数据库连接
        internal static void CloseConnection()
        {
            if (GetContext().Connection.State != ConnectionState.Closed)
            {
                GetContext().Connection.Close();
            }
        }

        internal static void ResetToDefaults()
        {
            Lookup.OperatorManager.GetInstance().ResetToDefaultAdmin();
            PlanRepository.Instance().ResetPlans();
            MemberRepository.Instance().CreateDefaultMember();
            SettingsStore.Instance().ResetDefaults();
        }

        //连接数据库
        internal static bool EnsureDatabaseReady()
        {
            if (AppState.GetInstance().GetAppSetting(Lookup.StringResolver.GetString(1250636929)) == AppState.GetInstance().displayText)
            {
                MessageBoxResult result;
                try
                {
                    if (GetContext().Connection.State == ConnectionState.Open)
                    {
                        // StoreWins reloads the operator table from the database, discarding
                        // unsaved local changes to those entities.
                        GetContext().Refresh(RefreshMode.StoreWins, GetContext().operatorTableSet);
                        return true;
                    }
                    GetContext().Connection.Open();
                    GetContext().Refresh(RefreshMode.StoreWins, GetContext().operatorTableSet);
                    return true;
                }
                catch
                {
                    // Closing this OK/Cancel box with its close button returns Cancel, which leads
                    // to the settings dialog.
                    result = MessageBox.Show(lanvalin.ui.vip_Sell.SellStrings.GetString(1250636953), Lookup.StringResolver.GetString(1250636930), MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        // Installs assemblies, records displayText in a setting and restarts;
                        // false tells the caller not to continue in this process.
                        AssemblyInstaller.RunStartupCheck();
                        AppState.GetInstance().SaveAppSetting(lanvalin.reports.StringDecoder.DecryptString(1250636943), AppState.GetInstance().displayText);
                        AppState.GetInstance().RestartApplication();
                        return false;
                    }
                    else
                    {
                        if (result == MessageBoxResult.Cancel)
                        {
                            // Opens a new modal settings window on its second tab with sensitive
                            // tabs disabled; false is returned once it closes.
                            AppState.GetInstance().dbsSettingsWindow = new lanvalin.ui.setting.setting_dbsWin();
                            AppState.GetInstance().dbsSettingsWindow.settingsTabs.SelectedIndex = 1;
                            AppState.GetInstance().dbsSettingsWindow.DisableSensitiveTabs();
                            AppState.GetInstance().dbsSettingsWindow.ShowDialog();
                        }
                        return false;
                    }
                }
            }
            else
            {
                // Extracts the resource named after this assembly to BaseConnectionString, then
                // seeds default records.
                DataAccess.GetInstance().ExtractResource(Assembly.GetExecutingAssembly().GetName().Name + lanvalin.ui.login.StringDecoder.DecodeString(1250636939), DataAccess.BaseConnectionString);
                ResetToDefaults();
                // false.ToString() stores the text "False".
                AppState.GetInstance().SaveAppSetting(lanvalin.ui.vip_Sell.SellStrings.GetString(1250636952), false.ToString());
                return true;
            }
        }
    }
}

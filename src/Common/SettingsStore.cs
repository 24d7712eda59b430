/*
 * Reads and writes application settings stored as key/value rows in the settingsSet of the context
 * returned by DatabaseHelper.GetContext, keyed by the name of an em_set_系统设置 value. One shared
 * instance is created on first use and reused. SetValue changes only tracked rows in memory, so
 * callers must follow it with Save to persist anything. ResetDefaults replaces the rows with the
 * default set and saves at once. Flags are stored as bool.ToString text, which the checkbox
 * helpers compare against.
 */
using System.Linq;
using System.Windows.Controls;
using lanvalin;

namespace Common
{
    internal sealed class SettingsStore
    {
        /// <summary>
        /// Created lazily by Instance and returned by every later call.
        /// </summary>
        private static SettingsStore _instance;

        /// <summary> 请使用单体模式得到实例
        /// Gets the singleton instance.
        /// </summary>
        internal static SettingsStore Instance()
        {
            return _instance ?? (_instance = new SettingsStore());
        }

        /// <summary>
        ///根据系统变量取得值
        /// </summary>
        internal string GetValue(em_set_系统设置 system)
        {
            // Any exception during the lookup is swallowed, so callers get null both for a missing
            // key and for a failed query.
            try
            {
                // The enum member's name is the stored key, so renaming a member leaves its row
                // unmatched and GetValue then returns null for it.
                var keyName = system.ToString();
                var ret = DatabaseHelper.GetContext().settingsSet.FirstOrDefault(e => e.key.Equals(keyName));
                if (ret != null)
                    return ret.value;
            }
            catch
            {
            }
            return null;
        }
        internal bool SetValue(em_set_系统设置 system, string value)
        {
            var keyName = system.ToString();
            var ret = DatabaseHelper.GetContext().settingsSet.FirstOrDefault(e => e.key.Equals(keyName));
            // Only existing keys are updated and nothing is inserted. The change stays in the
            // context until Save is called.
            if (ret != null)
            {
                ret.value = value;
                return true;
            }
            return false;
        }

        internal bool Save()
        {
            try
            {
                // Commits every pending change in the context, including values changed by
                // SetValue. Any exception is swallowed and reported only as false.
                DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            catch
            {
            }
            return false;
        }
        internal void ResetDefaults()
        {
            // Existing rows are copied into a list first, so they are marked for deletion without
            // enumerating the set while changing it.
            var lst = DatabaseHelper.GetContext().settingsSet.ToList();
            foreach (var item in lst)
                DatabaseHelper.GetContext().settingsSet.DeleteObject(item);
            // Thirteen default rows follow. The seven flags are stored as bool text, "True" only
            // for 会员自动编号, and the six text settings are empty strings.
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.会员消费时可修改积分.ToString(), false.ToString()));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.会员自动编号.ToString(), true.ToString()));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.退出系统自动备份数据库.ToString(), false.ToString()));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.消费结束时自动打印小票.ToString(), false.ToString()));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.充值打印小票.ToString(), false.ToString()));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.消费时禁止模糊查询.ToString(), false.ToString()));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.消费完自动使用无卡客账号.ToString(), false.ToString()));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.小票标题二.ToString(), string.Empty));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.小票标题一.ToString(), string.Empty));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.小票打印机.ToString(), string.Empty));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.小票脚注二.ToString(), string.Empty));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.小票脚注一.ToString(), string.Empty));
            DatabaseHelper.GetContext().settingsSet.AddObject(FormatStUnit(em_set_系统设置.自动备份路径.ToString(), string.Empty));

            // Deletes and inserts are written together in one SaveChanges. Unlike Save, a failure
            // here propagates to the caller.
            DatabaseHelper.GetContext().SaveChanges();
        }

        /// <summary>
        /// Builds a detached settings entity, which joins the set only when passed to AddObject.
        /// </summary>
        private settings FormatStUnit(string key, string value)
        {
            var stu = new settings();
            stu.key = key;
            stu.value = value;
            return stu;
        }

        /// <summary>
        /// Compares against true.ToString(), which matches how ResetDefaults writes flags. A missing or
        /// unreadable setting leaves the box unchecked.
        /// </summary>
        internal void Set会员消费结束时自动打印小票(CheckBox checkBox) { checkBox.IsChecked = this.GetValue(em_set_系统设置.消费结束时自动打印小票) == true.ToString(); }
        /// <summary>
        /// After ResetDefaults this reads "False", so the box starts unchecked until the flag is
        /// set to true and saved.
        /// </summary>
        internal void Set充值打印小票(CheckBox checkBox) { checkBox.IsChecked = this.GetValue(em_set_系统设置.充值打印小票) == true.ToString(); }
    }
}

/*
 * Writes operator-activity entries into the log table and deletes a batch of existing entries,
 * through one lazily created shared instance. WriteLog only adds a new entity to the logTableSet
 * obtained from DatabaseHelper.GetContext() and never saves. DeleteLogRange marks each given entry
 * for deletion, records one summary entry built from the current operator's user name, the newest
 * and oldest dates in the batch and the remark, and then calls SaveChanges once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Lookup;
using lanvalin;
using System.Data.Objects.DataClasses;

namespace Common
{
    internal sealed class LogService
    {
        private static LogService instance;

        /// <summary>
        /// Creates the instance on first call and returns that same object on every later call.
        /// </summary>
        internal static LogService GetInstance()
        {
            if (instance == null)
            {
                instance = new LogService();
            }
            return instance;
        }
        #region 运行日志记录功能
        // 1、写入记录
        internal bool WriteLog(String operatorName, String summary, String content)
        {
            // Nothing is saved here, so the entry is stored only when a later SaveChanges runs on
            // the context.
            ObjectSet<logTable> logTableSet = DatabaseHelper.GetContext().logTableSet;
            logTable logTable = new logTable
            {
                lg_操作员 = operatorName,
                lg_操作日期 = DateTime.Now,

                lg_操作摘要 = summary,
                lg_操作内容 = content
            };

            logTableSet.AddObject(logTable);
            // Returns true on every path.
            return true;
        }
        // 2、删除记录
        internal bool DeleteLogRange(List<logTable> logs, string remark)
        {
            // This guard also protects the Max and Min calls below, which throw on an empty list.
            if (logs.Count > 0)
            {
                foreach (logTable log in logs)
                {

                    // For example, three entries lead to three DeleteObject calls and then one new
                    // summary entry.
                    DatabaseHelper.GetContext().logTableSet.DeleteObject(log);
                }
                // 写入一条日志记录
                LogService.GetInstance().WriteLog(
                    OperatorManager.GetCurrentOperator().ot_用户名,
                    lanvalin.ui.vip_recharge.StringDecoder.Decode(1250637004),
                     OperatorManager.GetCurrentOperator().ot_用户名 + lanvalin.ui.login.StringDecoder.DecodeString(1250637004)
                     + logs.Max(r => r.lg_操作日期).ToString()
                     + lanvalin.reports.StringDecoder.DecryptString(1250637022)
                     + logs.Min(r => r.lg_操作日期).ToString()
                     + lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637047) + remark + lanvalin.ui.login.StringDecoder.DecodeString(1250637005));
                // Runs after the deletions and the WriteLog call.
                DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
            else
            {
                // For an empty list, nothing is deleted, logged or saved.
                return false;
            }
        }

        #endregion
    }
}

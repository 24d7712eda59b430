/*
 * Builds plain-text receipts for member recharges, stored-value top-ups and two kinds of sales,
 * and sends each one to the receipt printer. Every print method follows the same sequence. It
 * selects the printer from the receipt-printer setting and starts with the two configured title
 * lines. It then appends member and transaction fields, with PrinterService label text between
 * sections. It closes with the time, the current operator's user name and the two configured
 * footer lines, and calls Print once with the whole string. One shared instance is reached through
 * Instance().
 */
using lanvalin;
using Lookup;
using System;
using System.Linq;

namespace Common
{
    internal sealed class ReceiptPrinter
    {
        #region 会员充值打印
        /// <summary>
        /// Holds the shared instance; it stays null until Instance() is first called.
        /// </summary>
        private static ReceiptPrinter instance;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call;
        /// the null check has no locking around it.
        /// </summary>
        internal static ReceiptPrinter Instance()
        {
            if (instance == null)
            {
                instance = new ReceiptPrinter();
            }
            return instance;
        }

        /// <summary>
        /// Prints a receipt for a count-based recharge. The available-count figure sums p_可用次数 over
        /// all of the member's count products, so products holding 3 and 5 uses show 8, and a
        /// member with none shows 0. The recharge amount and every payment field are nullable and
        /// read through .Value, so each must be set or an InvalidOperationException is thrown.
        /// </summary>
        internal void PrintRechargeReceipt(vip_UserTable vipUser, rechargeTable recharge)
        {
            PrinterService.Instance().SetPrinter(SettingsStore.Instance().GetValue(em_set_系统设置.小票打印机));           
            // Header: both title settings pass through FormatText and are joined by a line break,
            // then label text follows to separate the next section.
            var str = PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票标题一)) + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票标题二)) + PrinterService.Instance().GetLabelText();
            str = str + "会员号:" + vipUser.vip_会员编号 + "|姓名:" + vipUser.vip_姓名 + "|可用次数:" + vipUser.vip_countProductTable.Sum(p => p.p_可用次数) + "\r\n" + PrinterService.Instance().GetLabelText();
            // Money uses the format "0.0", so 120 prints as 120.0 and 12.34 as 12.3; the purchase
            // count uses plain ToString.
            str = str + "充值金额 :" + recharge.rc_充值金额.Value.ToString("0.0") + "\r\n" + PrinterService.Instance().FormatText("充值套餐:" + recharge.rc_商品名称) + "\r\n購買次數:" + recharge.rc_充值次数.Value.ToString() + "\r\n付款方式:现金支付:" + recharge.rc_现金支付.Value.ToString("0.0") + "|信用卡支付:" + recharge.rc_信用卡支付.Value.ToString("0.0") + "\r\n储值卡支付:" + recharge.rc_储值卡支付.Value.ToString("0.0") + "|代金券支付" + recharge.rc_代金券支付.Value.ToString("0.0") + PrinterService.Instance().GetLabelText();
            // Footer: the recharge date's default text form, the user name of the operator
            // returned by GetCurrentOperator, then both footer settings, each passed through
            // FormatText.
            str = str + "充值时间:" + recharge.rc_充值日期.ToString() + "|经手人:" + OperatorManager.GetCurrentOperator().ot_用户名 + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票脚注一)) + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票脚注二));
            PrinterService.Instance().Print(str);
        }
        #endregion

        #region 帐户充值打印
        /// <summary>
        /// Prints a stored-value top-up. Unlike PrintRechargeReceipt, the member line shows the
        /// spendable balance vip_可用金额 rather than a count total, and the payment part lists only
        /// cash and credit card. The same .Value rule applies: the amount, cash, credit card, gift
        /// and count fields must all have values.
        /// </summary>
        internal void PrintRechargeSummary(vip_UserTable vipUser, rechargeTable recharge)
        {
            PrinterService.Instance().SetPrinter(SettingsStore.Instance().GetValue(em_set_系统设置.小票打印机));
            var str = PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票标题一)) + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票标题二)) + PrinterService.Instance().GetLabelText();
            str = str + "会员号:" + vipUser.vip_会员编号 + "|姓名:" + vipUser.vip_姓名 + "|可用余额:" + vipUser.vip_可用金额.ToString("0.0") + PrinterService.Instance().GetLabelText();
            str = str + "充值 :" + recharge.rc_充值金额.Value.ToString("0.0") + "\r\n付款方式:现金支付:" + recharge.rc_现金支付.Value.ToString("0.0") + "|信用卡支付:" + recharge.rc_信用卡支付.Value.ToString("0.0");
            // The gift-count field is filled from the count column and printed as a whole number.
            str = str + "赠送积分:" + recharge.rc_赠送金额.Value.ToString("0.0") + "|赠送次数:" + recharge.rc_充值次数.Value.ToString() + "备注:" + PrinterService.Instance().FormatText(recharge.rc_备注) + PrinterService.Instance().GetLabelText();
            // The closing block matches the other receipts: time, operator name and both footer
            // settings.
            str = str + "充值时间:" + recharge.rc_充值日期.ToString() + "|经手人:" + OperatorManager.GetCurrentOperator().ot_用户名 + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票脚注一)) + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票脚注二));
            PrinterService.Instance().Print(str);
        }
        #endregion

        #region 会员销售打印（输入会员资料销售）
        /// <summary>
        /// Prints a sale entered with member details, listing each product with the number of sets
        /// used. The usage total sums dt_使用次数 over all details. Sum skips nulls and yields 0 for an
        /// empty list, so the .Value on that total does not throw.
        /// </summary>
        internal void PrintSellReceipt(vip_UserTable vipUser, sellTable sell)
        {
            PrinterService.Instance().SetPrinter(SettingsStore.Instance().GetValue(em_set_系统设置.小票打印机));
            var str = PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票标题一)) + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票标题二)) + PrinterService.Instance().GetLabelText();
            str = str + "会员号:" + vipUser.vip_会员编号 + " 姓名:" + vipUser.vip_姓名 + "消费:" + vipUser.vip_countProductTable.Sum(p => p.p_可用次数) + lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637006) + sell.sellDetails.Sum(p => p.dt_使用次数).Value.ToString() + "\r\n" + PrinterService.Instance().GetLabelText();
            // With no details the loop body never runs, so Last() is never called and only the
            // label text follows the member line.
            foreach (var s in sell.sellDetails)
            {
                // The last detail is fetched on every pass; only that item itself gets the "*" form
                // and ends the loop, so a repeated product number earlier in the list is printed too.
                var last = sell.sellDetails.Last();
                if (last == s)
                {
                    // Entries are concatenated with no separator of their own. With details A used
                    // 2 and B used 1, the text becomes FormatText("A/2套") followed directly by
                    // FormatText("B*1套").
                    str += PrinterService.Instance().FormatText(s.dt_商品名称 + "*" + s.dt_使用次数.Value.ToString() + "套" );
                    break;
                }
                else
                {
                    str += PrinterService.Instance().FormatText(s.dt_商品名称 + "/" + s.dt_使用次数.Value.ToString() + "套");
                }
            }
            str = str +  PrinterService.Instance().GetLabelText();

            // The footer uses the sale's consumption time instead of a recharge date; the operator
            // name and footers are the same as on the other receipts.
            str = str + "消费时间:" + sell.sl_消费时间.ToString() + "|经手人:" + OperatorManager.GetCurrentOperator().ot_用户名 + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票脚注一)) + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票脚注二));
            PrinterService.Instance().Print(str);

        } 
        #endregion

        #region 快速销售打印（扫描卡销售）
        /// <summary>
        /// Prints a sale made by scanning a card. The member block holds the stored-value balance,
        /// accumulated spending and points, followed by one priced line per product.
        /// </summary>
        internal void PrintSellDetailReceipt(vip_UserTable vipUser, sellTable sell)
        {
            PrinterService.Instance().SetPrinter(SettingsStore.Instance().GetValue(em_set_系统设置.小票打印机));
            var str = PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票标题一)) + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票标题二)) + PrinterService.Instance().GetLabelText();
            str = str + "卡号:" + vipUser.vip_会员编号 + "|姓名:" + vipUser.vip_姓名 + "|储值卡余额:" + vipUser.vip_可用金额.ToString("0.0") + "\r\n累计消费:" + vipUser.vip_消费累计.ToString("0.0") +"|积分:"+vipUser.vip_积分 + lanvalin.ui.setting.StringDecoder.Decode(1250637001) + PrinterService.Instance().GetLabelText();
            str = str + "本次消费:" + sell.sl_消费金额.ToString("0.0") + "|本次积分:" + sell.sl_本次积分.ToString() + lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637041);
            // Each payment kind is printed only when its amount is above zero, so a sale paid 50
            // in cash and 0 elsewhere shows only the cash entry. All four fields must still have
            // values, because .Value is read for the test itself.
            if (sell.sl_现金支付.Value>0)
            {
                 str = str + "付款方式:现金支付:" + sell.sl_现金支付.Value.ToString("0.0") + lanvalin.ui.setting.StringDecoder.Decode(1250637002);
            }
            if (sell.sl_储值卡支付.Value > 0)
            {
                str = str + "付款方式:储值卡支付:" + sell.sl_储值卡支付.Value.ToString("0.0") + lanvalin.ui.login.StringDecoder.DecodeString(1250636999);
            }
            if (sell.sl_信用卡支付.Value > 0)
            {
                str = str + "信用卡支付:" + sell.sl_信用卡支付.Value.ToString("0.0") + "\r\n";
            }
            if (sell.sl_代金券支付.Value > 0)
            {
                str = str + "|代金券支付:" + sell.sl_代金券支付.Value.ToString("0.0") + "\r\n";
            }
            str = str + PrinterService.Instance().GetVersionText();

            // Same rule as the member sale: only the last item itself ends the list. Other lines
            // use a different multiplication sign and a trailing line break.
            foreach (var s in sell.sellDetails)
            {
                var last = sell.sellDetails.Last();
                if (last == s)
                {
                    // Each line is name, unit price, quantity and subtotal. For example, price 15,
                    // quantity 2 and subtotal 30 give name*15*2=30.0; the unit price uses plain
                    // ToString, so it has no fixed decimals.
                    str += PrinterService.Instance().FormatText(s.dt_商品名称 + "*" + s.dt_单价.Value.ToString() + "*" + s.dt_数量.ToString() + "=" + s.dt_小计.Value.ToString("0.0") );
                    break;
                }
                else
                {
                    str += PrinterService.Instance().FormatText(s.dt_商品名称 + "﹡" + s.dt_单价.Value.ToString() + "﹡" + s.dt_数量.ToString() + "=" + s.dt_小计.Value.ToString("0.0") ) + "\r\n";
                }
            }
            str = str + PrinterService.Instance().GetLabelText();
            str = str + "消费时间:" + sell.sl_消费时间.ToString() + "|经手人:" + OperatorManager.GetCurrentOperator().ot_用户名 + lanvalin.ui.vip_recharge.StringDecoder.Decode(1250637002) + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票脚注一)) + "\r\n" + PrinterService.Instance().FormatText(SettingsStore.Instance().GetValue(em_set_系统设置.小票脚注二));
            PrinterService.Instance().Print(str);
        }
        #endregion
    }
}

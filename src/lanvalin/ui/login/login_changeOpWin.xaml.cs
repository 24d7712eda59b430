/*
 * Totals one operator's sales and recharges over a time range and binds the result to ContentGrid,
 * with buttons to print it, recompute it or hand over the shift. On load and on the settle button
 * the same order runs: CreateGroup loads the two lists, st_time gets the range text, then
 * CreateSum binds what total_calc returns. The print button reads whatever summary is bound. The
 * shift button opens a handover login that closes this window once it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using Lookup;
using lanvalin.reports;

namespace lanvalin.ui.login
{
    /// <summary>
    /// 统计页面
    /// </summary>
    public partial class login_changeOpWin : Window
    {
        /// <summary>
        /// Filled by CreateGroup before total_calc runs; total_calc sums it without a null check,
        /// so CreateGroup must always run first.
        /// </summary>
        List<sellTable> lt_sell = null;
		
		List<rechargeTable> lt_recharge = null;
        string st_time = lanvalin.reports.StringDecoder.DecryptString(1250637039);

        loginWin lw = null;
        /// <summary>
        /// Holds the latest total_calc result; the print handler reads the bound DataContext
        /// instead of this field.
        /// </summary>
        sum_统计 total = null;

		public login_changeOpWin()
		{
			InitializeComponent();
            this.Loaded += login_changeOpWin_Loaded;
            SettleButton.Click += bt_结算_Click;
            StartShiftButton.Click += bt_开始交班_Click;
            ExitButton.Click += bt_exit_Click;
            PrintButton.Click += bt_打印_Click;
		}

        void bt_打印_Click(object sender, RoutedEventArgs e)
        {
            sum_统计 total = this.ContentGrid.DataContext as sum_统计;
            if (total == null)
            {
                // Nothing is bound until a sum has run, for example when Loaded found no current
                // operator.
                return;
            }
            AppState.GetInstance().summaryReportWindow = new rp_综合统计Win();
            AppState.GetInstance().summaryReportWindow.LoadReport(total, StringResolver.GetString(1250636951)); 
            AppState.SetOwnerWindow(AppState.GetInstance().summaryReportWindow, Application.Current.MainWindow);
            AppState.GetInstance().summaryReportWindow.ShowDialog();
        }
		
		void bt_exit_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		} 
		
		void bt_开始交班_Click(object sender, RoutedEventArgs e)
		{
			//打开交班登录窗口
			lw = new loginWin();
			lw.Closed += lw_Closed;
			lw.LoginMode = em_登陆方式.交班登陆;
			lw.ShowDialog();
		}
		
		void lw_Closed(object sender, EventArgs e)
		{
			loginWin lw = sender as loginWin;
			lw.Closed -= lw_Closed;
			// A failed or cancelled handover login leaves this window open; on success the UI
			// thread pauses one second before closing.
			if(!lw.LoginSucceeded)
			{
				return;
			}
			System.Threading.Thread.Sleep(1000);
			this.Close();
		}
		
		void bt_结算_Click(object sender, RoutedEventArgs e)
		{
            // Both pickers are nullable and must hold a value; the current operator is read below
            // without a null check, so one must be logged in.
            if(this.StartPicker.Value == null || this.EndPicker.Value == null)
            {
                return;
            }
            // Regroup first, then rebuild the range text, then sum; total_calc reads both the
            // lists and st_time.
            this.CreateGroup( this.StartPicker.Value.Value,this.EndPicker.Value.Value, OperatorManager.GetCurrentOperator().ot_用户名);
            this.st_time = this.StartPicker.Value.ToString()+lanvalin.ui.vip_recharge.StringDecoder.Decode(1250637018) + this.EndPicker.Value.ToString();
            this.CreateSum();
		}
		
		/// <summary>
		/// 取该操作员在时间段内的消费和充值, 供 total_calc 统计
		/// </summary>
		void CreateGroup(DateTime from, DateTime to, string operatorName)
		{
			// Both time bounds are inclusive, and ToList runs each query at once so total_calc
			// sums in memory; an empty result sums to zero.
			this.lt_sell = DatabaseHelper.GetContext().sellTableSet.Where(s => s.sl_消费时间 >= from && s.sl_消费时间 <= to && s.operatorTable.ot_用户名 == operatorName).ToList();
			this.lt_recharge = DatabaseHelper.GetContext().rechargeTableSet.Where(r => r.rc_充值日期 >= from && r.rc_充值日期 <= to && r.operatorTable.ot_用户名 == operatorName).ToList();
		}
		
		void CreateSum()
		{
			this.ContentGrid.DataContext = total_calc();
		}
		
		sum_统计 total_calc()
		{
			total = new sum_统计();
			total.op_操作员 = OperatorManager.GetCurrentOperator().ot_用户名;
			total.st_时间截 = st_time;
			
			//进行消费统计
			total.sell_储值卡消费 = this.lt_sell.Sum(s => s.sl_储值卡支付);
			total.sell_代金券消费 = this.lt_sell.Sum(s => s.sl_代金券支付);
			total.sell_现金消费 = this.lt_sell.Sum(s => s.sl_现金支付);
			total.sell_信用卡消费 = this.lt_sell.Sum(s => s.sl_信用卡支付);
			total.sell_计次卡消费 = this.lt_sell.Sum(s => s.sl_计次消费小计);
			// The 计次卡 subtotal is summed but left out of this total, e.g. card 100, voucher 20,
			// cash 50, credit 30 and 计次 10 give 200.
			total.sell_消费合计 = total.sell_储值卡消费 + total.sell_代金券消费 + total.sell_现金消费 +
								total.sell_信用卡消费;
	    
	    	//统计充值的代码部分
	    	total.rc_现金交费 = this.lt_recharge.Sum(r => r.rc_现金支付);
	    	total.rc_信用卡交费 = this.lt_recharge.Sum(r => r.rc_信用卡支付);
	    	// Gift amounts are summed for display only and enter none of the totals below.
	    	total.rc_赠送金额 = this.lt_recharge.Sum(r => r.rc_赠送金额);
	    	total.rc_交费合计 = total.rc_现金交费 + total.rc_信用卡交费;
	    	
	    	//统计营业情况
	    	total.total_现金收入 = total.rc_现金交费 + total.sell_现金消费;
	    	total.total_信用卡收入 = total.rc_信用卡交费;
	    	// Stored-value card spending is left out of revenue: with the sales above plus
	    	// recharges of 300 cash and 200 credit, 交费合计 is 500, 现金收入 350, 信用卡收入 200 and 营业金额
	    	// 500+50+30+20 = 600.
	    	total.total_营业金额 = total.rc_交费合计 + total.sell_现金消费 + total.sell_信用卡消费 + total.sell_代金券消费;
	    	return total;
		}
		
		void login_changeOpWin_Loaded(object sender, RoutedEventArgs e)
		{
            if (OperatorManager.GetCurrentOperator() == null)
            {
                return;
            }
            // The default range runs from the operator's last login to now.
            this.StartPicker.Value = OperatorManager.GetInstance().GetLastLogin();
            this.EndPicker.Value = DateTime.Now;
            this.CreateGroup(this.StartPicker.Value.Value, this.EndPicker.Value.Value, OperatorManager.GetCurrentOperator().ot_用户名);
            this.st_time = this.StartPicker.Value.ToString() + StringResolver.GetString(1250637017) + this.EndPicker.Value.ToString();
            this.CreateSum();
		}
	}
}

/*
 * Lets an operator deduct points from one member. The caller passes the member with
 * SetCurrentUser, the operator types a deduction that is previewed against the member's balance,
 * and saving sends the member number, the deducted amount and the note to RedeemPoints. On success
 * the window sets IsSaved and closes, so the caller can read IsSaved once the window has closed;
 * F4 closes and F5 saves.
 */
namespace lanvalin.ui.vip_Sell
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// vip_pointPlayWin.xaml 的交互逻辑
    /// </summary>
    public partial class vip_pointPlayWin : System.Windows.Window
    {
        vip_UserTable vip;//发送后返回的会员表数据
        pointsTable pointPlay;
        /// <summary>
        /// Must be called before the operator types or saves, since the deduction preview and
        /// SavePoints both read vip.
        /// </summary>
        internal void SetCurrentUser(vip_UserTable user)
        {
            vip = user;
            userGrid.DataContext = vip;
        }

        internal bool IsSaved = false;

        public vip_pointPlayWin()
        {
            InitializeComponent();

            pointPlay = new pointsTable();
            pointPlay.pt_兑换时间 = DateTime.Now;
            pointPlay.pt_兑换类型 = (em_兑换类型.兑换积分).ToString();
            pointsGrid.DataContext = pointPlay;

            pointsDeductBox.TextChanged += tb_pointPlay_扣减积分_TextChanged;
            saveButton.Click += bt_pointPlay_save_Click;
            exitButton.Click += bt_pointPlay_exit_Click;
            pointsDeductBox.GotFocus += tb_pointPlay_扣减积分_GotFocus;
            this.KeyDown += vip_pointPlayWin_KeyDown;
            Loaded += vip_pointPlayWin_Loaded;
        }

        void vip_pointPlayWin_Loaded(object sender, RoutedEventArgs e)
        {
            pointsDeductBox.Focus();
        }

        void vip_pointPlayWin_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.F4)
            {
                this.Close();
                return;
            }
            if (e.Key == Key.F5)
            {
                SavePoints();
                return;
            }
        }


        void tb_pointPlay_扣减积分_GotFocus(object sender, RoutedEventArgs e)//获得焦点时全选
        {
            pointsDeductBox.SelectAll();
        }

        void bt_pointPlay_exit_Click(object sender, RoutedEventArgs e)//退出按钮
        {
            this.Close();
        }

        void bt_pointPlay_save_Click(object sender, RoutedEventArgs e)//保存按钮
        {
            SavePoints();
        }
        private void SavePoints()
        {
            if (!Common.AppState.GetInstance().AreTextBoxesValid(pointsGrid))//判断数据是否输入完整
            {
                return;
            }
            //调用积分兑换方法
            bool isOk = Common.MemberRepository.Instance().RedeemPoints(vip.vip_会员编号,pointPlay.pt_积分减少.Value,pointPlay.pt_备注);
            if (isOk)
            {
                IsSaved = true;
                this.Close();
                return;
            }
        }

        void tb_pointPlay_扣减积分_TextChanged(object sender, TextChangedEventArgs e)//输入积分时同时进行计算
        {
            if (!Common.AppState.GetInstance().IsInt(pointsDeductBox.Text))
            {
                return;
            }
            // Preview only: with a balance of 500 and an input of 120 the label shows 380, while
            // non-integer input leaves the previous figure in place.
            remainingPointsText.Text = (vip.vip_积分 - int.Parse(pointsDeductBox.Text)).ToString();
        }

		/// <summary>
		/// 获取pointPlay兑换表
		/// </summary>
		internal pointsTable GetPoints()
		{
			return pointPlay;
		}

		/// <summary>
		/// 设置pointPlay兑换表
		/// </summary>
		internal void SetPoints(pointsTable points)
		{
			// SavePoints reads whichever record was set last.
			this.pointPlay = points;
		}

    }
}

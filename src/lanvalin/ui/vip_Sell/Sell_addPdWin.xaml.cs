/*
 * Dialog for entering one product record, either as a new item or as an edit of an existing one.
 * The caller assigns CurrentItem, which becomes the form's DataContext, and calls SetAddMode
 * before showing the window. Save, from the button or F5, first checks the text boxes in FormGrid.
 * In add mode it calls AddPdsIfAbsent and then either loads a blank item for another entry or
 * closes. In edit mode it calls UpdatePds, keyed by the code stored through SetPdCode. Saved
 * becomes true only when the window closes right after a successful save, so the owner can tell
 * that apart from Cancel or Escape.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataGridThemes;

namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// Interaction logic for Sell_addPdWin.xaml
    /// </summary>
    public partial class Sell_addPdWin : Window
    {
        /// <summary>
        /// Chooses the save path; a value other than add or edit makes save do nothing once
        /// validation passes.
        /// </summary>
        private em_AddMode mode;

        /// <summary>
        /// Key handed to UpdatePds in edit mode; add mode never reads it.
        /// </summary>
        string pdCode;
        internal string GetPdCode()
        {
            return pdCode;
        }
        internal void SetPdCode(string code)
        {
            pdCode = code;
        }
        internal em_AddMode GetAddMode()
        {
            return mode;
        }
        internal void SetAddMode(em_AddMode value)
        {
            mode = value;
            // The continue option only applies when adding, because an edit always closes after a
            // successful save.
            if (GetAddMode() == em_AddMode.add)
                ContinueCheckBox.IsEnabled = true;
            else
                ContinueCheckBox.IsEnabled = false;
        }

        private pd_pdsTable currentItem;
        public pd_pdsTable CurrentItem
        {
            get
            {
                return currentItem;
            }
            set
            {
                currentItem = value;
                // Replacing the DataContext rebinds the form to the new object; this is how
                // save-and-continue clears the fields.
                this.DataContext = currentItem;

            }
        }

        /// <summary>
        /// Read by the owner after Closed to decide whether the product list needs reloading.
        /// </summary>
        internal bool Saved = false;

        public Sell_addPdWin()
        {
            InitializeComponent();

            CancelButton.Click += new RoutedEventHandler(bt_取消_Click);
            SaveButton.Click += new RoutedEventHandler(bt_保存_Click);
            this.Loaded += new RoutedEventHandler(Sell_addPdWin_Loaded);
            // All three boxes share the select-all handler, which casts sender to TextBox, so it
            // must only be attached to text boxes.
            PriceTextBox.GotFocus += new RoutedEventHandler(tb_单价_GotFocus);
            NameTextBox.GotFocus += new RoutedEventHandler(tb_单价_GotFocus);
            CodeTextBox.GotFocus += new RoutedEventHandler(tb_单价_GotFocus);
            this.KeyDown += new KeyEventHandler(Sell_addPdWin_KeyDown);


        }

        private void Sell_addPdWin_KeyDown(object sender, KeyEventArgs e)
        {


            if (e.Key == Key.F5)
            {

                // The save handler never reads its arguments, so passing nulls is harmless.
                bt_保存_Click(null, null);
                return;

            }
            if (e.Key == Key.Escape)
            {

                Close();
                return;
            }
        }


        private void tb_单价_GotFocus(object sender, RoutedEventArgs e)
        {

            var st = sender as TextBox;
            st.SelectAll();


        }

        private void Sell_addPdWin_Loaded(object sender, RoutedEventArgs e)
        {


            NameTextBox.Focus();
        }

        private void bt_保存_Click(object sender, RoutedEventArgs e)
        {


            // On invalid input the window stays open with the entered values intact.
            if (!Common.AppState.GetInstance().AreTextBoxesValid(FormGrid))
            {

                return;
            }

            if (GetAddMode() == em_AddMode.add)
            {

                // A false result leaves the window open and unchanged, so the user can correct the
                // entry.
                if (Common.MemberRepository.Instance().AddPdsIfAbsent(CurrentItem))
                {

                    if (ContinueCheckBox.IsChecked.Value)
                    {
                        // Saved is not set on this path, so leaving later with Escape or Cancel
                        // reports false even after items were added.
                        CurrentItem = new pd_pdsTable();
                        CurrentItem.pd_编号 = (Common.AppState.GetInstance().NextPdsId()).ToString(lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636954));

                        CodeTextBox.Focus();
                    }
                    else
                    {
                        Saved = true;
                        Close();
                    }

                }
            }


            else if (GetAddMode() == em_AddMode.edit)
            {

                if (Common.MemberRepository.Instance().UpdatePds(GetPdCode(), CurrentItem))
                {

                    Saved = true;
                    Close();

                }
            }


        }

        private void bt_取消_Click(object sender, RoutedEventArgs e)
        {

            Close();
        }
    }




}

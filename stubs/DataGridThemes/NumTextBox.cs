// Stand-in for the outside assembly DataGridThemes, which no registry here serves: only NumTextBox, a TextBox that takes numbers.
using System.Windows.Controls;
using System.Windows.Input;

namespace DataGridThemes
{
    public class NumTextBox : TextBox
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c) && c != '.' && c != '-')
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnPreviewTextInput(e);
        }
    }
}

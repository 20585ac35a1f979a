/*
 * Accepts only the ASCII digits 0 to 9, from both typed keys and pasted text. Each character first
 * passes through ToHalfWidthDigit, which turns full-width digits into half-width ones. Anything
 * that is still not a digit is dropped. Keys are filtered in OnKeyPress, and pastes are caught in
 * WndProc before the default handler sees them.
 */
using System.Text;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 数字だけを入力できるテキストボックス（マイナンバーなど）。
    /// 全角の数字は半角にして受け付け、数字以外の入力・貼り付けは捨てる。
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private const int WM_PASTE = 0x0302;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through unchanged, so the editing keys
            // still work.
            if (!char.IsControl(e.KeyChar))
            {
                char c = ToHalfWidthDigit(e.KeyChar);
                if (c < '0' || c > '9')
                {
                    // Setting Handled drops the key, so a letter or '-' never reaches the text.
                    e.Handled = true;
                    return;
                }
                // A typed full-width '３' is replaced here by '3', so the base class inserts the
                // half-width digit.
                e.KeyChar = c;
            }
            base.OnKeyPress(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                if (Clipboard.ContainsText())
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (char ch in Clipboard.GetText())
                    {
                        char c = ToHalfWidthDigit(ch);
                        if (c >= '0' && c <= '9')
                        {
                            sb.Append(c);
                        }
                    }
                    // The kept digits replace the current selection, so pasting '１２-34' inserts
                    // '1234'.
                    this.SelectedText = sb.ToString();
                }
                // Returning without calling the base keeps the raw clipboard text out, and when
                // the clipboard holds no text nothing is pasted.
                return;
            }
            base.WndProc(ref m);
        }

        private static char ToHalfWidthDigit(char c_)
        {
            // The full-width digits are contiguous, so the offset from '０' gives the ASCII digit;
            // every other character comes back as it is.
            return (c_ >= '０' && c_ <= '９') ? (char)('0' + (c_ - '０')) : c_;
        }
    }
}

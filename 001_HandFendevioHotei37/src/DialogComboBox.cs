/*
 * A combo box for dialogs that treats Tab and Shift+Tab as input keys handled by the control
 * itself, and swallows the Enter and Escape characters before the base key-press handling runs.
 */
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    public class DialogComboBox : System.Windows.Forms.ComboBox
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ダイアログ用コンボボックスを初期化する型
        /// </summary>
        public DialogComboBox()
        {
            InitializeComponent();
        }

        protected override bool IsInputKey(Keys keys_)
        {
            try
            {
                // Keys.LButton | Keys.Back has the same value as Keys.Tab, so the second test
                // matches Shift+Tab. Returning true for Tab or Shift+Tab marks the key as input
                // for this control rather than for dialog focus movement.
                if (keys_ == Keys.Tab || keys_ == (Keys.LButton | Keys.Back | Keys.Shift))
                {
                    return true;
                }
                else
                {
                    return base.IsInputKey(keys_);
                }
            }
            catch
            {
                return base.IsInputKey(keys_);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Marking Enter and Escape as handled before calling the base stops the combo box from
            // acting on these characters.
            if (e.KeyChar == '\r' || e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}

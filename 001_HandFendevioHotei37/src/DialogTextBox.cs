/*
 * A dialog text box that selects all text on entry and switches the IME off or on according to
 * IsNum. It ignores the Enter and Escape characters, and an Enter keypress while text is selected
 * only collapses the selection. On leaving, it trims trailing whitespace, converts spaces and
 * limits the text to InputSize through Row.LimitInputCheckStr. ExecuteOnLeave runs that same
 * cleanup without a focus change.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    ///ダイアログテキストボックスクラスです。
    ///</summary>
    public class DialogTextBox : System.Windows.Forms.TextBox
    {
        #region 属性
        short _inputSize;
        bool _isNum;

        /// <summary>
        /// 文字サイズを設定/参照します。
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public short InputSize
        {
            get { return _inputSize; }
            set { _inputSize = value; }
        }

        /// <summary>
        /// 再入力が可能かを参照します。
        /// </summary>
        public bool IsEnterMove
        {
            // True only when no text is selected, the same condition under which OnKeyDown passes
            // Enter on to the base.
            get
            {
                if (this.SelectionLength == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 数値かどうかを設定/参照します。
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsNum
        {
            get { return _isNum; }
            set { _isNum = value; }
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DialogTextBox
            // 
            this.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Tag = " ";
            this.WordWrap = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// テキストボックス内でキー押下時の処理
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                // Because OnEnter selects everything, the first Enter press only moves the caret
                // to the end and is not passed to the base, so KeyDown subscribers do not see it.
                // A second press with no selection goes through. Any exception here is swallowed.
                if (e.KeyCode == Keys.Return)
                {
                    //選択文字数が0で無ければ、リターンキー押下不可。
                    if (this.SelectionLength != 0)
                    {
                        this.SelectionStart = this.Text.Length;
                        this.SelectionLength = 0;
                    }
                    else
                    {
                        base.OnKeyDown(e);
                    }
                }
                else
                {
                    base.OnKeyDown(e);
                }
            }
            catch
            {
            }
        }


        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' || e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// テキストボックス選択時の処理
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.SelectAll();
            if (_isNum == true)
            {
                this.ImeMode = ImeMode.Off;
            }
            else 
            {
                this.ImeMode = ImeMode.On;
            }
        }

        /// <summary>
        /// フォーカスが他のテキストへ移動した時に発生する
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            try
            {
                base.OnLeave(e);
                Row row = new Row();
                Cell cell = new Cell();
                cell.MaxInt = _inputSize;
                // An empty char array makes TrimEnd remove trailing whitespace. The text is then
                // converted and length-limited in that order, with cell.MaxInt carrying InputSize
                // into the limit check.
                this.Text = this.Text.TrimEnd(new char[0]);
                this.Text = Utility.SpaceConvert(this.Text);
                this.Text = row.LimitInputCheckStr(cell, this.Text);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Applies the leave cleanup on demand. Because base.OnLeave runs, the Leave event is also
        /// raised.
        /// </summary>
        public void ExecuteOnLeave()
        {
            OnLeave(new EventArgs());
        }
    }
}

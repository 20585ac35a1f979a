/*
 * Event arguments passed from the input sections to the screen, each carrying a field number (FNo)
 * and a Handled flag the screen sets to stop the default step. IInputCompo is the pair of calls
 * every la* input control offers: write the pending input back to the data, and show the data
 * again.
 */
using System;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 入力値をデータへ書き込む前に画面へ渡す。Handled = true で書き込みを取り消す。
    /// </summary>
    public class CalcEventArgs : EventArgs
    {
        public CalcEventArgs(string fno_, string value_)
        {
            // Handled starts false, so the write goes ahead unless a handler sets it.
            this.FNo = fno_;
            this.Value = value_;
        }

        /// <summary>フィールド番号</summary>
        public string FNo { get; set; }
        /// <summary>書き込もうとしている値</summary>
        public string Value { get; set; }
        /// <summary>trueで書き込みを取り消す</summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// セル移動キーが押された時に画面へ渡す。Handled = true で既定の移動を取り消す。
    /// </summary>
    public class MoveEventArgs : EventArgs
    {
        public MoveEventArgs(string fno_, KeyEventArgs keyEventArgs_)
        {
            this.FNo = fno_;
            this.KeyEventArgs = keyEventArgs_;
        }

        public string FNo { get; set; }
        /// <summary>
        /// The original key event is passed through, so a handler can look at the key code and
        /// modifiers.
        /// </summary>
        public KeyEventArgs KeyEventArgs { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// 入力エリアの大きさが変わった時に画面へ渡す。
    /// </summary>
    public class SizeChangeEventArgs : EventArgs
    {
        public SizeChangeEventArgs(string fno_, int width_)
        {
            this.FNo = fno_;
            this.Width = width_;
        }

        public string FNo { get; set; }
        /// <summary>
        /// FormMDIBase.AfterCellEntered puts this value onto the editor only when Handled stays
        /// false and the value differs from the editor's current width.
        /// </summary>
        public int Width { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// セルの入力コントロール（la*）が実装する。
    /// </summary>
    public interface IInputCompo
    {
        /// <summary>入力中の値をデータへ書き戻し、セルを離れる。</summary>
        void LeaveCell();
        /// <summary>データの値を表示し直す。</summary>
        void RefreshCell();
    }
}

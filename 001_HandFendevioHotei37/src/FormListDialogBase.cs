/*
 * Adds helpers for list-style dialogs on top of the common dialog frame. One helper creates a list
 * grid configured for single-row viewing, one places a fixed-size button in the content area, and
 * one sizes and titles the form. SetDialogForm must come before content controls are added,
 * because it resizes the content area that their anchors are measured against.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 一覧・一括削除・受付・提出区分設定・並べ替え・所属の順番・特別徴収票提出一覧のダイアログの共通部分：
    /// 一覧の表、内容の下のボタン、フォームの設定。
    /// </summary>
    public class FormListDialogBase : FormDialogBaseHotei
    {
        /// <summary>一覧の表（行の追加・削除・高さ変更なし、白地、一行ずつ選ぶ、行見出しなし）</summary>
        protected static DataGridView NewListGrid(string name_, Point location_, Size size_, int tabIndex_)
        {
            // The grid is returned without a parent, so the caller has to add it to a container.
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            // Anchoring on all four sides makes the grid grow and shrink with the content area
            // when the dialog is sizable.
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.BackgroundColor = Color.White;
            grid.Location = location_;
            grid.MultiSelect = false;
            grid.Name = name_;
            grid.RowHeadersVisible = false;
            grid.Size = size_;
            grid.TabIndex = tabIndex_;
            return grid;
        }

        /// <summary>内容（ultraGroupBox1）に置くボタン（105×26）</summary>
        protected Button AddContentButton(string name_, string text_, Point location_, AnchorStyles anchor_, int tabIndex_, EventHandler click_)
        {
            Button button = new Button();
            button.Anchor = anchor_;
            button.Location = location_;
            button.Name = name_;
            button.Size = new Size(105, 26);
            button.TabIndex = tabIndex_;
            button.Text = text_;
            button.Click += click_;
            // Unlike the grid, the button is added straight to the content area, and it is also
            // returned so the caller can keep a reference.
            this.ultraGroupBox1.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// フォームの設定。minimumSize_ が空なら大きさを変えられない枠、あれば変えられる枠。
        /// name_ が null なら Name はそのまま。内容のコントロールを置く前に呼ぶ
        /// （内容の区画を出来上がりの大きさにしておき、アンカーがその大きさを基にするように）。
        /// </summary>
        protected void SetDialogForm(string name_, string title_, Size clientSize_, Size minimumSize_)
        {
            this.ClientSize = clientSize_;
            // The content area receives whatever height is left after the title and button bar.
            // For example, a 500×400 client size with the 38 px title and 50 px bar gives a
            // content size of 500×312.
            this.ultraGroupBox1.Size = new Size(clientSize_.Width, clientSize_.Height - this.titleLabel.Height - this.ultraGroupBox7.Height);
            this.ultraGroupBox7.Width = clientSize_.Width;
            // Size.IsEmpty is true only when both width and height are 0, so passing Size.Empty
            // gives a fixed dialog.
            if (minimumSize_.IsEmpty)
            {
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
            }
            else
            {
                this.MinimumSize = minimumSize_;
                this.FormBorderStyle = FormBorderStyle.Sizable;
            }
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            if (name_ != null)
            {
                // A non-null name also changes which help page the Help button opens, because Help
                // passes this.Name.
                this.Name = name_;
            }
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title_;
            // The same text is used for both the window caption and the large title label.
            this.titleLabel.Text = title_;
        }
    }
}

/*
 * Dialog that picks which of four monthly ledger amounts are copied from the previous processing
 * month. It also holds the static helper AddCheckBoxes, which FormCopyLastMonth1 uses too. The
 * helper creates the check boxes all checked, lays them out in two columns and adds them to the
 * given parent. It returns them in the same order as the name array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 前月複写（月別の源泉徴収簿 Table_TMESAI）。前の処理月から写す項目を選ぶ。
    /// </summary>
    public class FormCopyLastMonth2 : FormDialogBaseHotei
    {
        public CheckBox checkBox2, checkBox3, checkBox4, checkBox5;

        public FormCopyLastMonth2(DataManager D_)
        {
            this.SuspendLayout();
            this.MessageMan = D_.MessageManKobetu;
            // Four names give rows = 2: 総支給金額 and 社会保険料 go in the left column, the other two in
            // the right.
            CheckBox[] boxes = AddCheckBoxes(this.ultraGroupBox1, new string[] { "checkBox2", "checkBox3", "checkBox4", "checkBox5" },
                new string[] { "総支給金額", "社会保険料", "扶養親族等の数", "算出税額" });
            this.checkBox2 = boxes[0]; this.checkBox3 = boxes[1]; this.checkBox4 = boxes[2]; this.checkBox5 = boxes[3];
            this.titleLabel.Text = "前の処理月の金額をコピーします";
            this.ClientSize = new Size(359, 220);
            this.Name = "FormCopyLastMonth2";
            this.Text = "前月複写";
            this.ResumeLayout(false);
        }

        /// <summary>チェックボックスを 2 列に並べる（初めはすべてチェック）</summary>
        internal static CheckBox[] AddCheckBoxes(Control parent_, string[] names_, string[] texts_)
        {
            // texts_ must be at least as long as names_, otherwise texts_[i] throws.
            CheckBox[] boxes = new CheckBox[names_.Length];
            // Rounds up so the first column takes the odd item: 4 gives 2, 11 gives 6 and 1 gives
            // 1. With 0 names the loop never runs, so i / rows is never reached.
            int rows = (names_.Length + 1) / 2;
            for (int i = 0; i < names_.Length; i++)
            {
                CheckBox c = new CheckBox();
                c.Name = names_[i];
                c.Text = texts_[i];
                // Every box starts checked, so by default every item is copied.
                c.Checked = true;
                c.Location = new Point(16 + (i / rows) * 160, 12 + (i % rows) * 26);
                c.Size = new Size(156, 24);
                parent_.Controls.Add(c);
                boxes[i] = c;
            }
            return boxes;
        }
    }
}

/*
 * Builds the dialog that chooses which processing months are copied to the withholding ledger.
 * Eighteen check boxes are created in one loop inside the inherited group box and then stored in
 * the public fields checkBox2 to checkBox19, so the caller can read the choices after the dialog
 * closes. A separate box asks to skip months with no input. No code here reads the boxes; the
 * dialog only collects the choices.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 源泉徴収簿へのコピー（給与・賞与の明細 Table_KMESAI）。コピーする処理月を選ぶ。
    /// checkBox2～checkBox19 が処理月（1月～12月、12月2回目、賞与1～5回目）の順。
    /// </summary>
    public class FormCopyGensen : FormDialogBaseHotei
    {
        public CheckBox checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10,
            checkBox11, checkBox12, checkBox13, checkBox14, checkBox15, checkBox16, checkBox17, checkBox18, checkBox19;
        /// <summary>何も入力されていない処理月はコピーしない</summary>
        public CheckBox checkBoxNoInputNoCopy;

        public FormCopyGensen()
        {
            this.SuspendLayout();
            // Slot i becomes field checkBox(i + 2), so boxes[0] is checkBox2 and boxes[17] is
            // checkBox19.
            CheckBox[] boxes = new CheckBox[18];
            for (int i = 0; i < boxes.Length; i++)
            {
                CheckBox c = new CheckBox();
                c.Name = "checkBox" + (i + 2);
                // Worked labels: i = 0 gives "1月", i = 11 gives "12月", i = 12 gives "12月(2回目)", i
                // = 13 gives "賞与1回目" and i = 17 gives "賞与5回目".
                c.Text = i < 11 ? (i + 1) + "月" : i == 11 ? "12月" : i == 12 ? "12月(2回目)" : "賞与" + (i - 12) + "回目";
                // Three columns of six rows: i = 7 gives column 1 and row 1, so it sits at (128,
                // 38). The last row is at y = 142, which keeps the box placed at y = 172 clear of
                // the grid.
                c.Location = new Point(16 + (i / 6) * 112, 12 + (i % 6) * 26);
                c.Size = new Size(108, 24);
                this.ultraGroupBox1.Controls.Add(c);
                boxes[i] = c;
            }
            this.checkBox2 = boxes[0]; this.checkBox3 = boxes[1]; this.checkBox4 = boxes[2]; this.checkBox5 = boxes[3];
            this.checkBox6 = boxes[4]; this.checkBox7 = boxes[5]; this.checkBox8 = boxes[6]; this.checkBox9 = boxes[7];
            this.checkBox10 = boxes[8]; this.checkBox11 = boxes[9]; this.checkBox12 = boxes[10]; this.checkBox13 = boxes[11];
            this.checkBox14 = boxes[12]; this.checkBox15 = boxes[13]; this.checkBox16 = boxes[14]; this.checkBox17 = boxes[15];
            this.checkBox18 = boxes[16]; this.checkBox19 = boxes[17];
            this.checkBoxNoInputNoCopy = new CheckBox();
            this.checkBoxNoInputNoCopy.Name = "checkBoxNoInputNoCopy";
            this.checkBoxNoInputNoCopy.Text = "何も入力されていない処理月はコピーしない(&N)";
            this.checkBoxNoInputNoCopy.Location = new Point(16, 172);
            this.checkBoxNoInputNoCopy.Size = new Size(330, 24);
            this.ultraGroupBox1.Controls.Add(this.checkBoxNoInputNoCopy);
            this.titleLabel.Text = "明細を源泉徴収簿にコピーします";
            this.ClientSize = new Size(359, 300);
            this.Name = "FormCopyGensen";
            this.Text = "源泉徴収簿へのコピー";
            this.ResumeLayout(false);
        }
    }
}

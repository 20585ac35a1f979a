/*
 * Dialog that picks which amounts are copied from the previous processing month into the
 * salary/bonus detail. It passes parallel name and label arrays to
 * FormCopyLastMonth2.AddCheckBoxes, which places the eleven boxes with every box already checked.
 * The returned boxes are then stored in public fields for the caller to read. Messages use the
 * data manager's MessageManKobetu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 前月複写（給与・賞与の明細 Table_KMESAI）。前の処理月から写す項目を選ぶ。
    /// </summary>
    public class FormCopyLastMonth1 : FormDialogBaseHotei
    {
        public CheckBox checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox10, checkBox11, checkBox12;

        public FormCopyLastMonth1(DataManager D_)
        {
            this.SuspendLayout();
            this.MessageMan = D_.MessageManKobetu;
            // 項目の順は Table_KMESAI.Copy の列（01,02,04,19,05,06,07,11,12,13,16）の順
            string[] names = { "checkBox1", "checkBox2", "checkBox3", "checkBox4", "checkBox5", "checkBox6", "checkBox7", "checkBox8", "checkBox10", "checkBox11", "checkBox12" };
            string[] texts = { "総支給金額", "非課税分", "健康保険", "介護保険", "厚生年金", "雇用保険", "その他保険料", "所得税", "住民税", "その他控除額", "扶養者数" };
            // For 11 boxes, rows = (11 + 1) / 2 = 6. Items 0 to 5 fill the left column and items 6
            // to 10 fill the right one, so the last box ends at y = 116.
            CheckBox[] boxes = FormCopyLastMonth2.AddCheckBoxes(this.ultraGroupBox1, names, texts);
            this.checkBox1 = boxes[0]; this.checkBox2 = boxes[1]; this.checkBox3 = boxes[2]; this.checkBox4 = boxes[3];
            this.checkBox5 = boxes[4]; this.checkBox6 = boxes[5]; this.checkBox7 = boxes[6]; this.checkBox8 = boxes[7];
            // The names skip checkBox9, so boxes[8] belongs in checkBox10. Any change to the
            // arrays must keep this mapping in line.
            this.checkBox10 = boxes[8]; this.checkBox11 = boxes[9]; this.checkBox12 = boxes[10];
            this.titleLabel.Text = "前の処理月の金額をコピーします";
            this.ClientSize = new Size(359, 270);
            this.Name = "FormCopyLastMonth1";
            this.Text = "前月複写";
            this.ResumeLayout(false);
        }
    }
}

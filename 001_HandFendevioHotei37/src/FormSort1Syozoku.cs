/*
 * Collects the distinct, non-empty C12 values of KSYAIN1 in VIEWIDX order into SyozokuList. Each
 * time the dialog is shown, it reloads the list box from SyozokuList and lets the user reorder the
 * items with Up and Down. OK copies the list box order back into SyozokuList, so cancelling keeps
 * the last confirmed order for the next showing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 並べ替え（所属ごと）の所属の順番の設定。
    /// 社員（KSYAIN1）の所属（C12）を一覧にし、上へ・下へで並べた順番を SyozokuList に返します。
    /// 所属が空の社員は最後に並ぶので一覧には出しません。
    /// </summary>
    public class FormSort1Syozoku : FormListDialogBase
    {
        /// <summary>親ウィンドウ</summary>
        private FormMDIBaseHotei MDI;
        private ListBox listBox1;

        /// <summary>所属の順番（OK で確定したもの）</summary>
        public string[] SyozokuList = new string[] { };

        /// <param name="MDI_">社員の画面</param>
        public FormSort1Syozoku(FormMDIBaseHotei MDI_)
        {
            InitializeComponent();
            MDI = MDI_;

            // 初めは今の並び順（VIEWIDX）で出てくる順
            List<string> list = new List<string>();
            foreach (DataRow dr in MDI.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX"))
            {
                string syozoku = dr["C12"].ToString();
                // The first occurrence decides the position. For example, C12 values A, B, A, ""
                // give A, B.
                if (syozoku != "" && !list.Contains(syozoku))
                {
                    list.Add(syozoku);
                }
            }
            SyozokuList = list.ToArray();
        }

        private void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.SetDialogForm("FormSort1Syozoku", "所属の順番", new Size(359, 310), Size.Empty);
            // 
            // listBox1
            // 
            this.listBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new Point(12, 8);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(220, 200);
            this.listBox1.TabIndex = 0;
            this.ultraGroupBox1.Controls.Add(this.listBox1);
            this.AddContentButton("buttonUp", "上へ(&U)", new Point(242, 8), AnchorStyles.Top | AnchorStyles.Right, 1, this.buttonUp_Click);
            this.AddContentButton("buttonDown", "下へ(&B)", new Point(242, 40), AnchorStyles.Top | AnchorStyles.Right, 2, this.buttonDown_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // FormSort1Syozoku
            // 
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // 確定している順番から始める（キャンセルした並べ替えは残さない）
            listBox1.Items.Clear();
            listBox1.Items.AddRange(SyozokuList);
            // The first item is selected so Up and Down work at once. An empty list leaves no
            // selection, and MoveSelected then returns early.
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }
        }

        /// <summary>選んでいる所属を delta_ だけ動かす</summary>
        private void MoveSelected(int delta_)
        {
            int i = listBox1.SelectedIndex;
            // For example, with 3 items and index 2 selected, delta 1 gives 3, which is out of
            // range, so nothing moves. No selection (-1) returns here too.
            if (i < 0 || i + delta_ < 0 || i + delta_ >= listBox1.Items.Count)
            {
                return;
            }
            object item = listBox1.Items[i];
            // Removing the item and then inserting it at i + delta_ swaps it with its neighbour
            // for a move of ±1. The item stays selected at its new index.
            listBox1.Items.RemoveAt(i);
            listBox1.Items.Insert(i + delta_, item);
            listBox1.SelectedIndex = i + delta_;
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The list box order becomes the confirmed order that the next OnShown starts from.
            List<string> list = new List<string>();
            foreach (object item in listBox1.Items)
            {
                list.Add(item.ToString());
            }
            SyozokuList = list.ToArray();
        }
    }
}

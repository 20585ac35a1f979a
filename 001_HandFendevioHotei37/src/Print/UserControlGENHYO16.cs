/*
 * Fills a range-selection grid with one read-only row per employee, ordered by
 * HoteiUtility.GetSortKOBETU with key "6", and shapes the columns by two flags on the owning
 * dialog. When IsTeisei is set, a 市町村異動区分 column is added ahead of the six shared columns. When
 * IseLTAX is set, an eLTAX column is appended and the dialog's Name gets an "_eLTAX" suffix. Each
 * row combines the sorted row with the matching KSYAIN1 and KOBETU2 rows and takes its selection
 * state from RangeItems by position. It also gets a hidden default flag, which a non-empty C22
 * always keeps unchecked.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DB = Hand.Fendevio.Hotei37.DB;

namespace Hand.Fendevio.Hotei37.Print
{
    /// <summary>
    /// 範囲指定用UserControlクラスです。
    /// </summary>
    public class UserControlGENHYO16 : UserControlBase
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Column objects configured in InitializeComponent; ShowInitialPanel reaches cells by
        /// column name, not through these fields.
        /// </summary>
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn SelectCheck;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DefaultCheck;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsTeisyutsu;
        private System.Windows.Forms.DataGridViewTextBoxColumn VIEWIDX;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;

        /// <summary>
        /// UserControlGENHYO16 クラスのインスタンスを初期化します。
        /// </summary>
        public UserControlGENHYO16()
        {
            // No dialog is passed here, yet ShowInitialPanel reads IsTeisei, IseLTAX and
            // RangeItems from hoteiPrintRangeDialog2.
            this.InitializeComponent();
        }

        /// <summary>
        /// UserControlGENHYO16 クラスのインスタンスを初期化します。
        /// </summary>
        public UserControlGENHYO16(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_)
            : base(hoteiPrintRangeDialog2_)
        {
            // The dialog goes to the base constructor, and ShowInitialPanel later reads its flags
            // and RangeItems through hoteiPrintRangeDialog2.
            this.InitializeComponent();
        }

        /// <summary>
        /// 初期表示を行います。
        /// </summary>
        public override void ShowInitialPanel()
        {
            // Column0 exists only under IsTeisei and is added before the shared columns, so it
            // comes first among the columns added here. The loop writes its cell under the same
            // check, because a lookup by name needs the column to exist.
            if (hoteiPrintRangeDialog2.IsTeisei)
            {
                this.dgvTarget.Columns.Add((new DataGridViewTextBoxColumn()
                {
                    DefaultCellStyle = new DataGridViewCellStyle()
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter
                    },
                    HeaderText = "市町村異動区分",
                    MinimumWidth = 20,
                    Name = "Column0",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 125
                }));
            }

            // The Name values here are the keys used by the Cells[...] lookups in the loop, so a
            // rename must be made in both places.
            this.dgvTarget.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewTextBoxColumn(){
                    DefaultCellStyle = new DataGridViewCellStyle()
                    {
                        Alignment = DataGridViewContentAlignment.MiddleRight 
                    },
                    HeaderText = "社員No.",
                    MinimumWidth = 20,
                    Name = "Column1",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 80
                },
                new DataGridViewTextBoxColumn(){
                    HeaderText = "所属",
                    MinimumWidth = 20,
                    Name = "Column2",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 120
                },
                new DataGridViewTextBoxColumn(){
                    HeaderText = "氏名",
                    MinimumWidth = 20,
                    Name = "Column3",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 220
                },
                new DataGridViewTextBoxColumn(){
                    HeaderText = "年調区分",
                    MinimumWidth = 20,
                    Name = "Column4",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 110
                },
                new DataGridViewTextBoxColumn(){
                    DefaultCellStyle = new DataGridViewCellStyle()
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter
                    },
                    HeaderText = "退職",
                    MinimumWidth = 20,
                    Name = "Column5",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 50
                },
                new DataGridViewTextBoxColumn(){
                    HeaderText = "提出市町村",
                    MinimumWidth = 20,
                    Name = "Column6",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 147
                }
            });

            // Column7 exists only under IseLTAX, and its cells are written under the same check.
            if (hoteiPrintRangeDialog2.IseLTAX)
            {
                this.dgvTarget.Columns.Add((new DataGridViewTextBoxColumn()
                {
                    DefaultCellStyle = new DataGridViewCellStyle()
                    {
                        Alignment = DataGridViewContentAlignment.MiddleCenter
                    },
                    HeaderText = "eLTAX",
                    MinimumWidth = 25,
                    Name = "Column7",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 56
                }));
                // Name is extended in place, so code that reads the dialog's Name afterwards sees
                // the suffixed value. Each run of this method with IseLTAX set appends the suffix
                // again.
                hoteiPrintRangeDialog2.Name += "_eLTAX";
            }

            // 対象の個人情報をソートして
            foreach (DataRow kSyain2RowSort in HoteiUtility.GetSortKOBETU(dataManager, "6"))
            {
                // 対象の従業員情報を取得
                DB.KSYAIN1Row kSyain1Row = (DB.KSYAIN1Row)dataManager.T.Tables["KSYAIN1"].Select(string.Format("C1 = {0}", kSyain2RowSort["VIEWIDX"]))[0];
                // The KSYAIN1 row is found by C1 equal to the sorted row's VIEWIDX, and this
                // KOBETU2 row by VIEWIDX equal to that C1. Each Select takes its first match, and
                // [0] throws IndexOutOfRangeException when nothing matches.
                DB.KOBETU2Row kobetu2Row = (DB.KOBETU2Row)dataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", kSyain1Row.C1))[0];
                // グリッドに追加
                int rowIndex = this.dgvTarget.Rows.Add();
                // Rows.Add() returns the new row's index, which also serves as the position in
                // RangeItems below.
                DataGridViewRow dgvRow = this.dgvTarget.Rows[rowIndex];
                dgvRow.Cells["VIEWIDX"].Value = kSyain1Row.VIEWIDX;

                if (hoteiPrintRangeDialog2.IsTeisei)
                {
                    // Shows 異動あり when C1052 is 1 and blank otherwise. The unboxing cast needs a
                    // byte value.
                    dgvRow.Cells["Column0"].Value = ((byte)kSyain2RowSort["C1052"] == 1 ? "異動あり" : "");
                }

                dgvRow.Cells["Column1"].Value = kSyain1Row.C11.ToString();
                dgvRow.Cells["Column2"].Value = kSyain1Row.C12;
                dgvRow.Cells["Column3"].Value = kSyain1Row.C14;
                // C401 is passed as text to GetNentyoKubun, which produces the displayed 年調区分
                // label.
                dgvRow.Cells["Column4"].Value = HoteiUtility.GetNentyoKubun(kobetu2Row.C401.ToString());
                dgvRow.Cells["Column5"].Value = kSyain2RowSort["C1107"].ToString();
                // C19 fills the 提出市町村 column.
                dgvRow.Cells["Column6"].Value = kSyain1Row.C19;
                if (hoteiPrintRangeDialog2.IseLTAX)
                {
                    // Shows ○ when C22 has text and blank when it is null or empty.
                    dgvRow.Cells["Column7"].Value = (!string.IsNullOrEmpty(kSyain1Row.C22) ? "○" : "");
                }
                // Selection is read from RangeItems at the grid row's position, so RangeItems must
                // follow the sorted order and hold at least one entry per row.
                dgvRow.Cells["SelectCheck"].Value = hoteiPrintRangeDialog2.RangeItems[rowIndex];
                if (!hoteiPrintRangeDialog2.IsTeisei)
                {
                    // Default-checked only when C22 is null or empty and C1066 or C1088 is
                    // non-zero. For example, an empty C22 with C1066 = 500 and C1088 = 0 gives
                    // true, while any non-empty C22 gives false, so rows marked ○ for eLTAX are
                    // never default-checked.
                    dgvRow.Cells["DefaultCheck"].Value = (string.IsNullOrEmpty(kSyain1Row.C22) && ((decimal)kSyain2RowSort["C1066"] != 0M || (decimal)kSyain2RowSort["C1088"] != 0M));
                }
                else
                {
                    // With IsTeisei set, a row is default-checked when C22 is empty and C1052 is
                    // 1, the same C1052 test that writes 異動あり.
                    dgvRow.Cells["DefaultCheck"].Value = (string.IsNullOrEmpty(kSyain1Row.C22) && (byte)kSyain2RowSort["C1052"] == 1);
                }
                // Every row starts with the hidden submission flag cleared.
                dgvRow.Cells["IsTeisyutsu"].Value = false;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose and only if the
            // container exists. The base class then disposes the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Configures the column objects between SuspendLayout and ResumeLayout(false), so layout
        /// is not recalculated on every property change. DefaultCheck, IsTeisyutsu and VIEWIDX are
        /// hidden, and every column set here is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SelectCheck = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.DefaultCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsTeisyutsu = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.VIEWIDX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SuspendLayout();
            // 
            // SelectCheck
            // 
            this.SelectCheck.HeaderText = "";
            this.SelectCheck.Name = "SelectCheck";
            this.SelectCheck.ReadOnly = true;
            this.SelectCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SelectCheck.Width = 40;
            // 
            // DefaultCheck
            // 
            this.DefaultCheck.HeaderText = "デフォルト";
            this.DefaultCheck.Name = "DefaultCheck";
            this.DefaultCheck.ReadOnly = true;
            this.DefaultCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DefaultCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DefaultCheck.Visible = false;
            // 
            // IsTeisyutsu
            // 
            this.IsTeisyutsu.HeaderText = "提出";
            this.IsTeisyutsu.Name = "IsTeisyutsu";
            this.IsTeisyutsu.ReadOnly = true;
            this.IsTeisyutsu.Visible = false;
            // 
            // VIEWIDX
            // 
            this.VIEWIDX.HeaderText = "VIEWIDX";
            this.VIEWIDX.Name = "VIEWIDX";
            this.VIEWIDX.ReadOnly = true;
            this.VIEWIDX.Visible = false;
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "社員No.";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "氏名";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 220;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "所属";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 120;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "年調区分";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 110;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "退職";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 50;
            // 
            // UserControlGENHYO16
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("メイリオ", 9.75F);
            this.Name = "UserControlGENHYO16";
            this.ResumeLayout(false);
        }
    }
}

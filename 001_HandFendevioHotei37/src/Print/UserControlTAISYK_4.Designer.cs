using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Data;

namespace Hand.Fendevio.Hotei37.Print
{
    public partial class UserControlTAISYK_4 : UserControlBase
    {
        public UserControlTAISYK_4()
        {
            InitializeComponent();
        }

        public UserControlTAISYK_4(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_)
			: base(hoteiPrintRangeDialog2_)
        {

            InitializeComponent();
        }

        public override void ShowInitialPanel()
        {
            if (this.hoteiPrintRangeDialog2.IsTeisei && this.hoteiPrintRangeDialog2.PrintAction != ActionType.ATEAINASI)
            {
                this.dgvTarget.Columns.Add(new DataGridViewTextBoxColumn()
                {
                    DefaultCellStyle = new DataGridViewCellStyle()
                        {
                            Alignment = DataGridViewContentAlignment.MiddleCenter
                        },
                    HeaderText = "異動区分",
                    MinimumWidth = 20,
                    Name = "Column0",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 80
                });
            }
            this.dgvTarget.Columns.AddRange(new DataGridViewColumn[] { 
                new DataGridViewTextBoxColumn()
                {
                    DefaultCellStyle = new DataGridViewCellStyle()
                        {
                            Alignment = DataGridViewContentAlignment.MiddleRight
                        },
                    HeaderText = "受給者No.",
                    MinimumWidth = 20,
                    Name = "Column1",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 80
                }, 
                new DataGridViewTextBoxColumn()
                {
                    HeaderText = "氏名",
                    MinimumWidth = 20,
                    Name = "Column2",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 220
                }
            });

            if (!this.hoteiPrintRangeDialog2.IsTeisei || this.hoteiPrintRangeDialog2.PrintAction == ActionType.ATEAINASI)
            {
                foreach (DB.TAISYK1Row dataRow in this.dataManager.T.Tables["TAISYK1"].Select("", "VIEWIDX"))
                {
                    int i = this.dgvTarget.Rows.Add();
                    DataGridViewRow row = this.dgvTarget.Rows[i];
                    row.Cells["VIEWIDX"].Value = dataRow.VIEWIDX;
                    row.Cells["Column1"].Value = dataRow.C11.ToString();
                    row.Cells["Column2"].Value = dataRow.C19;
                    row.Cells["SelectCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[i];
                    row.Cells["DefaultCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[i];
                    row.Cells["IsTeisyutsu"].Value = false;
                }
            }
            else
            {
                foreach (DB.TAISYK1Row dataRow in this.dataManager.T.Tables["TAISYK1"].Select("", "VIEWIDX"))
                {
                    int i = this.dgvTarget.Rows.Add();
                    DataGridViewRow row = this.dgvTarget.Rows[i];
                    row.Cells["VIEWIDX"].Value = dataRow.VIEWIDX;
                    row.Cells["Column0"].Value = GetIdouKubun(dataRow.C21);
                    row.Cells["Column1"].Value = dataRow.C11.ToString();
                    row.Cells["Column2"].Value = dataRow.C19;
                    row.Cells["SelectCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[i];
                    row.Cells["DefaultCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[i];
                    row.Cells["IsTeisyutsu"].Value = false;
                }
            }

            //新規登録では「氏名」が空欄のデータには印刷ボタンを利かないようにする
            if (this.hoteiPrintRangeDialog2.PrintAction == ActionType.ATEAINASI) DisableBlankName("Column2");
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn SelectCheck;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DefaultCheck;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsTeisyutsu;
        private System.Windows.Forms.DataGridViewTextBoxColumn VIEWIDX;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            DataGridViewCellStyle left = new DataGridViewCellStyle();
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
            left.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column1.DefaultCellStyle = left;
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
            // UserControlTAISYK_4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("メイリオ", 9.75F);
            this.Name = "UserControlTAISYK_4";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

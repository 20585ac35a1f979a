/*
 * Builds the list of people for the form 15 withholding slip in the print range dialog.
 * ShowInitialPanel adds the display columns to dgvTarget. It then walks the rows returned by
 * HoteiUtility.GetSortKOBETU, looks up the matching KSYAIN1 and KOBETU2 rows, and fills one grid
 * row for each. The dialog's IsTeisei and ID decide whether a movement column appears and which
 * rule sets the default check. The dialog's RangeItems supply the starting selection by row
 * position.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37.Print;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37.Print
{
  /// <summary>
  /// 源泉徴収票(様式15号)の対象者リストのユーザーコントロールを提供します。
  /// </summary>
  public class UserControlGENHYO15 : UserControlBase
  {
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// InitializeComponent gives these columns the same Name strings that ShowInitialPanel uses to
    /// index cells, such as SelectCheck, DefaultCheck, IsTeisyutsu and VIEWIDX.
    /// </summary>
    private DataGridViewDisableCheckBoxColumn SelectCheck;
    private DataGridViewCheckBoxColumn DefaultCheck;
    private DataGridViewCheckBoxColumn IsTeisyutsu;
    private DataGridViewTextBoxColumn VIEWIDX;
    private DataGridViewTextBoxColumn Column1;
    private DataGridViewTextBoxColumn Column2;
    private DataGridViewTextBoxColumn Column3;
    private DataGridViewTextBoxColumn Column4;
    private DataGridViewTextBoxColumn Column5;

    /// <summary>
    /// <see cref="UserControlGENHYO15"/> クラスの規定のインスタンスを初期化します。
    /// </summary>
    public UserControlGENHYO15()
    {
      InitializeComponent();
    }

    /// <summary>
    /// 指定されたデータで <see cref="UserControlGENHYO15"/> クラスのインスタンスを初期化します。
    /// </summary>
    /// <param name="hoteiPrintRangeDialog2_">印刷範囲指定ダイアログボックス。</param>
    public UserControlGENHYO15(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_)
      : base(hoteiPrintRangeDialog2_)
    {
      // The dialog goes to the base first, because ShowInitialPanel later reads it through
      // hoteiPrintRangeDialog2.
      InitializeComponent();
    }

    /// <summary>
    /// 初期パネルを表示します。
    /// </summary>
    public override void ShowInitialPanel()
    {
      // Column0 is added only in correction mode when the output is not the PDF. The same test
      // guards the Column0 write inside the loop, because indexing a column name the grid lacks
      // throws.
      if (this.hoteiPrintRangeDialog2.IsTeisei && this.hoteiPrintRangeDialog2.ID != "GENHYO_15_PDF")
      {
        this.dgvTarget.Columns.Add(new DataGridViewTextBoxColumn()
        {
          DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter },
          HeaderText = "市町村異動区分",
          MinimumWidth = 20,
          Name = "Column0",
          ReadOnly = true,
          SortMode = DataGridViewColumnSortMode.NotSortable,
          Width = 125
        });
      }

      // The display columns are added in this order: employee number, department, name, year-end
      // adjustment type and retirement.
      this.dgvTarget.Columns.AddRange(new DataGridViewTextBoxColumn()
      {
        DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight },
        HeaderText = "社員No.",
        MinimumWidth = 20,
        Name = "Column1",
        ReadOnly = true,
        SortMode = DataGridViewColumnSortMode.NotSortable,
        Width = 80
      },
        new DataGridViewTextBoxColumn()
      {
        HeaderText = "所属",
        MinimumWidth = 20,
        Name = "Column2",
        ReadOnly = true,
        SortMode = DataGridViewColumnSortMode.NotSortable,
        Width = 120
      },
        new DataGridViewTextBoxColumn()
      {
        HeaderText = "氏名",
        MinimumWidth = 20,
        Name = "Column3",
        ReadOnly = true,
        SortMode = DataGridViewColumnSortMode.NotSortable,
        Width = 220
      },
        new DataGridViewTextBoxColumn()
      {
        HeaderText = "年調区分",
        MinimumWidth = 20,
        Name = "Column4",
        ReadOnly = true,
        SortMode = DataGridViewColumnSortMode.NotSortable,
        Width = 110
      },
        new DataGridViewTextBoxColumn()
      {
        DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter },
        HeaderText = "退職",
        MinimumWidth = 20,
        Name = "Column5",
        ReadOnly = true,
        SortMode = DataGridViewColumnSortMode.NotSortable,
        Width = 50
      });

      // Each sorted row gives exactly one grid row, so the grid keeps the order that GetSortKOBETU
      // returns.
      foreach (DataRow drSort in HoteiUtility.GetSortKOBETU(this.dataManager, "6"))
      {
        // Select(...)[0] throws when nothing matches. So every sorted row needs a KSYAIN1 row
        // whose C1 equals its VIEWIDX, and a KOBETU2 row whose VIEWIDX equals that C1.
        DB.KSYAIN1Row drKSYAIN1_ = (DB.KSYAIN1Row)this.dataManager.T.Tables["KSYAIN1"].Select(string.Format("C1 = {0}", drSort["VIEWIDX"]))[0];
        DB.KOBETU2Row drKOBETU2_ = (DB.KOBETU2Row)this.dataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", drKSYAIN1_.C1))[0];
        int dataGridViewRowIndex = this.dgvTarget.Rows.Add();
        DataGridViewRow dataGridViewRow = this.dgvTarget.Rows[dataGridViewRowIndex];
        dataGridViewRow.Cells["VIEWIDX"].Value = drKSYAIN1_.VIEWIDX;
        if (this.hoteiPrintRangeDialog2.IsTeisei && this.hoteiPrintRangeDialog2.ID != "GENHYO_15_PDF")
        {
          dataGridViewRow.Cells["Column0"].Value = (byte)drSort["C1052"] == 1 ? "異動あり" : "";
        }
        dataGridViewRow.Cells["Column1"].Value = drKSYAIN1_.C11.ToString();
        dataGridViewRow.Cells["Column2"].Value = drKSYAIN1_.C12;
        dataGridViewRow.Cells["Column3"].Value = drKSYAIN1_.C14;
        dataGridViewRow.Cells["Column4"].Value = HoteiUtility.GetNentyoKubun(drKOBETU2_.C401.ToString());
        dataGridViewRow.Cells["Column5"].Value = drSort["C1107"].ToString();
        // RangeItems is read at the new row's index. It must therefore follow the sorted order and
        // hold at least as many entries as there are sorted rows.
        dataGridViewRow.Cells["SelectCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[dataGridViewRowIndex];
        if (!this.hoteiPrintRangeDialog2.IsTeisei || this.hoteiPrintRangeDialog2.ID == "GENHYO_15_PDF")
        {
          // Outside correction mode, or for the PDF, a row is checked by default when either
          // amount is nonzero. For example, C1066 = 0 and C1088 = 1500 gives true, and both zero
          // gives false. The casts need decimal values, not DBNull.
          dataGridViewRow.Cells["DefaultCheck"].Value = (decimal)drSort["C1066"] != 0 || (decimal)drSort["C1088"] != 0;
        }
        else
        {
          // In correction mode the default follows the movement flag, which also drives the
          // Column0 text. C1052 = 1 is checked, and any other byte value is not.
          dataGridViewRow.Cells["DefaultCheck"].Value = (byte)drSort["C1052"] == 1;
        }
        // The hidden submission flag starts false on every row.
        dataGridViewRow.Cells["IsTeisyutsu"].Value = false;
      }

      // This runs after the loop so that every row already has its name (Column3) filled.
      if (this.hoteiPrintRangeDialog2.PrintAction == PrintActions.印刷後指摘事項リストを表示)
      {
        this.DisableBlankName("Column3");
      }
    }

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true。</param>
    protected override void Dispose(bool disposing)
    {
      // The designer container is released only on explicit disposal, while base disposal runs in
      // both cases.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// This sets up the designer columns. DefaultCheck, IsTeisyutsu and VIEWIDX are hidden, and
    /// SelectCheck is read-only, cannot be resized and is 40 pixels wide.
    /// </summary>
    private void InitializeComponent()
    {
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      this.SelectCheck = new DataGridViewDisableCheckBoxColumn();
      this.DefaultCheck = new DataGridViewCheckBoxColumn();
      this.IsTeisyutsu = new DataGridViewCheckBoxColumn();
      this.VIEWIDX = new DataGridViewTextBoxColumn();
      this.Column1 = new DataGridViewTextBoxColumn();
      this.Column2 = new DataGridViewTextBoxColumn();
      this.Column3 = new DataGridViewTextBoxColumn();
      this.Column4 = new DataGridViewTextBoxColumn();
      this.Column5 = new DataGridViewTextBoxColumn();
      this.SuspendLayout();
      // 
      // SelectCheck
      // 
      this.SelectCheck.HeaderText = "";
      this.SelectCheck.Name = "SelectCheck";
      this.SelectCheck.ReadOnly = true;
      this.SelectCheck.Resizable = DataGridViewTriState.False;
      this.SelectCheck.Width = 40;
      // 
      // DefaultCheck
      // 
      this.DefaultCheck.HeaderText = "デフォルト";
      this.DefaultCheck.Name = "DefaultCheck";
      this.DefaultCheck.ReadOnly = true;
      this.DefaultCheck.Resizable = DataGridViewTriState.True;
      this.DefaultCheck.SortMode = DataGridViewColumnSortMode.Automatic;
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
      dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
      this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
      this.Column1.HeaderText = "社員No.";
      this.Column1.Name = "Column1";
      this.Column1.ReadOnly = true;
      this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.Column1.Width = 80;
      // 
      // Column2
      // 
      this.Column2.HeaderText = "氏名";
      this.Column2.Name = "Column2";
      this.Column2.ReadOnly = true;
      this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.Column2.Width = 220;
      // 
      // Column3
      // 
      this.Column3.HeaderText = "所属";
      this.Column3.Name = "Column3";
      this.Column3.ReadOnly = true;
      this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.Column3.Width = 120;
      // 
      // Column4
      // 
      this.Column4.HeaderText = "年調区分";
      this.Column4.Name = "Column4";
      this.Column4.ReadOnly = true;
      this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.Column4.Width = 110;
      // 
      // Column5
      // 
      this.Column5.HeaderText = "退職";
      this.Column5.Name = "Column5";
      this.Column5.ReadOnly = true;
      this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
      this.Column5.Width = 50;
      // 
      // UserControlGENHYO15
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Font = new System.Drawing.Font("メイリオ", 9.75F);
      this.Name = "UserControlGENHYO15";
      this.ResumeLayout(false);
    }
  }
}

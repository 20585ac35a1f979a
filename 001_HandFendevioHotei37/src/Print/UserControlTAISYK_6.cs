/*
 * Builds the list of people for the form 6 retirement income declaration in the print range
 * dialog. ShowInitialPanel adds the display columns, then copies every TAISYK1 row into dgvTarget
 * in ascending VIEWIDX order. In correction mode (IsTeisei) it first adds a movement-type column
 * and fills it through GetIdouKubun. Apart from that column the two fill loops are the same. Both
 * the selection check and the default check take the dialog's RangeItems entry for the row's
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
  /// 退職所得の受給に関する申告書（６）の対象者リストのユーザーコントロールを提供します。
  /// </summary>
  public class UserControlTAISYK_6 : UserControlBase
  {
    private System.ComponentModel.IContainer components;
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
    /// <see cref="UserControlTAISYK_6"/> クラスの規定のインスタンスを初期化します。
    /// </summary>
    public UserControlTAISYK_6()
    {
      InitializeComponent();
    }

    /// <summary>
    /// 指定されたデータで <see cref="UserControlTAISYK_6"/> クラスのインスタンスを初期化します。
    /// </summary>
    /// <param name="hoteiPrintRangeDialog2_">印刷範囲指定ダイアログボックス。</param>
    public UserControlTAISYK_6(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_)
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
      // Column0 is added only in correction mode, and only the correction loop below writes to it,
      // so indexing it can't fail.
      if (this.hoteiPrintRangeDialog2.IsTeisei)
      {
        this.dgvTarget.Columns.Add(new DataGridViewTextBoxColumn()
        {
          DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter },
          HeaderText = "異動区分",
          MinimumWidth = 20,
          Name = "Column0",
          ReadOnly = true,
          SortMode = DataGridViewColumnSortMode.NotSortable,
          Width = 80
        });
      }

      // The display columns are recipient number, name and a marker for the previous year.
      this.dgvTarget.Columns.AddRange(new DataGridViewTextBoxColumn()
      {
        DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleRight },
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
      },
        new DataGridViewTextBoxColumn()
      {
        DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter },
        HeaderText = "前年分",
        MinimumWidth = 20,
        Name = "Column3",
        ReadOnly = true,
        SortMode = DataGridViewColumnSortMode.NotSortable,
        Width = 56
      });

      // The two branches differ only in the Column0 write, so any change to the other cells must
      // be made in both loops.
      if (!this.hoteiPrintRangeDialog2.IsTeisei)
      {
        // An empty filter sorted on VIEWIDX returns all TAISYK1 rows in ascending VIEWIDX order.
        // An empty table leaves the grid with no rows.
        foreach (DB.TAISYK1Row drTAISYK1_ in this.dataManager.T.Tables["TAISYK1"].Select("", "VIEWIDX"))
        {
          int dataGridViewRowIndex = this.dgvTarget.Rows.Add();
          DataGridViewRow dataGridViewRow = this.dgvTarget.Rows[dataGridViewRowIndex];
          dataGridViewRow.Cells["VIEWIDX"].Value = drTAISYK1_.VIEWIDX;
          dataGridViewRow.Cells["Column1"].Value = drTAISYK1_.C11.ToString();
          dataGridViewRow.Cells["Column2"].Value = drTAISYK1_.C19;
          // C311 = 1 shows ○, and any other value leaves the cell blank.
          dataGridViewRow.Cells["Column3"].Value = drTAISYK1_.C311 == 1 ? "○" : "";
          // The selection and the default both read RangeItems at the new row's index. The list
          // must therefore follow VIEWIDX order and be at least as long as TAISYK1.
          dataGridViewRow.Cells["SelectCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[dataGridViewRowIndex];
          dataGridViewRow.Cells["DefaultCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[dataGridViewRowIndex];
          dataGridViewRow.Cells["IsTeisyutsu"].Value = false;
        }
      }
      else
      {
        foreach (DB.TAISYK1Row drTAISYK1_ in this.dataManager.T.Tables["TAISYK1"].Select("", "VIEWIDX"))
        {
          int dataGridViewRowIndex = this.dgvTarget.Rows.Add();
          DataGridViewRow dataGridViewRow = this.dgvTarget.Rows[dataGridViewRowIndex];
          dataGridViewRow.Cells["VIEWIDX"].Value = drTAISYK1_.VIEWIDX;
          // GetIdouKubun turns the C21 code into the text shown under 異動区分.
          dataGridViewRow.Cells["Column0"].Value = this.GetIdouKubun(drTAISYK1_.C21);
          dataGridViewRow.Cells["Column1"].Value = drTAISYK1_.C11.ToString();
          dataGridViewRow.Cells["Column2"].Value = drTAISYK1_.C19;
          dataGridViewRow.Cells["Column3"].Value = drTAISYK1_.C311 == 1 ? "○" : "";
          dataGridViewRow.Cells["SelectCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[dataGridViewRowIndex];
          dataGridViewRow.Cells["DefaultCheck"].Value = this.hoteiPrintRangeDialog2.RangeItems[dataGridViewRowIndex];
          dataGridViewRow.Cells["IsTeisyutsu"].Value = false;
        }
      }

      if (this.hoteiPrintRangeDialog2.PrintAction == PrintActions.印刷後指摘事項リストを表示)
      {
        // This is called after both loops, so every row is present. In this layout the name column
        // is Column2.
        this.DisableBlankName("Column2");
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
    /// SelectCheck is read-only with a fixed width of 40 pixels.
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
      // UserControlTAISYK_6
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Font = new System.Drawing.Font("メイリオ", 9.75F);
      this.Name = "UserControlTAISYK_2";
      this.ResumeLayout(false);
    }
  }
}

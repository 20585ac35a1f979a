/*
 * Lays out a three-part entry grid: header and footer sections docked to the edges, and a record
 * section inside an auto-scrolling panel that fills the rest. Most designer properties forward to
 * the three sections' cell collections. GridType and DesignRowCount together decide whether the
 * record section is paged and whether records run across instead of down. The record section is
 * resized to its content size on layout and on ReDraw, so the panel's scroll bars follow the
 * number of records. Clear and ExecuteLeaveCell write pending input back in all three sections.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 明細の入力区画。上に header、下に footer、その間のスクロール領域（scrollArea）に meisai を置く。
    /// meisai は DataRows のレコードを 1 件ずつ、MeisaiCells の定義の高さで縦に並べる。
    /// </summary>
    public class RowList : Control
    {
        /// <summary>見出し区画</summary>
        public Row header;
        /// <summary>明細区画</summary>
        public Row meisai;
        /// <summary>合計区画</summary>
        public Row footer;
        /// <summary>明細のスクロール領域</summary>
        public Panel scrollArea;

        /// <summary>
        /// Starts at 1 pixel and the constructor applies it, so an unconfigured header or footer
        /// takes almost no space until HeaderHeight or FooterHeight is set.
        /// </summary>
        private int headerHeight = 1;
        private int footerHeight = 1;

        public RowList()
        {
            this.header = new Row();
            this.meisai = new Row();
            this.footer = new Row();
            this.scrollArea = new Panel();
            this.header.Dock = DockStyle.Top;
            this.footer.Dock = DockStyle.Bottom;
            this.scrollArea.Dock = DockStyle.Fill;
            this.scrollArea.AutoScroll = true;
            this.meisai.Location = new Point(0, 0);
            // The record section sits at the panel's top-left and is never docked. The size set in
            // OnLayout and ReDraw is what gives the panel something to scroll.
            this.scrollArea.Controls.Add(this.meisai);
            // The filling panel is added before the header and footer. WinForms docks controls
            // from the end of the collection first, so the header and footer claim their edges and
            // the panel takes what is left.
            this.Controls.Add(this.scrollArea);
            this.Controls.Add(this.header);
            this.Controls.Add(this.footer);
            this.header.Height = this.headerHeight;
            this.footer.Height = this.footerHeight;
            // Goes through the property so the record section's PageSize is initialised by the
            // same path as later designer changes.
            this.DesignRowCount = 1;
            this.AlternatingRowColor = Color.White;
        }

        #region デザイナで設定するもの

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> MeisaiCells
        {
            get { return this.meisai.Cells; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<FixedCell> MeisaiFixedCells
        {
            get { return this.meisai.FixedCells; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> HeaderCells
        {
            get { return this.header.Cells; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<FixedCell> HeaderFixedCells
        {
            get { return this.header.FixedCells; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> FooterCells
        {
            get { return this.footer.Cells; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<FixedCell> FooterFixedCells
        {
            get { return this.footer.FixedCells; }
        }

        /// <summary>明細のレコード（null を入れるとレコードのない明細）</summary>
        [Browsable(false)]
        public DataRow[] DataRows
        {
            get { return this.meisai.DataRows; }
            // A null assignment becomes an empty array, so this list shows zero records. A bare
            // Rows with null rows instead counts one single-key record.
            set { this.meisai.DataRows = value ?? new DataRow[0]; }
        }

        private int designRowCount;
        private MeisaiType gridType;

        /// <summary>デザイン時の明細行数（GROUPING では 1 ページのレコード数）</summary>
        public int DesignRowCount
        {
            get { return this.designRowCount; }
            set
            {
                // DesignRowCount and GridType each recompute PageSize from both values, so the
                // result is the same whichever the designer sets first. Any grid type other than
                // GROUPING gives 0, meaning no paging, and every assignment sends the record
                // section back to its first page.
                this.designRowCount = value;
                this.meisai.PageSize = this.gridType == MeisaiType.GROUPING ? value : 0;
            }
        }

        public MeisaiType GridType
        {
            get { return this.gridType; }
            set
            {
                this.gridType = value;
                this.meisai.PageSize = value == MeisaiType.GROUPING ? this.designRowCount : 0;
                // 横並び：見出しを左、合計を右に置き、明細のレコードを左から右へ並べる
                bool horizontal = value == MeisaiType.Horizontal || value == MeisaiType.TableGrid;
                // Only the docking edge changes here. Header and footer widths are applied from
                // HeaderWidth and FooterWidth in OnLayout, while HeaderHeight and FooterHeight
                // keep writing Height in every mode.
                this.meisai.IsHorizontal = horizontal;
                this.header.Dock = horizontal ? DockStyle.Left : DockStyle.Top;
                this.footer.Dock = horizontal ? DockStyle.Right : DockStyle.Bottom;
            }
        }

        /// <summary>入力中のレコード番号</summary>
        public int CurrentRowNum
        {
            get { return this.meisai.ActiveRecordNum; }
            set
            {
                // A new row number only takes effect while a cell is being edited: the cursor
                // moves to the same field in the requested record, and MoveFieldNo rejects numbers
                // outside 0 to RowsCount - 1. With no editor the value is dropped, and the getter
                // keeps returning 0.
                if (this.meisai.Editor != null && value != this.meisai.ActiveRecordNum && this.meisai.ActiveCell != null)
                {
                    this.meisai.MoveFieldNo(this.meisai.ActiveCell.FieldName, value);
                }
            }
        }

        public Color AlternatingRowColor { get; set; }
        public int ColumnCursorHeight { get; set; }
        public int RowCursorWidth { get; set; }
        public bool ShowColumnCursor { get; set; }
        public bool ShowRowCursor { get; set; }

        /// <summary>見出し区画の高さ（ピクセル）</summary>
        public int HeaderHeight
        {
            get { return this.headerHeight; }
            set
            {
                this.headerHeight = value;
                this.header.Height = value;
            }
        }

        public int HeaderWidth { get; set; }

        /// <summary>合計区画の高さ（ピクセル）</summary>
        public int FooterHeight
        {
            get { return this.footerHeight; }
            set
            {
                this.footerHeight = value;
                this.footer.Height = value;
            }
        }

        public int FooterWidth { get; set; }

        #endregion

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.header.Font = this.meisai.Font = this.footer.Font = this.Font;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            this.scrollArea.BackColor = this.BackColor;
        }

        /// <summary>明細の大きさをレコード数に合わせる</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (this.gridType == MeisaiType.Horizontal || this.gridType == MeisaiType.TableGrid)
            {
                this.header.Width = this.HeaderWidth;
                this.footer.Width = this.FooterWidth;
            }
            // Sized before the base layout so the scroll panel lays out against the record
            // section's full size. With paging, that size covers only the current page's records.
            this.meisai.Size = this.meisai.GetContentSize();
            base.OnLayout(levent);
        }

        /// <summary>入力中の値を書き戻す（isHide_ なら入力コントロールを隠す）</summary>
        public void ExecuteLeaveCell(bool isHide_)
        {
            this.header.ExecuteLeaveCell(isHide_);
            this.meisai.ExecuteLeaveCell(isHide_);
            this.footer.ExecuteLeaveCell(isHide_);
        }

        /// <summary>表示し直す</summary>
        public void ReDraw()
        {
            // Resized first because records may have been added or removed without a layout pass;
            // the three sections then repaint.
            this.meisai.Size = this.meisai.GetContentSize();
            this.header.ReDraw();
            this.meisai.ReDraw();
            this.footer.ReDraw();
        }

        /// <summary>明細のレコードを外す</summary>
        public void Clear()
        {
            // Pending input is written back and the editor hidden while the old records are still
            // bound, so the value lands on the record it was typed into before the array is
            // emptied.
            this.ExecuteLeaveCell(true);
            this.meisai.DataRows = new DataRow[0];
            this.ReDraw();
        }
    }
}

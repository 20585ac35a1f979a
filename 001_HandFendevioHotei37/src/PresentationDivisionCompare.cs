/*
 * Orders DataGridView rows. Compare reads each row's primary cell text; only when both rows show
 * the same text there and a secondary index of zero or more was given does it rank them by the
 * secondary column instead. CompareTo picks numeric or string ordering from that column's header,
 * and the result is multiplied by the stored direction.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37 {
    class PresentationDivisionCompare : System.Collections.IComparer {
        private int SortColumnIndex1;
        /// <summary>
        /// A negative value turns off the secondary key.
        /// </summary>
        private int SortColumnIndex2;
        /// <summary>
        /// Holds 1 or -1: Descending maps to -1, while Ascending and None both map to 1.
        /// </summary>
        private int Order1;
        private int Order2;

        public PresentationDivisionCompare(int sortColumnIndex1_, System.Windows.Forms.SortOrder order1_, int sortColumnIndex2_, System.Windows.Forms.SortOrder order2_) {
            this.SortColumnIndex1 = sortColumnIndex1_;
            this.SortColumnIndex2 = sortColumnIndex2_;
            this.Order1 = order1_ == System.Windows.Forms.SortOrder.Descending ? -1 : 1;
            this.Order2 = order2_ == System.Windows.Forms.SortOrder.Descending ? -1 : 1;
        }

        int IComparer.Compare(object x, object y) {
            DataGridViewRow dataGridViewRow1 = (DataGridViewRow)x;
            DataGridViewRow dataGridViewRow2 = (DataGridViewRow)y;

            // Convert.ToString turns a null cell into an empty string, so two empty cells count as
            // equal.
            if (Convert.ToString(dataGridViewRow1.Cells[SortColumnIndex1].Value) == Convert.ToString(dataGridViewRow2.Cells[SortColumnIndex1].Value) && SortColumnIndex2 >= 0) {
                return this.CompareTo(dataGridViewRow1.DataGridView.Columns[SortColumnIndex2].HeaderText, Convert.ToString(dataGridViewRow1.Cells[SortColumnIndex2].Value), Convert.ToString(dataGridViewRow2.Cells[SortColumnIndex2].Value)) * this.Order2;
            } else {
                return this.CompareTo(dataGridViewRow1.DataGridView.Columns[SortColumnIndex1].HeaderText, Convert.ToString(dataGridViewRow1.Cells[SortColumnIndex1].Value), Convert.ToString(dataGridViewRow2.Cells[SortColumnIndex1].Value)) * this.Order1;
            }
        }


        private int CompareTo(string header_, string value1_, string value2_) {
            if (value1_ == value2_) {
                return 0;
            }

            // Under such a header, 10 against 9 returns 1, where the string comparison would put
            // 10 first. A value that fails to parse, such as an empty cell, falls through to
            // string ordering.
            if (header_.IndexOf("Index") != -1 || header_.IndexOf("金額") != -1 || header_.IndexOf("No.") != -1) {
                decimal dec1, dec2;
                if (decimal.TryParse(value1_, out dec1) && decimal.TryParse(value2_, out dec2)) {
                    return (dec1 == dec2 ? 0 : (dec1 < dec2 ? -1 : 1));
                }
            }

            return value1_.CompareTo(value2_);
        }
    }
}

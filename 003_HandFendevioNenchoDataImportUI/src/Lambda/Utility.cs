/*
 * Provides helpers that scale pixel values by the screen's DPI relative to 96, and one that picks
 * an UltraGrid row under the mouse.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    /// <summary>
    /// 業務Tool専用のユーティリティークラス
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 書式情報からDPIを考慮した値に変換する
        /// </summary>
        public static int AdjustDPI(IntPtr ptr_, int value_)
        {
            int value = value_;
            try
            {
                // Example: at 144 DPI the factor is 1.5, so 200 becomes 300; at 120 DPI, 101 gives
                // 126.25, truncated to 126.
                if (System.Drawing.Graphics.FromHwnd(ptr_).DpiX != 96)
                {
                    value = (int)(System.Drawing.Graphics.FromHwnd(ptr_).DpiX / 96f * value_);
                }
            }
            catch { }

            // If reading the DPI throws, the input comes back unscaled.
            return value;
        }

        public static void FormSizeChange(System.Windows.Forms.Form form_, System.Drawing.Size size_)
        {
            try
            {
                // At exactly 96 DPI the form is not resized at all; size_ is applied only when
                // scaling is needed.
                if (System.Drawing.Graphics.FromHwnd(form_.Handle).DpiX != 96)
                {
                    form_.Height = (int)(System.Drawing.Graphics.FromHwnd(form_.Handle).DpiX / 96f * size_.Height);
                    form_.Width = (int)(System.Drawing.Graphics.FromHwnd(form_.Handle).DpiX / 96f * size_.Width);
                }
            }
            catch { }
        }

        /// <summary>
        /// 選択ONマウス上書き
        /// </summary>
        public static UltraGridRow GetMouseSelectRow(UltraGridBase grid_, int X_, int Y_)
        {
            UltraGridRow row = null;

            try
            {
                // ElementFromPoint can return null, and the resulting exception is caught below,
                // giving a null row.
                row = (UltraGridRow)grid_.DisplayLayout.UIElement.ElementFromPoint(new System.Drawing.Point(X_, Y_)).GetContext(typeof(UltraGridRow));
                // An unselected row falls back to the row above it if that row is selected;
                // otherwise the result is null. Example: pointer on unselected row 5 with row 4
                // selected returns row 4. Row 0 is returned even when unselected.
                if (row != null && !grid_.Rows[row.Index].Selected && row.Index > 0)
                {
                    if (grid_.Rows[row.Index - 1].Selected)
                    {
                        row = grid_.Rows[row.Index - 1];
                    }
                    else
                    {
                        row = null;
                    }
                }
            }
            catch (Exception)
            {
                row = null;
            }

            return row;
        }

    }
}

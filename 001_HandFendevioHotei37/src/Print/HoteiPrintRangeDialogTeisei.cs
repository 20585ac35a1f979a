/*
 * Lets the user choose which correction records to print. The nested list builds one grid row for
 * each entry of RangeData.ViewIDX, fills the number and name columns from a data table chosen by
 * the ID prefix, and shows the correction kind. SetSelectCheck then copies RangeItems back into
 * RangeData.IsSelect by position. RangeData is read both when the list is shown and in
 * SetSelectCheck, so it should be assigned before the dialog is displayed.
 */
using System;
using System.Data;
using System.Drawing.Printing;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37.Print
{
    /// <summary>
    /// 訂正分の範囲指定ダイアログ。一覧の1行が RangeData の1件（1人が訂正前・訂正後の2枚になることがある）で、
    /// 「異動区分」の列に TargetTeisei の値を示す。OK で選択を RangeData.IsSelect に書き戻す。
    /// </summary>
    public class HoteiPrintRangeDialogTeisei : HoteiPrintRangeDialog2
    {
        /// <summary>訂正分の選択</summary>
        public HoteiPrintHakushiDialog.RangeData RangeData { get; set; }

        public HoteiPrintRangeDialogTeisei(DataManager dataManager_, string id_, string title_, PrintAction printAction_, PrintRangeDetailSetting printRangeDetailSetting_ = null)
            : base(dataManager_, id_, title_, printAction_, printRangeDetailSetting_)
        {
        }

        protected override void InitList()
        {
            // currentUserControl is the base dialog's list slot; the teisei list reads RangeData
            // through the dialog passed here.
            this.currentUserControl = new UserControlTeiseiList(this);
        }

        protected override void SetSelectCheck()
        {
            base.SetSelectCheck();
            // Without RangeData there is nowhere to write the choices back, so only the base step
            // runs.
            if (this.RangeData == null)
            {
                return;
            }
            bool[] items = this.RangeItems;
            // Copies by position and stops at the shorter of RangeItems and IsSelect, so any extra
            // entries on either side keep their old values.
            for (int i = 0; i < items.Length && i < this.RangeData.IsSelect.Count; i++)
            {
                this.RangeData.IsSelect[i] = items[i];
            }
        }

        /// <summary>訂正分の一覧：RangeData の並びに1件ずつ</summary>
        private class UserControlTeiseiList : UserControlRecordList
        {
            /// <summary>
            /// Typed as the teisei dialog so RangeData is reachable; it is the same object that the
            /// base class holds as a HoteiPrintRangeDialog2.
            /// </summary>
            private readonly HoteiPrintRangeDialogTeisei dialog;

            public UserControlTeiseiList(HoteiPrintRangeDialogTeisei dialog_)
                : base(dialog_)
            {
                this.dialog = dialog_;
            }

            public override void ShowInitialPanel()
            {
                AddColumns("No.", "所属", "氏名又は名称", "異動区分");
                // A null RangeData falls back to a freshly constructed one. Rows follow ViewIDX
                // order, and TargetTeisei and IsSelect are read at the same index.
                HoteiPrintHakushiDialog.RangeData range = this.dialog.RangeData ?? new HoteiPrintHakushiDialog.RangeData();
                for (int i = 0; i < range.ViewIDX.Count; i++)
                {
                    string[] person = GetPerson(range.ViewIDX[i]);
                    // A TargetTeisei list shorter than ViewIDX gives an empty kind for the
                    // remaining rows.
                    string teisei = i < range.TargetTeisei.Count ? range.TargetTeisei[i] : "";
                    byte kubun;
                    // IsSelect[i] becomes the row's default flag. A kind that parses as a byte
                    // goes through GetIdouKubun, so "2" gives 追加 and "0" gives a blank. Text that
                    // does not parse is shown as it is.
                    AddRow(range.ViewIDX[i], i < range.IsSelect.Count && range.IsSelect[i],
                        person[0], person[1], person[2], byte.TryParse(teisei, out kubun) ? GetIdouKubun(kubun) : teisei);
                }
            }

            /// <summary>No.・所属・氏名</summary>
            private string[] GetPerson(int viewIdx_)
            {
                string id = this.dialog.ID;
                // Only the part of ID before the first '_' picks the source. An ID with no '_' is
                // used whole.
                switch (id.Split('_')[0])
                {
                    case "GENHYO":
                        {
                            // Employees are found by KSYAIN1.C1, and the number, department and
                            // name columns are the same ones ShowSyain uses.
                            DataRow syain = Find("KSYAIN1", "C1", viewIdx_);
                            return new[] { Text(syain, "C11"), Text(syain, "C12"), Text(syain, "C14") };
                        }
                    case "HOUSYU":
                        {
                            DataRow jukyu = Find("KJUKYU1", "C1", viewIdx_);
                            // Recipients have no department, so the middle value is blank.
                            return new[] { Text(jukyu, "C11"), "", Text(jukyu, "C15") };
                        }
                    case "TAISYK":
                        // No. shows the viewIdx itself, not a table column.
                        return new[] { viewIdx_.ToString(), "", Text(Find("TAISYK1", "VIEWIDX", viewIdx_), "C19") };
                    case "SIYORY":
                    case "YZRIUK":
                    case "ASSENN":
                        {
                            // The table name is the prefix plus "1", so SIYORY gives SIYORY1. The
                            // name comes from the KFUDOU1 recipient through FudouName, and no
                            // matching row leaves it blank.
                            DataRow row = Find(id.Split('_')[0] + "1", "VIEWIDX", viewIdx_);
                            return new[] { viewIdx_.ToString(), "", row == null ? "" : FudouName(row) };
                        }
                    default:
                        // Any other prefix, for example HAITOU, reads HAITOU1 and takes the name
                        // from C15. Text returns a blank when no row matches.
                        return new[] { viewIdx_.ToString(), "", Text(Find(id.Split('_')[0] + "1", "VIEWIDX", viewIdx_), "C15") };
                }
            }
        }
    }
}

/*
 * Employee grid whose duplicate check groups rows by Number value instead of comparing every pair.
 * SetDoubleCheck walks the rows once and keeps the first row index for each non-empty number in a
 * dictionary. For each later row with the same number, it compares names and the Key, SubKey and
 * ViewIndex cells with that first row to decide whether the number joins the duplicate list. A
 * second pass marks every row carrying a listed number with "重複" and clears the others, skipping
 * rows marked "番号誤り". The list also decides whether the duplicate message is shown for the active
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Hand.Fendevio.Lambda.MyNumberInput;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 従業員用のグリッド
    /// </summary>
    public class MynumberGridKSYAIN : MynumberGrid
    {
        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MynumberGridKSYAIN()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 番号重複チェック
        /// </summary>
        public override void SetDoubleCheck()
        {
            // Maps each number to the index, kept as a string, of the first row that holds it.
            // Later rows are compared only with that first row, never with each other.
            Dictionary<string, string> errDicNumber = new Dictionary<string, string>();
            List<string> errList = new List<string>();
            string number = string.Empty;

            if (!IsDoubleCheck)
            {
                return;
            }

            try
            {
                for (int i = 0; i < Uds.Rows.Count; i++)
                {
                    number = Rows[i].GetCellValue("Number").ToString();

                    if (number != string.Empty)
                    {
                        //辞書にキーがあるか？
                        if (errDicNumber.ContainsKey(number) == true)
                        {
                            // Once a number is listed, further rows with it are skipped, because
                            // the whole group is marked by value.
                            if (errList.IndexOf(number) == -1)
                            {
                                //最初に出現した行を調べる
                                int idx = Convert.ToInt32(errDicNumber[number]);

                                //名前のチェック
                                string shimei = Rows[idx].GetCellValue("shimei").ToString().Replace(" ", "").Replace("　", "");
                                // Half-width and full-width spaces are removed from both names, so
                                // "A B" and "AB" count as the same name.
                                string shimei2 = Rows[i].GetCellValue("shimei").ToString().Replace(" ", "").Replace("　", "");
                                // The same number under different names is a duplicate without
                                // looking at the keys.
                                if (shimei != shimei2)
                                {
                                    errList.Add(number);
                                }
                                else
                                {
                                    // With equal names, the pair is a duplicate unless one of
                                    // three exemptions holds. For example, if the first row has
                                    // SubKey "S1" and this row has no SubKey and Key "K2", the
                                    // pair is exempt. With Key "S1" it is a duplicate unless this
                                    // row's ViewIndex is "12".
                                    string viewidx = Rows[idx].GetCellValue("ViewIndex").ToString();
                                    string key = Rows[idx].GetCellValue("Key").ToString();
                                    string subkey = Rows[idx].GetCellValue("SubKey").ToString();
                                    string viewidx2 = Rows[i].GetCellValue("ViewIndex").ToString();
                                    string key2 = Rows[i].GetCellValue("Key").ToString();
                                    string subkey2 = Rows[i].GetCellValue("SubKey").ToString();

                                    //一方のみSubKeyがあり、もう一方のKeyと異なる場合は判定対象外
                                    if (subkey != "" && subkey2 == "" && subkey != key2)
                                    {
                                    }
                                    else if (subkey == "" && subkey2 != "" && key != subkey2)
                                    {
                                    }
                                    //SubKeyが異なり、一方がViewIndex：１２でもう一方にSubKeyがある場合は判定対象外
                                    else if (subkey != subkey2
                                        && ((viewidx == "12" && subkey2 != "") || (viewidx2 == "12" && subkey != "")))
                                    {
                                    }
                                    else
                                    {
                                        errList.Add(number);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The row index is stored as a string and converted back with
                            // Convert.ToInt32 when a later row matches.
                            errDicNumber.Add(number, i.ToString());
                        }
                    }
                }

                //重複セットを外す
                for (int i = 0; i < Uds.Rows.Count; i++)
                {
                    number = Rows[i].GetCellValue("Number").ToString();


                    if (number != "" &&
                        Rows[i].GetCellValue("Bikou").ToString() != "番号誤り"
                        )
                    {
                        // Because marking is by number value, every row in the group, including
                        // the first, gets the duplicate marker.
                        if (errList.IndexOf(number) == -1)
                        {
                            Rows[i].Cells["Bikou"].Value = "";
                        }
                        else
                        {
                            Rows[i].Cells["Bikou"].Value = "重複";
                        }
                    }
                }

                if (ActiveCell != null)
                {
                    // True only when the active cell's text equals a listed number; with no active
                    // cell, the flag keeps its previous value.
                    IsShowMessageDoubleCheck = !(errList.IndexOf(ActiveCell.Text) == -1);
                }

            }
            catch
            { }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}

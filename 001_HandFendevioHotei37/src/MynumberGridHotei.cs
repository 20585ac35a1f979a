/*
 * Grid for linking ledger rows to identification numbers that replaces the base grid's save-time
 * number validation and duplicate detection. IsNumberErrKobetu checks one row's Number by its
 * length and check digit, and writes the "番号誤り" marker to Bikou or clears it. SetDoubleCheck
 * compares every pair of rows and writes the "重複" marker, leaving rows that already carry "番号誤り"
 * as they are. A number repeated only among rows with the same Key is not flagged as a duplicate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms; 

using Infragistics.Win.UltraWinGrid;

using Hand.Fendevio.Lambda.MyNumberInput;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 番号項目を使用する帳簿紐付け用のグリッド
    /// 保存時のチェック処理を変更したもの
    /// </summary>
    public class MynumberGridHotei : MynumberGrid
    {
        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MynumberGridHotei()
        {
            // Creates the components container that Dispose releases.
            InitializeComponent();
        }

        /// <summary>
        /// 保存時のチェックをかある場合は、ここをオーバーライドして、処理を組み替える
        /// </summary>
        public override void IsNumberErrKobetu(UltraGridRow gridRow_)
        {
            // 番号誤り検査
            bool isError = false;
            int errPos = 0;

            //マイナンバー
            if (gridRow_.Cells["Number"].Text.Length == 13)
            {
                //検査 Trueは数字チェック付き
                if (CheckDigit.CheckNumber(gridRow_.Cells["Number"].Text, true, ref errPos) != CheckDigit.CheckNumResult.OK)
                {
                    isError = true;
                }
            }
            //法人番号
            else if (gridRow_.Cells["Number"].Text.Length == 12)
            {
                //検査 Falseは数字チェック無し
                if (CheckDigit.CheckNumber(gridRow_.Cells["Number"].Text, false, ref errPos) != CheckDigit.CheckNumResult.OK)
                {
                    isError = true;
                }
            }
            else
            {
                // Any other length, including an empty cell, counts as a number error.
                isError = true;
            }

            // A valid number clears Bikou, which also drops any duplicate marker this row held
            // before.
            gridRow_.Cells["Bikou"].Value = isError ? "番号誤り" : string.Empty;
        }

        /// <summary>
        /// 番号の重複チェック。
        /// 電子申請で使用する番号は、親子で同一番号を使用するため、
        /// Keyが同じ行との重複は対象外とする。
        /// </summary>
        public override void SetDoubleCheck()
        {

            List<int> errList = new List<int>();

            // When duplicate checking is off, no Bikou cell and no message flag is touched.
            if (!IsDoubleCheck)
            {
                return;
            }

            try
            {

                for (int i = 0; i < Uds.Rows.Count; i++)
                {
                    // errcnt and hitcnt hold the row index, not a count; they act as flags for a
                    // same-Key match and a different-Key match.
                    int errcnt = -1;
                    int hitcnt = -1;
                    for (int j = 0; j < Uds.Rows.Count; j++)
                    {
                        //空白は比較対象外とする
                        if (i != j
                            && Rows[i].GetCellValue("Number").ToString() != string.Empty
                            && Rows[i].GetCellValue("Number").ToString() == Rows[j].GetCellValue("Number").ToString()
                            )
                        {
                            if (Rows[i].GetCellValue("Key").ToString() == Rows[j].GetCellValue("Key").ToString())
                            {
                                errcnt = i;
                            }
                            else
                            {
                                hitcnt = i;
                            }
                        }
                    }

                    // A row is flagged only if some row with a different Key has its number and no
                    // other row with the same Key does. For Number N on rows A (Key 1), B (Key 1)
                    // and C (Key 2), A and B are not flagged because they match each other, while
                    // C is flagged.
                    if (errcnt < 0 && hitcnt > -1)
                    {
                        errList.Add(i);
                    }
                }

                for (int i = 0; i < Uds.Rows.Count; i++)
                {
                    // Rows with an empty Number or the "番号誤り" marker are skipped, so the
                    // number-error marker wins over the duplicate marker.
                    if (Rows[i].GetCellValue("Number").ToString() != ""
                        && Rows[i].GetCellValue("Bikou").ToString() != "番号誤り")
                    {
                        if (errList.IndexOf(i) == -1)
                        {
                            Rows[i].Cells["Bikou"].Value = "";
                        }
                        else
                        {
                            Rows[i].Cells["Bikou"].Value = "重複";
                        }
                    }
                }

                // Once marking finishes, this override always clears the message flag.
                IsShowMessageDoubleCheck = false;

            }

            catch
            {}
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

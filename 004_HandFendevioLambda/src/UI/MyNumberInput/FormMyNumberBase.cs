using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Infragistics.Win.UltraWinDataSource;
using Hand.Fendevio.FendevioLog;

namespace Hand.Fendevio.Lambda.MyNumberInput
{
    /// <summary>
    /// マイナンバー入力ダイアログの基本クラス。
    /// 番号は D.CipherD.T の NUMBER1 テーブル（mynumber_id・mynumber）に保存します。
    /// 保存（MynumberDataSave）と確認一覧（CfmListPreview）の手順を持ち、各段階を派生クラスが実装します。
    /// </summary>
    public class FormMyNumberBase : FormBase
    {
        /// <summary>データ</summary>
        protected DataManager D;
        /// <summary>データ（D と同じ）</summary>
        protected DataManager dataManager;
        /// <summary>製品個別のメッセージ</summary>
        protected MahoujinCommon2.MessageManager messageManagerKobetu;
        /// <summary>選択中のタブのグリッド</summary>
        protected MynumberGrid activeGrid;
        /// <summary>このダイアログで新しく作った番号ID</summary>
        protected List<string> newMynumberIDList = new List<string>();
        /// <summary>このダイアログで新しく作った訂正用の番号ID</summary>
        protected List<string> newTeiseiMynumberIDList = new List<string>();

        public FormMyNumberBase()
        {
        }

        public FormMyNumberBase(DataManager dataManager_)
        {
            this.D = dataManager_;
            this.dataManager = dataManager_;
            this.MessageMan = dataManager_.MessageMan;
            this.MessageManKobetu = dataManager_.MessageManKobetu;
            this.messageManagerKobetu = dataManager_.MessageManKobetu;
        }

        /// <summary>番号の保存先（NUMBER1 テーブル）があるか</summary>
        protected bool IsNUMBER1Table
        {
            get { return this.D != null && this.D.CipherD != null && this.D.CipherD.T != null && this.D.CipherD.T.Tables.IndexOf("NUMBER1") != -1; }
        }

        #region 派生クラスが実装する段階
        /// <summary>番号が１つでも入力されているか</summary>
        protected virtual bool CheckMynumberInput()
        {
            return false;
        }

        /// <summary>保存の前に、番号の入力されなかった新しい番号IDをデータから消します</summary>
        protected virtual void ClearNotEnteredIDFromLambda()
        {
        }

        /// <summary>保存の前の再計算</summary>
        protected virtual void CalculatePreSave()
        {
        }

        /// <summary>グリッドの番号を NUMBER1 テーブルに書きます</summary>
        protected virtual void MynumberTableSave()
        {
        }

        /// <summary>保存の後の処理（beforeSave_ は保存前の NUMBER1）</summary>
        protected virtual void After_MynumberTableSave(DataTable beforeSave_)
        {
        }

        /// <summary>保存の後で、消した番号IDをデータに戻します</summary>
        protected virtual void ResetNotEnteredIDFromLambda()
        {
        }

        /// <summary>確認一覧のデータを作ります</summary>
        protected virtual void MakeDataSet(DataSet dataSet_)
        {
        }

        /// <summary>確認一覧をプレビューします</summary>
        protected virtual void MynumberCfmListPreview(DataSet dataSet_)
        {
        }
        #endregion

        /// <summary>
        /// 番号を保存します。番号が１つも入力されていなければ何もせず false を返します。
        /// </summary>
        protected bool MynumberDataSave()
        {
            if (!this.CheckMynumberInput())
            {
                return false;
            }
            DataTable beforeSave = this.IsNUMBER1Table ? this.D.CipherD.T.Tables["NUMBER1"].Copy() : new DataTable("NUMBER1");
            this.ClearNotEnteredIDFromLambda();
            try
            {
                this.CalculatePreSave();
                this.MynumberTableSave();
                this.D.CipherD.Modified = true;
                this.After_MynumberTableSave(beforeSave);
            }
            finally
            {
                this.ResetNotEnteredIDFromLambda();
            }
            return true;
        }

        /// <summary>
        /// 確認一覧を作ってプレビューします。
        /// </summary>
        protected void CfmListPreview()
        {
            using (DataSet dataSet = new DataSet())
            {
                this.MakeDataSet(dataSet);
                this.MynumberCfmListPreview(dataSet);
            }
        }

        /// <summary>
        /// 削除日（日付の文字列）を一覧の行の Year・Month・Day に設定します。日付でなければ空にします。
        /// </summary>
        protected void SetDeleteDate(string deleteDay_, ref DataRow row_)
        {
            DateTime day;
            if (DateTime.TryParse(deleteDay_, out day))
            {
                row_["Year"] = day.Year.ToString();
                row_["Month"] = day.Month.ToString();
                row_["Day"] = day.Day.ToString();
            }
            else
            {
                row_["Year"] = "";
                row_["Month"] = "";
                row_["Day"] = "";
            }
        }

        /// <summary>
        /// 保存前の NUMBER1（beforeSave_）とグリッドの行（Key・Number）を比べ、番号の登録・変更・削除を
        /// マイナンバー利用のログに記録します（番号そのものは記録しません）。
        /// </summary>
        protected void WriteLogCall(DataTable beforeSave_, UltraDataSource uds_, string documentName_)
        {
            FendevioLogControl log = FendevioLogControl.IsFendevioLogControl;
            if (log == null || uds_ == null)
            {
                return;
            }
            Dictionary<string, string> before = new Dictionary<string, string>();
            if (beforeSave_ != null && beforeSave_.Columns.Contains("mynumber_id") && beforeSave_.Columns.Contains("mynumber"))
            {
                foreach (DataRow row in beforeSave_.Rows)
                {
                    before[Convert.ToString(row["mynumber_id"])] = Convert.ToString(row["mynumber"]);
                }
            }
            string dataId = this.D == null ? "" : this.D["X_DataID"].S;
            StringBuilder sb = new StringBuilder();
            foreach (UltraDataRow row in uds_.Rows)
            {
                string key = Convert.ToString(row.GetCellValue("Key"));
                string number = Convert.ToString(row.GetCellValue("Number"));
                string oldNumber;
                bool existed = before.TryGetValue(key, out oldNumber) && oldNumber != "";
                string operation;
                if (!existed && number != "") operation = "登録";
                else if (existed && number == "") operation = "削除";
                else if (existed && number != oldNumber) operation = "変更";
                else continue;
                sb.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")).Append('\t')
                  .Append(Environment.UserName).Append('\t')
                  .Append("MyNumberInput").Append('\t')
                  .Append(FendevioLogCommon.RemoveAttentionString(dataId)).Append('\t')
                  .Append(operation).Append('\t')
                  .Append(FendevioLogCommon.RemoveAttentionString(documentName_)).Append('\t')
                  .Append(FendevioLogCommon.RemoveAttentionString(Convert.ToString(row.GetCellValue("No")))).Append('\t')
                  .Append(FendevioLogCommon.RemoveAttentionString(Convert.ToString(row.GetCellValue("shimei"))))
                  .Append(Environment.NewLine);
            }
            if (sb.Length > 0)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(log.FilePath));
                File.AppendAllText(log.FilePath, sb.ToString(), Encoding.UTF8);
            }
        }
    }
}

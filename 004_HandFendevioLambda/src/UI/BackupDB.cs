/*
 * A hand-written typed DataSet with one table, LOGLST, of six string columns, and a row class that
 * exposes each column as a string property. The table overrides GetRowType, NewRowFromBuilder and
 * CreateInstance, so NewRow returns LOGLSTRow and table clones and copies produce LOGLSTDataTable.
 * A row from NewLOGLSTRow joins the table only after AddLOGLSTRow.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// バックアップ・リストアの記録（型付き DataSet）。表 LOGLST に１ファイル１行を記録します。
    /// </summary>
    public class BackupDB : DataSet
    {
        private readonly LOGLSTDataTable tableLOGLST;

        public BackupDB()
        {
            this.DataSetName = "BackupDB";
            this.tableLOGLST = new LOGLSTDataTable();
            this.Tables.Add(this.tableLOGLST);
        }

        public LOGLSTDataTable LOGLST
        {
            get { return this.tableLOGLST; }
        }

        /// <summary>表 LOGLST（DATE 処理日時・KUBUN 区分・NAME 名称・EXT1 拡張項目・FILENAME ファイル名・RESULT 結果）</summary>
        public class LOGLSTDataTable : DataTable
        {
            public LOGLSTDataTable()
                : base("LOGLST")
            {
                foreach (string c in new[] { "DATE", "KUBUN", "NAME", "EXT1", "FILENAME", "RESULT" })
                {
                    // DefaultValue "" makes unset columns hold "" rather than DBNull, which the
                    // string casts in LOGLSTRow depend on.
                    this.Columns.Add(c, typeof(string)).DefaultValue = "";
                }
            }

            public LOGLSTRow NewLOGLSTRow()
            {
                // The cast succeeds because NewRowFromBuilder builds a LOGLSTRow.
                return (LOGLSTRow)this.NewRow();
            }

            public void AddLOGLSTRow(LOGLSTRow row_)
            {
                this.Rows.Add(row_);
            }

            protected override Type GetRowType()
            {
                return typeof(LOGLSTRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder_)
            {
                return new LOGLSTRow(builder_);
            }

            protected override DataTable CreateInstance()
            {
                // Used when the table is cloned or copied, so the copy keeps the typed rows.
                return new LOGLSTDataTable();
            }
        }

        /// <summary>LOGLST の行</summary>
        public class LOGLSTRow : DataRow
        {
            /// <summary>
            /// Internal, so rows are created through the table's builder rather than directly.
            /// </summary>
            internal LOGLSTRow(DataRowBuilder builder_)
                : base(builder_)
            {
            }

            /// <summary>
            /// Each getter casts the stored value to string and relies on the "" default; a DBNull
            /// stored in the column would not cast.
            /// </summary>
            public string DATE { get { return (string)this["DATE"]; } set { this["DATE"] = value; } }
            public string KUBUN { get { return (string)this["KUBUN"]; } set { this["KUBUN"] = value; } }
            public string NAME { get { return (string)this["NAME"]; } set { this["NAME"] = value; } }
            public string EXT1 { get { return (string)this["EXT1"]; } set { this["EXT1"] = value; } }
            public string FILENAME { get { return (string)this["FILENAME"]; } set { this["FILENAME"] = value; } }
            public string RESULT { get { return (string)this["RESULT"]; } set { this["RESULT"] = value; } }
        }
    }
}

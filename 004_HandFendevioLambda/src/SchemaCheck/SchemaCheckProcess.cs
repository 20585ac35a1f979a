/*
 * Loads tab-separated rules into forms, items and table relations, then checks the DataManager's
 * data against them. Check walks each form: items with no detail key are checked once per form,
 * and items with at least one detail key once per row of the form's record table, in VIEWIDX order
 * when that column exists. For each element, CheckItem tests the condition, clones the Detail,
 * lets ChangeDetailItem adjust it, and gathers the values. It then runs the required check and,
 * only if that passes, the size check, adding at most one error. Rows in other tables are found by
 * walking Relations from the record row. LoadRules must run before Check, because both rule lists
 * start empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using SchemaCheck.Schemas.Relation;
using SchemaCheck.Schemas.Table;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 帳票チェックの処理。ルール（帳票・要素・表の関連）に従ってデータの帳票のレコードを順に調べ、
    /// 要素ごとに製品のコールバック（ChangeDetailItem → CheckRequired → CheckMojiSize）を呼び、
    /// エラーを集めて AfterExecute に渡す。
    /// <para>
    /// ルールはタブ区切りのテキスト（# から行末は注釈）：
    ///   R  子の表.列  親の表.列                                     … 表の関連（レコードから他の表の行を引く）
    ///   F  帳票ID  レコードの表  名前の列（;区切り）                 … 帳票（単一項目だけならレコードの表は空）
    ///   D  項目（;区切り）  名前  必須  条件付き  数字の桁  バイト  条件 … 直前の F の要素
    /// 必須・条件付きは T（対象）・M（必須）・H（非表示）の組み合わせ（空なら T）。条件は「キー=値」。
    /// </para>
    /// </summary>
    public class SchemaCheckProcess
    {
        /// <summary>
        /// Source of every value: its indexer gives single-item values, and T is the DataSet that
        /// holds the record, related and MainMenu tables.
        /// </summary>
        private readonly DataManager _d;

        public SchemaCheckProcess(DataManager dataManager_)
        {
            this._d = dataManager_;
            this.Forms = new List<FormSchema>();
            this.Relations = new List<RelationSchema>();
        }

        /// <summary>帳票のルール</summary>
        public List<FormSchema> Forms { get; private set; }

        /// <summary>表の関連</summary>
        public List<RelationSchema> Relations { get; private set; }

        /// <summary>要素の属性を切り替える（製品）</summary>
        public ChangeDetailItemHandler ChangeDetailItem;

        /// <summary>必須の検査（製品。無ければ SchemaUtility.CheckRequired）</summary>
        public CheckRequiredHandler CheckRequired;

        /// <summary>文字サイズ・書式の検査（製品。無ければ SchemaUtility.CheckMojiSize）</summary>
        public CheckMojiSizeHandler CheckMojiSize;

        /// <summary>検査の後の処理（製品）</summary>
        public AfterExecuteHandler AfterExecute;

        #region ルール

        /// <summary>ルールのテキストを読む</summary>
        public void LoadRules(TextReader reader_)
        {
            // Holds the latest F line; each D line is added to it, and a D before any F is a rule
            // error.
            FormSchema form = null;
            string line;
            // Counts every physical line, including blank and comment-only ones, so the number in
            // an error message matches the line in the text.
            int no = 0;
            while ((line = reader_.ReadLine()) != null)
            {
                no++;
                int sharp = line.IndexOf('#');
                // Everything from the first # is dropped, so a # cannot appear inside a value.
                if (sharp >= 0) line = line.Substring(0, sharp);
                if (line.Trim() == "") continue;
                string[] c = line.Split('\t');
                // Cells are trimmed, so spaces around tabs are ignored; an empty cell and a
                // missing one both read as "" through Column.
                for (int i = 0; i < c.Length; i++) c[i] = c[i].Trim();
                switch (c[0])
                {
                    case "R":
                        // Example: "R\tChild.PId\tParent.Id" gives child = [Child, PId] and parent
                        // = [Parent, Id]; a cell with no dot or with two dots fails the length
                        // test.
                        string[] child = Column(c, 1).Split('.');
                        string[] parent = Column(c, 2).Split('.');
                        if (child.Length != 2 || parent.Length != 2) throw RuleError(no, line);
                        this.Relations.Add(new RelationSchema(child[0], child[1], parent[0], parent[1]));
                        break;
                    case "F":
                        if (Column(c, 1) == "") throw RuleError(no, line);
                        string names = Column(c, 3);
                        // An empty name cell gives an empty array rather than [""]; the record
                        // table cell may be empty for a form with single items only.
                        form = new FormSchema(Column(c, 1), Column(c, 2), names == "" ? new string[0] : names.Split(';'));
                        this.Forms.Add(form);
                        break;
                    case "D":
                        // Only the field cell is required; the name, attributes, sizes and
                        // condition fall back to "", T, 0 and always.
                        if (form == null || Column(c, 1) == "") throw RuleError(no, line);
                        Detail d = new Detail();
                        d.Fields = Column(c, 1);
                        d.Mei = Column(c, 2);
                        d.Required = ParseTargets(Column(c, 3));
                        d.Target = ParseTargets(Column(c, 4));
                        d.SizeN = ParseInt(Column(c, 5));
                        d.SizeL = ParseInt(Column(c, 6));
                        form.Items.Add(new ItemSchema(d, Column(c, 7)));
                        break;
                    default:
                        // Any other first cell, lowercase letters included, stops loading with the
                        // line number; rules read before it stay in the lists.
                        throw RuleError(no, line);
                }
            }
        }

        private static string Column(string[] c_, int i_)
        {
            // Missing trailing cells read as "", so short lines are accepted.
            return i_ < c_.Length ? c_[i_] : "";
        }

        private static int ParseInt(string s_)
        {
            // Empty means 0 (check off); non-numeric text throws FormatException without the line
            // number. A negative value parses, and because the checks test > 0 it also turns the
            // check off.
            return s_ == "" ? 0 : int.Parse(s_, CultureInfo.InvariantCulture);
        }

        private static STargets ParseTargets(string s_)
        {
            // Empty means Target only. Letters combine in any order and repeat harmlessly, e.g.
            // "MT" gives 3; any other character, lowercase included, throws.
            if (s_ == "") return STargets.Target;
            STargets t = 0;
            foreach (char ch in s_)
            {
                switch (ch)
                {
                    case 'T': t |= STargets.Target; break;
                    case 'M': t |= STargets.MustInput; break;
                    case 'H': t |= STargets.Hide; break;
                    default: throw new FormatException("帳票チェックのルール：属性 " + s_ + " が正しくありません。");
                }
            }
            return t;
        }

        private static Exception RuleError(int no_, string line_)
        {
            return new FormatException(string.Format("帳票チェックのルール {0} 行目が正しくありません：{1}", no_, line_));
        }

        #endregion

        #region 実行

        /// <summary>検査し、エラーを AfterExecute に渡す（isReCalc_ なら表示の前に再計算させる）</summary>
        public SchemaErrorClass[] Execute(bool isReCalc_)
        {
            SchemaErrorClass[] errors = this.Check();
            // AfterExecute is optional; the same array is returned, so callers without a callback
            // still get the errors.
            if (this.AfterExecute != null) this.AfterExecute(isReCalc_, errors);
            return errors;
        }

        /// <summary>すべての帳票を検査し、エラーの一覧を返す</summary>
        public SchemaErrorClass[] Check()
        {
            List<SchemaErrorClass> errors = new List<SchemaErrorClass>();
            foreach (FormSchema form in this.Forms)
            {
                string formName = this.GetFormName(form.Id);

                // 単一項目だけの要素は帳票に 1 回
                foreach (ItemSchema item in form.Items)
                {
                    // Single-item elements get a null row, record number 0 and an empty record
                    // name.
                    if (!HasDetailKey(item.Detail.Fields)) this.CheckItem(form, formName, item, null, 0, "", errors);
                }

                // 明細の要素はレコードごと
                if (form.RecordTable == "") continue;
                // If the table is not in the DataSet, the indexer returns null and this form's
                // detail elements are skipped without an error.
                DataTable table = this._d.T.Tables[form.RecordTable];
                if (table == null) continue;
                // Select leaves out deleted rows; sorting by VIEWIDX makes record numbers follow
                // display order rather than insertion order.
                DataRow[] records = table.Columns.Contains("VIEWIDX") ? table.Select("", "VIEWIDX") : table.Select();
                for (int i = 0; i < records.Length; i++)
                {
                    string recordName = this.GetRecordName(form, records[i]);
                    foreach (ItemSchema item in form.Items)
                    {
                        // i + 1 makes record numbers start at 1, leaving 0 for single items.
                        if (HasDetailKey(item.Detail.Fields)) this.CheckItem(form, formName, item, records[i], i + 1, recordName, errors);
                    }
                }
            }
            return errors.ToArray();
        }

        private void CheckItem(FormSchema form_, string formName_, ItemSchema item_, DataRow record_, int recordNo_, string recordName_, List<SchemaErrorClass> errors_)
        {
            // The condition reads single-item values only and ignores the record, so a false
            // condition skips the element for every record.
            if (!this.IsCondition(item_.Condition)) return;

            Detail detail = item_.Detail.Clone();
            if (this.ChangeDetailItem != null) this.ChangeDetailItem(ref detail, record_);
            // The callback can set Usable to false to drop the element for this record only.
            if (!detail.Usable) return;

            // Every key becomes a CheckData, including empty ones from ";;", whose value is "".
            string[] keys = detail.Fields.Split(';');
            CheckData[] data = new CheckData[keys.Length];
            bool isNum = false;
            bool first = true;
            for (int i = 0; i < keys.Length; i++)
            {
                object v = this.GetValue(keys[i], record_);
                data[i] = new CheckData(keys[i], FormatValue(v));
                // Only the first non-empty key decides isNum; with "A;B", a numeric A makes the
                // whole element numeric even if B is text.
                if (first && keys[i] != "")
                {
                    isNum = this.IsNumber(keys[i], v);
                    first = false;
                }
            }

            STargets attribute = detail.Attribute;
            string message = "";
            // The required check runs only when the union has MustInput and lacks Hide.
            if ((attribute & STargets.Hide) == 0 && (attribute & STargets.MustInput) == STargets.MustInput)
            {
                message = this.CheckRequired != null ? this.CheckRequired(detail, data, isNum) : SchemaUtility.CheckRequired(data, isNum);
            }
            // The size check runs only when the required check passed, so one element yields at
            // most one message.
            if (string.IsNullOrEmpty(message))
            {
                // The default check examines only data[0], the first key's value, even when Fields
                // lists several keys.
                message = this.CheckMojiSize != null ? this.CheckMojiSize(detail, attribute, data)
                    : SchemaUtility.CheckMojiSize(data[0], detail.SizeN, detail.SizeL, attribute, detail.IsHide);
            }
            if (string.IsNullOrEmpty(message)) return;

            SchemaErrorClass e = new SchemaErrorClass();
            e.Form = form_.Id;
            e.FormName = formName_;
            e.RecordNo = recordNo_;
            e.RecordName = recordName_;
            e.Fields = detail.Fields;
            e.Mei = detail.Mei;
            e.Message = message;
            // Example: Fields ";X;Y" with an empty DesField gives MoveField "X".
            e.MoveField = detail.DesField != "" ? detail.DesField : FirstKey(detail.Fields);
            // MoveRow is reached from the record through Relations; for single items record_ is
            // null, so MoveRow is null.
            e.MoveRow = Rows.IsDetailKey(e.MoveField) ? this.GetRelatedRow(record_, Rows.GetTableName(e.MoveField)) : null;
            errors_.Add(e);
        }

        /// <summary>条件（"キー=値"）が成り立つか（空なら成り立つ）</summary>
        private bool IsCondition(string condition_)
        {
            if (condition_ == "") return true;
            int eq = condition_.IndexOf('=');
            // eq <= 0 rejects a missing "=" and an empty key. "Key=1" compares the Key value's S
            // with "1"; "Key=" compares it with "".
            if (eq <= 0) throw new FormatException("帳票チェックのルール：条件 " + condition_ + " が正しくありません。");
            return this._d[condition_.Substring(0, eq).Trim()].S == condition_.Substring(eq + 1).Trim();
        }

        #endregion

        #region 値と行

        /// <summary>キーの値（明細キーはレコードに関連する行の列、空のキーは ""）</summary>
        private object GetValue(string key_, DataRow record_)
        {
            // An empty key yields "" without reading any data.
            if (key_ == "") return "";
            if (!Rows.IsDetailKey(key_)) return this._d[key_].D;
            string tableName = Rows.GetTableName(key_);
            string column = Rows.GetColumnName(key_);
            this._d.GetDetailTable(key_, tableName, column);
            // Without a record, the table's current row is used; with a record, the row is reached
            // from it through Relations.
            DataRow row = record_ == null ? this._d.GetCurrentRow(tableName) : this.GetRelatedRow(record_, tableName);
            // No row gives null, which FormatValue turns into "".
            return row == null ? null : row[column];
        }

        /// <summary>数値の要素か（明細は列の型、単一項目は値の型）</summary>
        private bool IsNumber(string key_, object value_)
        {
            Type t;
            if (Rows.IsDetailKey(key_))
            {
                // For detail keys the column's DataType decides, so an empty cell still counts as
                // numeric.
                t = this._d.T.Tables[Rows.GetTableName(key_)].Columns[Rows.GetColumnName(key_)].DataType;
            }
            else
            {
                // For single items a null value is treated as a string.
                t = value_ == null ? typeof(string) : value_.GetType();
            }
            // Only these six types count; float, uint and others are treated as text.
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(decimal) || t == typeof(double);
        }

        /// <summary>
        /// レコードの行から、表の関連をたどって表 tableName_ の行を得る（無ければ null。複数なら VIEWIDX 順の最初）。
        /// </summary>
        public DataRow GetRelatedRow(DataRow record_, string tableName_)
        {
            if (record_ == null) return null;
            return this.FindRelated(record_, tableName_, new List<string>());
        }

        /// <summary>
        /// Depth-first search over Relations, followed in both directions. Example: the record is
        /// in A, and relations are B.aid=A.id and C.bid=B.id; asking for C goes from A to the first
        /// B row whose aid matches, then to the first C row whose bid matches.
        /// </summary>
        private DataRow FindRelated(DataRow row_, string tableName_, List<string> visited_)
        {
            string current = row_.Table.TableName;
            // Asking for the record's own table returns the record itself.
            if (current == tableName_) return row_;
            // Tables on the current path are skipped, which keeps cyclic relations from looping.
            visited_.Add(current);
            foreach (RelationSchema r in this.Relations)
            {
                DataRow next = null;
                if (r.ChildTable == current && !visited_.Contains(r.ParentTable))
                {
                    next = this.FindRow(r.ParentTable, r.ParentColumn, row_[r.ChildColumn]);
                }
                else if (r.ParentTable == current && !visited_.Contains(r.ChildTable))
                {
                    next = this.FindRow(r.ChildTable, r.ChildColumn, row_[r.ParentColumn]);
                }
                // Only the first matching row of each relation is followed; if it leads nowhere,
                // other matching rows are not tried.
                if (next == null) continue;
                DataRow found = this.FindRelated(next, tableName_, visited_);
                if (found != null) return found;
            }
            // Removed on the way back, so another branch may pass through this table again.
            visited_.Remove(current);
            return null;
        }

        private DataRow FindRow(string tableName_, string column_, object value_)
        {
            DataTable table = this._d.T.Tables[tableName_];
            if (table == null || !table.Columns.Contains(column_)) return null;
            // Both sides go through FormatValue, so an int 5 matches a string "5", and DBNull
            // matches an empty value.
            string key = FormatValue(value_);
            DataRow[] rows = table.Columns.Contains("VIEWIDX") ? table.Select("", "VIEWIDX") : table.Select();
            foreach (DataRow row in rows)
            {
                if (FormatValue(row[column_]) == key) return row;
            }
            return null;
        }

        /// <summary>帳票の名前（表 MainMenu の NAME、無ければ ID）</summary>
        private string GetFormName(string id_)
        {
            DataTable menu = this._d.T.Tables["MainMenu"];
            if (menu != null && menu.Columns.Contains("ID") && menu.Columns.Contains("NAME"))
            {
                foreach (DataRow row in menu.Rows)
                {
                    // Deleted rows are skipped because reading their fields throws. The first row
                    // with this ID and a non-empty NAME wins.
                    if (row.RowState != DataRowState.Deleted && row["ID"].ToString() == id_ && row["NAME"].ToString() != "") return row["NAME"].ToString();
                }
            }
            return id_;
        }

        private string GetRecordName(FormSchema form_, DataRow record_)
        {
            List<string> names = new List<string>();
            foreach (string c in form_.NameColumns)
            {
                // Missing columns are skipped. Example: values "A" and "B" give "A B"; Trim
                // removes only the outer spaces left by empty values.
                if (record_.Table.Columns.Contains(c)) names.Add(FormatValue(record_[c]));
            }
            return string.Join(" ", names.ToArray()).Trim();
        }

        private static bool HasDetailKey(string fields_)
        {
            // One detail key is enough, so a mixed element is checked once per record.
            foreach (string key in fields_.Split(';'))
            {
                if (Rows.IsDetailKey(key)) return true;
            }
            return false;
        }

        private static string FirstKey(string fields_)
        {
            foreach (string key in fields_.Split(';'))
            {
                if (key != "") return key;
            }
            return "";
        }

        private static string FormatValue(object v_)
        {
            if (v_ == null || v_ == DBNull.Value) return "";
            if (v_ is bool) return (bool)v_ ? "1" : "0";
            // Invariant culture gives "." as the decimal point and no group separators, e.g.
            // 1234.5m becomes "1234.5". That matches the characters CheckMojiSize accepts and the
            // parsing in CheckRequired.
            return v_ is IFormattable ? ((IFormattable)v_).ToString(null, CultureInfo.InvariantCulture) : v_.ToString();
        }

        #endregion
    }
}

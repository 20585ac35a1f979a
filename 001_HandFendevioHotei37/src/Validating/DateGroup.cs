/*
 * Validates a Japanese era date stored in four columns of one DataTable row: era abbreviation,
 * year, month and day. A field name of the form "P1_P2_P3_P4" is mapped back to this group by
 * joining the first and third parts into the table name and taking the fourth part as the column;
 * EraFieldName builds a name in that form. Each public Check either reads all four values from the
 * row or substitutes one new value for the edited field. Both then call the private Check, which
 * treats an all-blank date as valid and shows message HOTEI112 for an invalid one.
 */
using System;
using System.Data;

using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Hotei37.Validating
{
    /// <summary>
    /// DateGroupクラスです。
    /// </summary>
    public class DateGroup
    {
        /// <summary>
        /// Full table name. It must have at least six characters, because EraFieldName splits it
        /// after the sixth.
        /// </summary>
        private string _tableName;

        private string _abbrevEraColumnName;    // 元号名を入力するカラムの名前
        private string _yearColumnName;         // 年を入力するカラムの名前
        private string _monthColumnName;        // 月を入力するカラムの名前
        private string _dayColumnName;          // 日を入力するカラムの名前

        /// <summary>
        /// 日付グループのテーブル名と各カラム名を設定します。
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="abbrevEraColumnName">元号名のカラム名</param>
        /// <param name="yearColumnName">年のカラム名</param>
        /// <param name="monthColumnName">月のカラム名</param>
        /// <param name="dayColumnName">日のカラム名</param>
        public DateGroup(string tableName, string abbrevEraColumnName, string yearColumnName, string monthColumnName, string dayColumnName)
        {
            _tableName = tableName;

            _abbrevEraColumnName = abbrevEraColumnName;
            _yearColumnName = yearColumnName;
            _monthColumnName = monthColumnName;
            _dayColumnName = dayColumnName;
        }

        /// <summary>
        /// フィールドが日付フィールドグループに含まれるか判定します。
        /// </summary>
        /// <param name="fieldName">フィールド名</param>
        /// <returns>フィールドが日付フィールドグループに含まれればtrue、そうでなければfalse</returns>
        public bool Contains(string fieldName)
        {
            // With table "T00001A", the field "T00001_D_A_Year" splits into four parts, and
            // "T00001" + "A" rebuilds the table name. The second part is never checked.
            string[] arr = fieldName.Split('_');

            if (arr.Length != 4) return false;

            if (_tableName != string.Format("{0}{1}", arr[0], arr[2])) return false;

            string columnName = arr[3];

            return columnName == _abbrevEraColumnName
                || columnName == _yearColumnName
                || columnName == _monthColumnName
                || columnName == _dayColumnName;
        }

        /// <summary>
        /// 日付グループが有効な日付であるか判定します。
        /// </summary>
        /// <param name="row">データ行</param>
        /// <param name="messageMan">messageManager</param>
        /// <param name="tyohyoName">帳票名</param>
        /// <param name="isShowMessage">メッセージを出すフラグ(出さないときはfalse)。既定はtrue。</param>
        /// <returns>有効な日付ならばtrue、そうでなければfalse</returns>
        public bool Check(DataRow row, MessageManager messageMan, string tyohyoName, bool isShowMessage = true)
        {
            string gengoShortString = row[_abbrevEraColumnName].ToString();
            // These are unboxing casts, so the year, month and day columns must hold int values; a
            // DBNull or any other type throws InvalidCastException.
            int year = (int)row[_yearColumnName];
            int month = (int)row[_monthColumnName];
            int day = (int)row[_dayColumnName];

            return Check(gengoShortString, year, month, day, messageMan, tyohyoName, isShowMessage);
        }

        /// <summary>
        /// 日付グループが有効な日付であるか判定します。
        /// 任意のフィールドの値は、データテーブル内の値の代わりに指定した値を用います。
        /// </summary>
        /// <param name="row">データ行</param>
        /// <param name="messageMan">messageManager</param>
        /// <param name="tyohyoName">帳票名</param>
        /// <param name="fieldName">日付フィールド名</param>
        /// <param name="value">値</param>
        /// <returns>有効な日付、または対象外ならばtrue、そうでなければfalse</returns>
        public bool Check(DataRow row, MessageManager messageMan, string tyohyoName, string fieldName, int value)
        {
            // Rows from other tables, and fields not shaped like this group's names, are outside
            // the group and count as valid, so a caller can run every group against any edit.
            if (row.Table.TableName != _tableName) return true;

            string[] arr = fieldName.Split('_');

            if (arr.Length != 4) return true;

            if (_tableName != string.Format("{0}{1}", arr[0], arr[2])) return true;

            string columnName = arr[3];

            // Only the column named by the field takes the new value; a field whose column matches
            // none of the four leaves all values from the row. For the era column, the int is
            // turned into an abbreviation through GengoShortString.
            string abbrevEraName = columnName == _abbrevEraColumnName ?
                Lambda.Utility.GengoShortString(value) : row[_abbrevEraColumnName].ToString();

            int year = columnName == _yearColumnName ? value : (int)row[_yearColumnName];
            int month = columnName == _monthColumnName ? value : (int)row[_monthColumnName];
            int day = columnName == _dayColumnName ? value : (int)row[_dayColumnName];

            // isShowMessage is not passed on, so this overload uses the default of true and shows
            // the message for an invalid date.
            return Check(abbrevEraName, year, month, day, messageMan, tyohyoName);
        }

        /// <summary>
        /// 有効な日付か判定します。
        /// 日付の全フィールドが空ならば有効（チェック対象外）です。
        /// </summary>
        /// <param name="abbrevEraName">元号略称</param>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <param name="messageMan">messageManager</param>
        /// <param name="tyohyoName">帳票名</param>
        /// <param name="isShowMessage">メッセージを出すフラグ(出さないときはfalse)。既定はtrue。</param>
        private bool Check(string abbrevEraName, int year, int month, int day, MessageManager messageMan, string tyohyoName, bool isShowMessage = true)
        {
            // 未入力の日付の場合はチェックしない
            if (HoteiUtility.IsBlankDateEntered(abbrevEraName, year, month, day)) return true;

            // 不正な日付の場合はエラーメッセージを出す
            if (HoteiUtility.IsInvalidDateEntered(abbrevEraName, year, month, day))
            {
                if (isShowMessage)
                {
                    // Detail display is switched on for this one message, and the caller's
                    // previous setting is put back afterwards.
                    bool isDetail = messageMan.IsDetailMessageDisp;
                    messageMan.IsDetailMessageDisp = true;
                    messageMan.MessageShow("HOTEI112", tyohyoName);
                    messageMan.IsDetailMessageDisp = isDetail;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// This is the reverse of the split in Contains: table "T00001A" with era column "Gengo"
        /// gives "T00001_D_A_Gengo". It throws if the table name is shorter than six characters.
        /// </summary>
        public string EraFieldName { get { return string.Format("{0}_D_{1}_{2}", _tableName.Substring(0, 6), _tableName.Substring(6), _abbrevEraColumnName); } }
    }
}

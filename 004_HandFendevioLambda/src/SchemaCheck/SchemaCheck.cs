/*
 * Defines the shared types for the form check: the element attribute flags, the rule element
 * (Detail), the value wrapper, the error record, the callback signatures, and the parsed
 * containers for forms, items and table relations. A Detail's Required and Target flags are ORed
 * into Attribute, and IsHide reads the Hide bit of that union, so a flag set in either property
 * takes effect. LoadRules builds Details inside ItemSchema objects, and CheckItem clones each one
 * per record before the ChangeDetailItem callback may edit it. RelationSchema entries only name
 * two columns; FindRelated follows them from the record table in either direction.
 */
using System;
using System.Data;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 要素の属性（組み合わせて使う）。Target＝検査の対象（入力があれば文字数・書式を検査）、
    /// MustInput＝必須、Hide＝非表示（今回の提出に無い項目。必須の検査をしない）。
    /// </summary>
    [Flags]
    public enum STargets
    {
        /// <summary>
        /// Each value is its own bit so they can be ORed; ParseTargets builds them from the letters
        /// T, M and H.
        /// </summary>
        Target = 1,
        MustInput = 2,
        Hide = 4,
    }

    /// <summary>
    /// 帳票チェックの要素（ルールの 1 行）。レコードごとに複製して製品の ChangeDetailItem に渡す。
    /// </summary>
    public class Detail
    {
        /// <summary>
        /// Both Required and Target start as Target only, so a new element gets the size and format
        /// check but is not required; SizeN and SizeL stay 0, which turns those checks off.
        /// </summary>
        public Detail()
        {
            this.Fields = "";
            this.Mei = "";
            this.DesField = "";
            this.Required = STargets.Target;
            this.Target = STargets.Target;
            this.Usable = true;
        }

        /// <summary>項目のキー（複数なら ";" 区切り。空のキーは値 "" の要素）</summary>
        public string Fields { get; set; }

        /// <summary>要素の名前（エラー一覧に表示する）</summary>
        public string Mei { get; set; }

        /// <summary>エラーを選んだ時に移る項目（空なら Fields の最初の項目）</summary>
        public string DesField { get; set; }

        /// <summary>必須の区分</summary>
        public STargets Required { get; set; }

        /// <summary>条件付きの区分（条件により必須・非表示になる）</summary>
        public STargets Target { get; set; }

        /// <summary>要素を使うか（false なら検査しない）</summary>
        public bool Usable { get; set; }

        /// <summary>数字の桁数の上限（0 なら数字の検査なし）</summary>
        public int SizeN { get; set; }

        /// <summary>バイト数の上限（全角 2・半角 1。0 なら検査なし）</summary>
        public int SizeL { get; set; }

        /// <summary>非表示の要素か（Required か Target に Hide がある）</summary>
        public bool IsHide
        {
            // Example: Required = Target|MustInput (3) and Target = Hide (4) give 7, whose Hide
            // bit is set, so the element is hidden even though it is marked required.
            get { return ((this.Required | this.Target) & STargets.Hide) == STargets.Hide; }
        }

        /// <summary>Required と Target を合わせた属性</summary>
        public STargets Attribute
        {
            // CheckItem tests this union for MustInput and Hide and passes it to the size check,
            // so the two properties never need to agree.
            get { return this.Required | this.Target; }
        }

        /// <summary>レコードごとの複製</summary>
        public Detail Clone()
        {
            // All members are strings, an enum, ints and a bool, so the shallow copy is
            // independent; a callback that edits the clone leaves the loaded rule unchanged for
            // the next record.
            return (Detail)this.MemberwiseClone();
        }
    }

    /// <summary>検査する値（Fields の 1 つのキーの値。数値は書式なしの文字列、未設定は ""）</summary>
    public class CheckData
    {
        /// <summary>
        /// Null arguments become "", so the checks can Trim and compare with "" without null tests.
        /// </summary>
        public CheckData(string fieldName_, string value_)
        {
            this.FieldName = fieldName_ ?? "";
            this.Value = value_ ?? "";
        }

        /// <summary>項目のキー</summary>
        public string FieldName { get; private set; }

        /// <summary>値</summary>
        public string Value { get; set; }
    }

    /// <summary>帳票チェックのエラー 1 件</summary>
    public class SchemaErrorClass
    {
        /// <summary>帳票（画面）の ID</summary>
        public string Form { get; set; }

        /// <summary>帳票の名前</summary>
        public string FormName { get; set; }

        /// <summary>レコードの番号（1 から。単一項目の帳票は 0）</summary>
        public int RecordNo { get; set; }

        /// <summary>レコードの名前（社員No・氏名など）</summary>
        public string RecordName { get; set; }

        /// <summary>要素のキー（Detail.Fields）</summary>
        public string Fields { get; set; }

        /// <summary>要素の名前</summary>
        public string Mei { get; set; }

        /// <summary>エラーの内容</summary>
        public string Message { get; set; }

        /// <summary>エラーを選んだ時に移る項目</summary>
        public string MoveField { get; set; }

        /// <summary>移る項目の行（単一項目なら null）</summary>
        public DataRow MoveRow { get; set; }

        /// <summary>
        /// One tab-separated line of form name, record name, element name and message; Form, Fields
        /// and the move target are not included.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}\t{1}\t{2}\t{3}", this.FormName, this.RecordName, this.Mei, this.Message);
        }
    }

    /// <summary>要素の属性を切り替える（row_ はレコードの行。単一項目の帳票は null）</summary>
    public delegate void ChangeDetailItemHandler(ref Detail detail_, DataRow row_);

    /// <summary>必須の検査。エラーの内容（無ければ ""）</summary>
    public delegate string CheckRequiredHandler(Detail detail_, CheckData[] data_, bool isNum_);

    /// <summary>文字サイズ・書式の検査。エラーの内容（無ければ ""）</summary>
    public delegate string CheckMojiSizeHandler(Detail detail_, STargets target_, CheckData[] data_);

    /// <summary>検査の後の処理（再計算・エラー一覧の表示）</summary>
    public delegate void AfterExecuteHandler(bool isReCalc_, SchemaErrorClass[] errorList_);
}

namespace SchemaCheck.Schemas.Table
{
    /// <summary>帳票のルール：帳票（画面）の ID、レコードの表、レコードの名前の列、要素</summary>
    public class FormSchema
    {
        /// <summary>
        /// A null table becomes "" and a null name list an empty array; an empty RecordTable makes
        /// Check skip the per-record pass for this form.
        /// </summary>
        public FormSchema(string id_, string recordTable_, string[] nameColumns_)
        {
            this.Id = id_;
            this.RecordTable = recordTable_ ?? "";
            this.NameColumns = nameColumns_ ?? new string[0];
            this.Items = new System.Collections.Generic.List<ItemSchema>();
        }

        public string Id { get; private set; }

        /// <summary>レコードの表（空なら単一項目だけの帳票）</summary>
        public string RecordTable { get; private set; }

        /// <summary>レコードの名前に使う列</summary>
        public string[] NameColumns { get; private set; }

        public System.Collections.Generic.List<ItemSchema> Items { get; private set; }
    }

    /// <summary>要素のルール：要素と、適用する条件（"キー=値"、空なら常に）</summary>
    public class ItemSchema
    {
        /// <summary>
        /// A null condition becomes "", which IsCondition treats as always true.
        /// </summary>
        public ItemSchema(Hand.Fendevio.SchemaCheck.Detail detail_, string condition_)
        {
            this.Detail = detail_;
            this.Condition = condition_ ?? "";
        }

        public Hand.Fendevio.SchemaCheck.Detail Detail { get; private set; }

        public string Condition { get; private set; }
    }
}

namespace SchemaCheck.Schemas.Relation
{
    /// <summary>表の関連：子の表.列 ＝ 親の表.列</summary>
    public class RelationSchema
    {
        /// <summary>
        /// FindRelated uses each entry both ways: from a child row it looks up ParentColumn in
        /// ParentTable, and from a parent row it looks up ChildColumn in ChildTable.
        /// </summary>
        public RelationSchema(string childTable_, string childColumn_, string parentTable_, string parentColumn_)
        {
            this.ChildTable = childTable_;
            this.ChildColumn = childColumn_;
            this.ParentTable = parentTable_;
            this.ParentColumn = parentColumn_;
        }

        public string ChildTable { get; private set; }
        public string ChildColumn { get; private set; }
        public string ParentTable { get; private set; }
        public string ParentColumn { get; private set; }
    }
}

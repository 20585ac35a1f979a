/*
 * Holds one part of a form: the layout lines in DrawItems, the rows and DataManager that supply
 * values, and hook delegates that callers may assign to adjust each item. The layout constructors
 * read an embedded layout resource from a form-data DLL through FormInfo. They parse each
 * non-comment line into an OutRecClass, store its string form, and take paper size, orientation
 * and title from that DLL's catalogue when it has an entry for the ID. While a page is drawn,
 * OnDataManager resolves an item's field name to a value and SetValue formats it into Text, and
 * OnEditData applies header, footer and my-number handling. HandDocument drives the pages by
 * setting PrintAction, CurPageNo and PrintableRect around each page and putting CurPageNo back to
 * 1 afterward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using MahoujinCipher = Hand.Fendevio.MahoujinCipher;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 印字クラス（帳票の1部分）。レイアウト（DrawItems）と、印字するデータ（DataRows / DataManager）と、
  /// 印字の途中で呼ぶフックを持つ。ページは 1～MaxPageNo。描画は DrawPage（DrawClass.Render.cs）。
  /// </summary>
  public partial class DrawClass
  {
    #region デリゲート

    /// <summary>条件ありの項目の判定（IsPrint・Text などを書き換える）。recno_ は0始まりの行番号。</summary>
    public delegate void judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_);
    /// <summary>値が0の項目を印字するか</summary>
    public delegate bool JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_);
    /// <summary>印字色の変更</summary>
    public delegate void InjiColor(ref OutRecClass outrec_);
    /// <summary>マイナンバーの取得（id_ は項目に入っているマイナンバーのID）</summary>
    public delegate string InvokeGetMynumber(ref OutRecClass outrec_, string id_, MahoujinCipher.CipherDataManager cipherD_);
    /// <summary>ページの最初に、データ行の番号（1始まり。0 は指定なし）を返す</summary>
    public delegate int DataRowNo();
    /// <summary>データの種類による編集</summary>
    public delegate void ProcessData(ref OutRecClass outrec_);

    /// <summary>
    /// The hooks are public fields that stay null unless a caller assigns them; the shown code
    /// checks onJyokenZero and onGetMynumber for null before calling them.
    /// </summary>
    public judgeJyoken onJudgeJyoken;
    public JyokenZero onJyokenZero;
    public InjiColor onInjiColor;
    public InvokeGetMynumber onGetMynumber;
    public DataRowNo onDataRowNo;
    public ProcessData onProcessData;

    #endregion

    /// <summary>印字するデータ行 [組][行]。レイアウトの XXX_D_n_Cmm は DataRows[n-1][行] の列 Cmm。</summary>
    public DataRow[][] DataRows;

    /// <summary>レイアウト（OutRecClass の文字列形式の並び）</summary>
    public List<string> DrawItems = new List<string>();

    /// <summary>
    /// Starts as printer output; HandDocument.OnBeginPrint overwrites it for every class before
    /// each print run.
    /// </summary>
    protected PrintAction printAction = PrintAction.PrintToPrinter;

    private string id;
    /// <summary>
    /// Both page counters start at 1, so a class that never sets MaxPageNo still produces one page.
    /// </summary>
    private int maxPageNo = 1;
    private int curPageNo = 1;
    /// <summary>
    /// Row number from the most recent OnDataManager call; OnEditData passes it on to
    /// onMyNumberPrintIsPrintSetting, so it refers to the row read last.
    /// </summary>
    private int currentRecNo;
    private PrinterConfig config;

    /// <summary>レイアウトを持たない印字クラス（DrawItems をコードで組み立てる）</summary>
    public DrawClass()
    {
      // These defaults stay in effect for classes built in code; the layout constructors overwrite
      // paper, orientation and titles only when the catalogue has an entry for the ID.
      PaperKind = PaperKind.A4;
      IsColor = true;
      DocumentName = "";
      DocumentNameForLog = "";
      TableName = "";
    }

    /// <summary>帳票データ DLL の帳票 id_ のレイアウトで作る</summary>
    public DrawClass(string id_, string printdll_, DataManager dm_) : this()
    {
      // DataManager is set before LoadLayout runs, and LoadLayout throws when the layout resource
      // is missing, so construction fails rather than yielding a class with no items.
      this.DataManager = dm_;
      LoadLayout(id_, printdll_);
    }

    /// <summary>帳票データ DLL の帳票 id_ のレイアウトで、DataSet（一覧表）を印字する</summary>
    public DrawClass(string id_, string printdll_, DataSet ds_) : this()
    {
      this.DataSetManager = ds_;
      LoadLayout(id_, printdll_);
    }

    private void LoadLayout(string id_, string printdll_)
    {
      this.id = id_;
      // The resource is looked up as "id_.LAYOUT" ignoring case. Null means the DLL has no such
      // resource, while a DLL that cannot be found throws FileNotFoundException from FormInfo.
      string layout = LoadLibrary(id_, printdll_, FormInfo.LayoutType);
      if (layout == null)
      {
        throw new ArgumentException(string.Format("帳票 {0} のレイアウトが {1} にありません。", id_, printdll_), "id_");
      }
      // Splitting on '\n' and then trimming also strips the '\r' of CRLF line ends, and lines that
      // are blank or start with '#' are skipped.
      foreach (string raw in layout.Split('\n'))
      {
        string line = raw.Trim();
        if (line.Length == 0 || line[0] == '#')
        {
          continue;
        }
        // 形式の誤りはここで分かるようにする
        DrawItems.Add(new OutRecClass(line).ToString());
      }
      // The catalogue is parsed once per DLL and cached. A null entry leaves the constructor
      // defaults of A4, portrait and empty titles.
      FormInfo.Entry entry = FormInfo.Find(id_, printdll_);
      if (entry != null)
      {
        PaperKind = entry.PaperKind;
        IsLandscape = entry.IsLandscape;
        DocumentName = entry.Title;
        DocumentNameForLog = entry.Title;
      }
    }

    #region プロパティ

    public DataManager DataManager { get; set; }

    /// <summary>一覧表の DataSet</summary>
    public DataSet DataSetManager { get; set; }

    /// <summary>帳票ID</summary>
    public string ID
    {
      get { return this.id; }
      set { this.id = value; }
    }

    public string DocumentName { get; set; }

    /// <summary>マイナンバーの印字ログに書く文書名</summary>
    public string DocumentNameForLog { get; set; }

    /// <summary>印刷の動作（プレビュー／プリンタ／ファイル）。HandDocument が印刷の始めに設定する。</summary>
    public virtual PrintAction PrintAction
    {
      get { return this.printAction; }
      set { this.printAction = value; }
    }

    /// <summary>ページ数</summary>
    public int MaxPageNo
    {
      get { return this.maxPageNo; }
      set { this.maxPageNo = value; }
    }

    /// <summary>印字中のページ（1始まり）</summary>
    public int CurPageNo
    {
      get { return this.curPageNo; }
      set { this.curPageNo = value; }
    }

    /// <summary>印刷する部数（1=提出用、4=控用）</summary>
    public int TargetFlags { get; set; }

    /// <summary>レイアウトが持つ部数（全項目の Target の和）</summary>
    public TargetClass Target
    {
      get
      {
        // Rebuilt on every read by parsing every DrawItems string and OR-ing the Target bits. For
        // example, items with Target 1 and 4 give 5. HandDocument reads this for each class every
        // time it builds its page list.
        TargetClass target = new TargetClass();
        foreach (string item in DrawItems)
        {
          target.Target |= new OutRecClass(item).Target.Target;
        }
        return target;
      }
    }

    public PaperKind PaperKind { get; set; }
    public bool IsLandscape { get; set; }

    /// <summary>カラーで印刷するか</summary>
    public bool IsColor { get; set; }

    /// <summary>カラーの帳票か（提出用をカラーで印字する）</summary>
    public bool IsColorForm
    {
      // Simply mirrors IsColor; there is no separate setting.
      get { return IsColor; }
    }

    /// <summary>税務署用（税務署印字項目を印字しない）</summary>
    public bool IsZeimu { get; set; }

    /// <summary>マイナンバーを印字したか（ログを書くか）</summary>
    public bool IsMyNumberWrite { get; set; }

    /// <summary>繰り返しブロックのテーブル（タグ名）</summary>
    public string TableName { get; set; }

    /// <summary>プリンタの印字可能範囲（1/100インチ）。HandDocument が設定する。</summary>
    public RectangleF PrintableRect { get; set; }

    /// <summary>プリンタの設定（OCR書体など）</summary>
    public PrinterConfig Config
    {
      get
      {
        // Created lazily on first read with PrintMode.プリンタ; there is no setter, so this is the
        // only mode this property can hold.
        if (this.config == null)
        {
          this.config = new PrinterConfig(PrintMode.プリンタ);
        }
        return this.config;
      }
    }

    #endregion

    #region ページ・データ

    /// <summary>次のページへ進む。最後のページの後は1ページ目に戻して false。</summary>
    public bool OnMorePage()
    {
      // With MaxPageNo 3, successive calls go 1→2 (true), 2→3 (true), then 3→1 (false). A
      // MaxPageNo of 1 or less returns false straight away and sets the page to 1.
      if (this.curPageNo < this.maxPageNo)
      {
        this.curPageNo++;
        return true;
      }
      this.curPageNo = 1;
      return false;
    }

    /// <summary>
    /// 項目の値を読んで Text に入れる。XXX_D_n_列 は DataRows[n-1][recno_] の列、帳票ID_列名 は DataRows[0][recno_] の列、
    /// それ以外は DataManager の項目（値がなければレイアウトの文字のまま）。
    /// </summary>
    public void OnDataManager(ref OutRecClass outrec_, int recno_)
    {
      // The row number is stored even when the item has no field name, so later my-number handling
      // sees the row of the item being processed.
      this.currentRecNo = recno_;
      string name = outrec_.FieldName == null ? "" : outrec_.FieldName.ToString();
      if (name.Length == 0)
      {
        return;
      }
      object value = null;
      // Example: "ABC_D_2_C05" splits into four parts, so slot 2 reads column C05 of
      // DataRows[1][recno_]. A name whose third part is not an integer, or whose DataRows is null,
      // falls through to the later checks.
      string[] parts = name.Split('_');
      int slot;
      if (parts.Length == 4 && parts[1] == "D" && int.TryParse(parts[2], out slot) && this.DataRows != null)
      {
        // 明細: 行がなければ空欄
        if (slot >= 1 && slot <= this.DataRows.Length && this.DataRows[slot - 1] != null
            && recno_ >= 0 && recno_ < this.DataRows[slot - 1].Length)
        {
          DataRow row = this.DataRows[slot - 1][recno_];
          if (row != null && row.RowState != DataRowState.Deleted && row.Table.Columns.Contains(parts[3]))
          {
            value = row[parts[3]];
          }
        }
        // On this detail path a missing slot, row or column, or a deleted row, leaves value null,
        // and SetValue then blanks the text instead of keeping the layout text.
        SetValue(ref outrec_, value, recno_);
        return;
      }
      // DataSet の帳票（CFMLST など）: 帳票ID_列名 は主の行の列
      if (parts.Length == 2 && parts[0] == this.ID && this.DataRows != null && this.DataRows.Length > 0 && this.DataRows[0] != null
          && recno_ >= 0 && recno_ < this.DataRows[0].Length && this.DataRows[0][recno_].Table.Columns.Contains(parts[1]))
      {
        // A two-part name whose first part equals ID, such as "ID_COL" for a class with ID "ID",
        // reads column COL of DataRows[0][recno_]. If that column is absent, the lookup falls
        // through to DataManager.
        SetValue(ref outrec_, this.DataRows[0][recno_][parts[1]], recno_);
        return;
      }
      // Without a DataManager the item keeps the text that came from the layout.
      if (this.DataManager == null)
      {
        return;
      }
      try
      {
        // An unknown field name raises ArgumentException and a null value is skipped, so in both
        // cases the layout text stays, unlike the detail path, which blanks it.
        value = this.DataManager[name].D;
      }
      catch (ArgumentException)
      {
        return;
      }
      if (value != null)
      {
        SetValue(ref outrec_, value, recno_);
      }
    }

    private void SetValue(ref OutRecClass outrec_, object value_, int recno_)
    {
      // Text is chosen by case: null or DBNull gives empty text, NUMBER items with numeric values
      // are formatted as decimals, DateTime values get a fixed date pattern, and anything else is
      // converted invariantly and optionally formatted.
      string text;
      if (value_ == null || value_ == DBNull.Value)
      {
        text = "";
      }
      else if (outrec_.Code == DrawCode.NUMBER && IsNumeric(value_))
      {
        // A zero prints as blank unless the item's ゼロ印刷 flag is set or onJyokenZero returns true
        // for it.
        decimal d = Convert.ToDecimal(value_, CultureInfo.InvariantCulture);
        if (d == 0 && !outrec_.Jyoken.ゼロ印刷 && !(this.onJyokenZero != null && this.onJyokenZero(outrec_.FieldName, this.DataManager, recno_)))
        {
          text = "";
          // 記号だけの書式（{0} のない fmt。例 fmt=ν）の項目は、0 では印字しない項目になる（印字クラスの判定にも回らない）
          outrec_.IsPrint = outrec_.IsPrint && (string.IsNullOrEmpty(outrec_.OutFormat.FormatString) || outrec_.OutFormat.FormatString.IndexOf('{') >= 0);
        }
        else
        {
          // Non-zero values are formatted as their absolute value and the sign goes to IsMinus
          // instead. For example, -1234567 with no format gives "1,234,567" with IsMinus true.
          // IsMinus is only assigned in this branch.
          string format = string.IsNullOrEmpty(outrec_.OutFormat.FormatString) ? "{0:#,0}" : outrec_.OutFormat.FormatString;
          text = string.Format(format, Math.Abs(d));
          outrec_.IsMinus = d < 0;
        }
      }
      else if (value_ is DateTime)
      {
        // Dates ignore the item's FormatString and always use the year/month/day pattern.
        text = ((DateTime)value_).ToString("yyyy/MM/dd");
      }
      else
      {
        // Text is converted with the invariant culture. The FormatString is applied only when the
        // text is non-empty, so a missing value never turns into bare format symbols. Non-numeric
        // values are formatted as their text.
        text = Convert.ToString(value_, CultureInfo.InvariantCulture);
        if (!string.IsNullOrEmpty(outrec_.OutFormat.FormatString) && text.Length > 0)
        {
          text = string.Format(outrec_.OutFormat.FormatString, IsNumeric(value_) ? value_ : text);
        }
      }
      // Text is replaced with a single-element array, so any extra lines the layout gave the item
      // are dropped.
      outrec_.Text = new string[] { text };
    }

    private static bool IsNumeric(object value_)
    {
      // Every built-in integer and floating type counts, plus strings that parse as invariant
      // decimals with NumberStyles.Number. For example, "1,234.5" and "-7" count, while "1e3" does
      // not, because that style has no exponent; char and bool do not count.
      return value_ is byte || value_ is short || value_ is int || value_ is long || value_ is decimal
          || value_ is double || value_ is float || value_ is sbyte || value_ is ushort || value_ is uint || value_ is ulong
          || (value_ is string s && decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal _));
    }

    /// <summary>
    /// 印字の直前の編集: ヘッダ（項目名 HEADER）・フッタ（FOOTER）、マイナンバーの取得と印字設定。
    /// </summary>
    public virtual void OnEditData(ref OutRecClass outrec_)
    {
      // For HEADER and FOOTER items the result is AND-ed with IsPrint, so a hook can hide an item
      // but never show one the layout or data already hid.
      string name = outrec_.FieldName == null ? "" : outrec_.FieldName.ToString();
      if (name == "HEADER")
      {
        outrec_.IsPrint = outrec_.IsPrint && DrawHeader(ref outrec_);
      }
      else if (name == "FOOTER")
      {
        outrec_.IsPrint = outrec_.IsPrint && DrawFooter(ref outrec_);
      }

      // For a printed my-number item, the hook receives the ID held in Text[0] and its result
      // replaces Text, with null becoming empty text. The print-setting hook runs even when no
      // lookup hook is set, using the row recorded by OnDataManager.
      if (outrec_.Code == DrawCode.MYNUMBER && outrec_.IsPrint)
      {
        if (this.onGetMynumber != null && this.DataManager != null)
        {
          string mynumberId = outrec_.Text.Length > 0 ? outrec_.Text[0] ?? "" : "";
          string number = this.onGetMynumber(ref outrec_, mynumberId, this.DataManager.CipherD);
          outrec_.Text = new string[] { number ?? "" };
        }
        onMyNumberPrintIsPrintSetting(ref outrec_, outrec_.Text.Length > 0 ? outrec_.Text[0] : "", this.currentRecNo);
      }
    }

    /// <summary>ヘッダの項目を印字するか（Text を書き換えてよい）</summary>
    protected virtual bool DrawHeader(ref OutRecClass outrec_)
    {
      // By default headers print unchanged.
      return true;
    }

    /// <summary>フッタの項目を印字するか（Text を書き換えてよい）。既定は「頁/全頁」。</summary>
    protected virtual bool DrawFooter(ref OutRecClass outrec_)
    {
      // Only an empty first line is filled. For example, page 2 of 5 prints "2/5", while text
      // already placed by the layout is kept.
      if (string.IsNullOrEmpty(outrec_.Text[0]))
      {
        outrec_.Text[0] = string.Format("{0}/{1}", CurPageNo, MaxPageNo);
      }
      return true;
    }

    /// <summary>マイナンバーの印字設定（マスクなど）。str_ は取得したマイナンバー。</summary>
    protected virtual void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
    {
    }

    /// <summary>マイナンバーを印字したか（ログを書くか）。伏字（*）でない番号を印字したとき true。</summary>
    public virtual bool onMyNumberPrintLogFlgSet(ref OutRecClass outrec_, int recno_)
    {
      // False when the item is hidden or has no text. Otherwise it is true only for non-empty
      // trimmed text without a half-width or full-width asterisk, so "********9012" gives false
      // and "123456789012" gives true.
      if (!outrec_.IsPrint || outrec_.Text.Length == 0)
      {
        return false;
      }
      string text = (outrec_.Text[0] ?? "").Trim();
      return text.Length > 0 && text.IndexOf('*') < 0 && text.IndexOf('＊') < 0;
    }

    /// <summary>マイナンバーの印字ログを書くか（同じ帳票を二重に書かない判定を派生クラスがする）</summary>
    public virtual bool CheckWriteMynumberLog(string id_, List<string> loggedIds_)
    {
      // Always true here, so every my-number print is logged unless a derived class says
      // otherwise.
      return true;
    }

    #endregion

    /// <summary>
    /// 帳票データ DLL の埋め込みリソース（resName_.resType_）を文字列で返す。なければ null。
    /// 例: LoadLibrary("FORMINFO", "HoteiPrn37.dll", "XML") は帳票情報、種類 "LAYOUT" は帳票のレイアウト。
    /// </summary>
    public string LoadLibrary(string resName_, string dll_, string resType_)
    {
      // Delegates to FormInfo.Load, so a DLL that cannot be found throws FileNotFoundException
      // instead of returning null.
      return FormInfo.Load(resName_, dll_, resType_);
    }
  }
}

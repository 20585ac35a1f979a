/*
 * Collects helpers for Japanese era dates, decimal rounding, field attribute checks, key parsing,
 * format strings, text layout, DPI scaling and detection of a second running instance. The era
 * table is the single source for every era conversion. Lookups by name, short name, letter or
 * number all resolve to its entries, and the year arithmetic uses each entry's start year. The
 * shared dummy row and the single-instance mutex are kept in static fields for the life of the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
  /// <summary>
  /// 元号の番号。int（1:明治 2:大正 3:昭和 4:平成 5:令和、不明は 0）としても、
  /// その数字の文字列としても使える。
  /// </summary>
  public struct GengoNumber
  {
    /// <summary>
    /// Both conversions expose the same number, so an unknown era, held as 0, becomes "0" as text.
    /// </summary>
    private readonly int _no;

    public GengoNumber(int no)
    {
      _no = no;
    }

    public static implicit operator int(GengoNumber g) { return g._no; }

    public static implicit operator string(GengoNumber g) { return g._no.ToString(CultureInfo.InvariantCulture); }

    public override string ToString() { return _no.ToString(CultureInfo.InvariantCulture); }
  }

  /// <summary>共通ユーティリティ</summary>
  public static class Utility
  {
    #region 元号

    private class Era
    {
      public int No;
      public string Name;
      public string Short;
      public string Alpha;
      public DateTime Start;
    }

    // 各元号の開始日
    private static readonly Era[] Eras =
    {
      new Era { No = 1, Name = "明治", Short = "明", Alpha = "M", Start = new DateTime(1868, 10, 23) },
      new Era { No = 2, Name = "大正", Short = "大", Alpha = "T", Start = new DateTime(1912, 7, 30) },
      new Era { No = 3, Name = "昭和", Short = "昭", Alpha = "S", Start = new DateTime(1926, 12, 25) },
      new Era { No = 4, Name = "平成", Short = "平", Alpha = "H", Start = new DateTime(1989, 1, 8) },
      new Era { No = 5, Name = "令和", Short = "令", Alpha = "R", Start = new DateTime(2019, 5, 1) },
    };

    private static Era FindEra(string text)
    {
      if (string.IsNullOrEmpty(text)) return null;
      string s = text.Trim();
      foreach (Era e in Eras)
      {
        // The trimmed text is matched against the full name, the one-character short name, the
        // letter in either case, or the number as digits, so "R", "r", "令" and "5" all find the
        // same entry.
        if (s == e.Name || s == e.Short || string.Equals(s, e.Alpha, StringComparison.OrdinalIgnoreCase)
          || s == e.No.ToString(CultureInfo.InvariantCulture))
        {
          return e;
        }
      }
      return null;
    }

    private static Era FindEra(int no)
    {
      return Eras.FirstOrDefault(e => e.No == no);
    }

    /// <summary>元号（名称・略称・英字・番号のいずれか）から元号の番号を得る。不明なら 0。</summary>
    public static GengoNumber GengoNo(string gengo)
    {
      Era e = FindEra(gengo);
      return new GengoNumber(e == null ? 0 : e.No);
    }

    /// <summary>元号の番号から略称（"令" など）を得る。不明なら空文字。</summary>
    public static string GengoShortString(int gengo)
    {
      Era e = FindEra(gengo);
      return e == null ? "" : e.Short;
    }

    /// <summary>略称（または英字・番号）から元号名（"令和" など）を得る。不明ならそのまま返す。</summary>
    public static string GengoFromShort(string shortGengo)
    {
      Era e = FindEra(shortGengo);
      return e == null ? shortGengo : e.Name;
    }

    /// <summary>和暦から日付を得る。元号が不明、または日付として正しくなければ例外。</summary>
    public static DateTime WarekiToDateTime(int gengo, int year, int month, int day)
    {
      Era e = FindEra(gengo);
      if (e == null)
      {
        throw new ArgumentOutOfRangeException("gengo", "元号が正しくありません。");
      }
      // An era's first year is year 1, so the calendar year is the start year plus year minus 1;
      // era 4, year 3 gives 1989 + 3 - 1 = 1991. An invalid month or day makes DateTime throw
      // ArgumentOutOfRangeException, and the string overload relies on that exception.
      return new DateTime(e.Start.Year + year - 1, month, day);
    }

    /// <summary>和暦（文字列）から日付を得る。変換できなければ DateTime.MinValue。</summary>
    public static DateTime WarekiToDateTime(string gengo, string year, string month, string day)
    {
      int y, m, d;
      Era e = FindEra(gengo);
      if (e == null
        || !int.TryParse(year, NumberStyles.Integer, CultureInfo.InvariantCulture, out y)
        || !int.TryParse(month, NumberStyles.Integer, CultureInfo.InvariantCulture, out m)
        || !int.TryParse(day, NumberStyles.Integer, CultureInfo.InvariantCulture, out d))
      {
        // If any of the four parts fails to parse, the method returns MinValue instead of
        // throwing, so callers must test for MinValue.
        return DateTime.MinValue;
      }
      try
      {
        return WarekiToDateTime(e.No, y, m, d);
      }
      catch (ArgumentOutOfRangeException)
      {
        return DateTime.MinValue;
      }
    }

    /// <summary>日付を和暦にして list に [元号番号, 年, 月, 日] を追加する。明治より前なら何も追加しない。</summary>
    public static void DateTimeToWareki(DateTime date, List<int> list)
    {
      // The scan starts at the newest era, and the first era whose start is on or before the date
      // wins. A day just before era 4 starts falls to era 3, with year 1989 - 1926 + 1 = 64.
      // Comparing date.Date ignores the time of day.
      for (int i = Eras.Length - 1; i >= 0; i--)
      {
        if (date.Date >= Eras[i].Start)
        {
          list.Add(Eras[i].No);
          list.Add(date.Year - Eras[i].Start.Year + 1);
          list.Add(date.Month);
          list.Add(date.Day);
          return;
        }
      }
    }

    #endregion

    #region 数値

    /// <summary>負なら 0</summary>
    public static decimal NegativeToZero(decimal value)
    {
      return value < 0 ? decimal.Zero : value;
    }

    public static int NegativeToZero(int value)
    {
      return value < 0 ? 0 : value;
    }

    /// <summary>10^digits 未満を切り捨てる（0 で整数、3 で千円未満）。0 の方向へ。</summary>
    public static decimal RoundDown(decimal value, int digits)
    {
      decimal unit = Pow10(digits);
      // Dividing by the unit and truncating drops the lower digits. With digits 3, 12345 becomes
      // 12.345, then 12, then 12000. For -12345 the result is -12000, toward zero.
      return decimal.Truncate(value / unit) * unit;
    }

    /// <summary>10^digits 未満を切り上げる（0 の反対の方向へ）</summary>
    public static decimal RoundUp(decimal value, int digits)
    {
      decimal unit = Pow10(digits);
      decimal q = value / unit;
      decimal t = decimal.Truncate(q);
      // Only a remainder that is not zero moves the quotient one step away from zero. With digits
      // 3, 12001 becomes 12.001, then 12, then 13, then 13000; exact multiples stay unchanged.
      if (t != q) t += Math.Sign(q);
      return t * unit;
    }

    private static decimal Pow10(int digits)
    {
      decimal unit = 1m;
      for (int i = 0; i < digits; i++) unit *= 10m;
      // Only one of the two loops runs. A negative digits value divides instead, so -2 gives 0.01
      // and the rounding then works on hundredths.
      for (int i = 0; i > digits; i--) unit /= 10m;
      return unit;
    }

    /// <summary>割り算（割る数が 0 なら 0）</summary>
    public static decimal CalcDivision(decimal value, int divisor)
    {
      // A zero divisor gives 0 instead of throwing DivideByZeroException.
      return divisor == 0 ? decimal.Zero : value / divisor;
    }

    /// <summary>小さい方</summary>
    public static decimal Smallest(decimal a, decimal b)
    {
      return Math.Min(a, b);
    }

    #endregion

    #region 項目

    /// <summary>
    /// 属性（A_Cxxx）が計算で値を書いてよいものか。2:対象外 と 3:上書き（手入力値）は書かない。
    /// </summary>
    public static bool DataFieldInputCheck(byte attribute)
    {
      // Comparing the byte lets any alias of values 2 and 3 match. Values 0, 1 and 4, and any
      // other byte, allow writing.
      return attribute != (byte)FieldAttribute.Disable && attribute != (byte)FieldAttribute.s;
    }

    /// <summary>行の列 column の属性（A_column）で判定する。属性列がなければ true。</summary>
    public static bool DataFieldInputCheck(DataRow row, string column)
    {
      string a = "A_" + column;
      // A missing attribute column or a DBNull attribute counts as writable. Convert.ToByte throws
      // on a value that is not numeric or lies outside 0 to 255.
      if (!row.Table.Columns.Contains(a) || row[a] == DBNull.Value) return true;
      return DataFieldInputCheck(Convert.ToByte(row[a], CultureInfo.InvariantCulture));
    }

    /// <summary>明細キー TTTTTT_D_n_Cxxx の列名 Cxxx。明細キーでなければ空文字。</summary>
    public static string GetColumnName(string key)
    {
      string table, column;
      // A null key is passed on as empty, and the out value is returned only when GetKeyKind
      // reports a detail key.
      return DataManager.GetKeyKind(key ?? "", out table, out column) == DataManager.KeyKind.Detail ? column : "";
    }

    /// <summary>明細キー TTTTTT_D_n_Cxxx のテーブル名 TTTTTTn。明細キーでなければ空文字。</summary>
    public static string GetTableName(string key)
    {
      string table, column;
      return DataManager.GetKeyKind(key ?? "", out table, out column) == DataManager.KeyKind.Detail ? table : "";
    }

    private static DataRow _dummyRow;

    /// <summary>行に依存しないリストを読み書きするための、どのテーブルにも属さない行</summary>
    public static DataRow GetDummyDataRow()
    {
      if (_dummyRow == null)
      {
        // NewRow gives a row that is never added to its table, so it stays detached. The one
        // instance is shared by every caller.
        _dummyRow = new DataTable("DUMMY").NewRow();
      }
      return _dummyRow;
    }

    /// <summary>
    /// 書式 "&lt;FIELD=code:label,code:label&gt;" や "&lt;FIELD&gt;" の部分をファイルのヘッダ項目の値で置き換える。
    /// 対応するコードがなければ値そのものを入れる。
    /// </summary>
    public static string FieldFormatDecode(FendevioData data, string format)
    {
      StringBuilder sb = new StringBuilder();
      int pos = 0;
      while (pos < format.Length)
      {
        int open = format.IndexOf('<', pos);
        // A '<' with no later '>' ends the scan, and the rest of the format is copied unchanged.
        int close = open < 0 ? -1 : format.IndexOf('>', open);
        if (open < 0 || close < 0)
        {
          sb.Append(format.Substring(pos));
          break;
        }
        sb.Append(format, pos, open - pos);
        string body = format.Substring(open + 1, close - open - 1);
        int eq = body.IndexOf('=');
        string field = eq < 0 ? body : body.Substring(0, eq);
        string value = data == null ? "" : data.ItItem(field);
        if (eq >= 0)
        {
          foreach (string pair in body.Substring(eq + 1).Split(','))
          {
            int colon = pair.IndexOf(':');
            // Each pair is split at its first ':'. The first code equal to the value replaces it
            // with its label, so "<F=1:A,2:B>" with value "2" gives "B". With no matching code the
            // raw value stays, and labels cannot contain ','.
            if (colon >= 0 && pair.Substring(0, colon) == value)
            {
              value = pair.Substring(colon + 1);
              break;
            }
          }
        }
        sb.Append(value);
        pos = close + 1;
      }
      return sb.ToString();
    }

    /// <summary>マイナンバー印刷ログの詳細（帳票名、データID、徴収義務者名、年分）</summary>
    public static string[] MyNumberLogDetailCommon(DataManager D, string documentName)
    {
      return new string[] { documentName, D["X_DataID"].S, D["X_TYOSYUGIMUSYANM"].S, D["X_NENBUN"].S };
    }

    /// <summary>
    /// 旧版のデータ（oldT、null なら D.OldT）を D.T に移す。同じ名前のテーブル・列だけを写し、
    /// 写せない値は列の既定値にする。clearOld が true なら移した後 D.OldT を空にする。
    /// </summary>
    public static bool MoveToNewDB(DataManager D, DataSet oldT, bool clearOld)
    {
      DataSet src = oldT ?? D.OldT;
      bool invoke = D.InvokeEvent;
      // Events are switched off during the copy and restored in finally, even when the copy fails.
      D.InvokeEvent = false;
      try
      {
        // Constraints are suspended so rows can be added in any order. Turning them back on throws
        // if the copied rows break a constraint, and the catch then returns false.
        D.T.EnforceConstraints = false;
        foreach (DataTable s in src.Tables)
        {
          DataTable t = D.T.Tables[s.TableName];
          // Old tables with no same-named table in D.T are dropped.
          if (t == null) continue;
          foreach (DataRow r in s.Rows)
          {
            if (r.RowState == DataRowState.Deleted) continue;
            DataRow n = t.NewRow();
            foreach (DataColumn c in t.Columns)
            {
              // Columns missing from the old table, DBNull values, and values that fail to convert
              // to the new column's type all get the column default from GetDefaultValue.
              object v = s.Columns.Contains(c.ColumnName) ? r[c.ColumnName] : DBNull.Value;
              try
              {
                n[c] = v == DBNull.Value ? DataManager.GetDefaultValue(c) : v;
              }
              catch (Exception)
              {
                n[c] = DataManager.GetDefaultValue(c);
              }
            }
            t.Rows.Add(n);
          }
        }
        D.T.EnforceConstraints = true;
        if (clearOld)
        {
          D.OldT = new DataSet();
        }
        D.Modified = true;
        return true;
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        D.InvokeEvent = invoke;
      }
    }

    #endregion

    #region 文字列

    public static bool IsNullOrEmpty(string value)
    {
      return string.IsNullOrEmpty(value);
    }

    /// <summary>半角英数字以外の文字を含むか（含むと true = 不正）</summary>
    public static bool IsAlphameric(string value)
    {
      // Null or empty returns false. True means a character other than an ASCII digit or letter
      // was found, so full-width digits also return true.
      if (string.IsNullOrEmpty(value)) return false;
      foreach (char c in value)
      {
        if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))) return true;
      }
      return false;
    }

    /// <summary>ファイル名に使えない文字を "_" にする</summary>
    public static string ValidateFileName(string name)
    {
      if (name == null) return "";
      // The characters Windows reserves are added by hand on top of the platform's list;
      // duplicates in the array do no harm.
      char[] invalid = Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|".ToCharArray()).ToArray();
      StringBuilder sb = new StringBuilder(name.Length);
      foreach (char c in name)
      {
        sb.Append(Array.IndexOf(invalid, c) >= 0 ? '_' : c);
      }
      return sb.ToString();
    }

    /// <summary>半角の空白を全角の空白にする</summary>
    public static string SpaceConvert(string value)
    {
      return value == null ? null : value.Replace(' ', '\u3000');
    }

    /// <summary>
    /// Each UTF-16 char is measured on its own, so a surrogate pair counts as 4.
    /// </summary>
    private static int ByteWidth(char c)
    {
      // 半角（ASCII と半角カナ）は 1、それ以外は 2
      return (c < 0x80 || (c >= '\uFF61' && c <= '\uFF9F')) ? 1 : 2;
    }

    /// <summary>文字列を 1 行 width バイト（全角 2）以内、最大 lines 行に分けて改行でつなぐ（入りきらない残りは最後の行に続ける）</summary>
    public static string ConvertMultiLineData(string value, int lines, int width)
    {
      List<string> result = new List<string>();
      // Existing line breaks are kept and each input line is wrapped on its own, so an empty input
      // line gives an empty output line.
      foreach (string line in (value ?? "").Replace("\r\n", "\n").Split('\n'))
      {
        StringBuilder sb = new StringBuilder();
        int w = 0;
        foreach (char c in line)
        {
          int cw = ByteWidth(c);
          // A char that would push the line past width starts a new output line. With width 4,
          // "あいう" gives "あい" and "う".
          if (w + cw > width)
          {
            result.Add(sb.ToString());
            sb.Clear();
            w = 0;
          }
          sb.Append(c);
          w += cw;
        }
        result.Add(sb.ToString());
      }
      if (result.Count > lines) result[lines - 1] = string.Concat(result.Skip(lines - 1));
      return string.Join(Environment.NewLine, result.Take(lines));
    }

    /// <summary>税理士の住所を 1 行 width バイト（全角 2）以内の行に分けて印字項目の Text に入れる</summary>
    public static void ZeirishiAddressStringAdjust(ref Print.OutRecClass outrec, int width)
    {
      if (outrec == null || outrec.Text == null) return;
      string address = string.Join("", outrec.Text.Where(t => t != null));
      // The entries of Text are joined first, so the earlier split is discarded. At least two
      // lines are allowed even when Text holds fewer entries, and the new array may be shorter
      // than the old one.
      int lines = Math.Max(2, outrec.Text.Length);
      outrec.Text = ConvertMultiLineData(address, lines, width).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
    }

    /// <summary>maxLength 文字を超えるとき、中ほどを "..." にして縮める</summary>
    public static string GetEllipsisString(string value, int maxLength)
    {
      if (value == null || value.Length <= maxLength) return value;
      // With room for three characters or fewer, only the head is kept, without dots.
      if (maxLength <= 3) return value.Substring(0, Math.Max(0, maxLength));
      // The extra character goes to the tail. maxLength 10 gives head 3, "..." and tail 4, ten
      // characters in all.
      int head = (maxLength - 3) / 2;
      int tail = maxLength - 3 - head;
      return value.Substring(0, head) + "..." + value.Substring(value.Length - tail);
    }

    #endregion

    #region 画面

    private static float DpiScale(IntPtr handle)
    {
      using (Graphics g = Graphics.FromHwnd(handle))
      {
        // 96 DPI is the baseline of 1.0, so 144 DPI gives 1.5, and a value of 100 becomes 150.
        return g.DpiX / 96f;
      }
    }

    /// <summary>96 DPI を基準にした値を画面の DPI に合わせる</summary>
    public static int AdjustDPI(IntPtr handle, int value)
    {
      try
      {
        return (int)(DpiScale(handle) * value);
      }
      catch (Exception)
      {
        // Any exception returns the value unscaled.
        return value;
      }
    }

    /// <summary>フォームの大きさを DPI に合わせて設定する</summary>
    public static void FormSizeChange(Form form, Size size)
    {
      try
      {
        float s = DpiScale(form.Handle);
        // Reading Handle creates the window handle if the form has none yet. Any failure leaves
        // the size as it was.
        form.Size = new Size((int)(size.Width * s), (int)(size.Height * s));
      }
      catch (Exception)
      {
      }
    }

    /// <summary>フォームの最小サイズを DPI に合わせて設定する</summary>
    public static void FormMinimumSizeChange(Form form, Size size)
    {
      try
      {
        float s = DpiScale(form.Handle);
        form.MinimumSize = new Size((int)(size.Width * s), (int)(size.Height * s));
      }
      catch (Exception)
      {
      }
    }

    /// <summary>フォームの最大サイズを DPI に合わせて設定する</summary>
    public static void FormMaximumSizeChange(Form form, Size size)
    {
      try
      {
        float s = DpiScale(form.Handle);
        form.MaximumSize = new Size((int)(size.Width * s), (int)(size.Height * s));
      }
      catch (Exception)
      {
      }
    }

    private static Mutex _duplexMutex;

    /// <summary>同じ製品がすでに起動しているか（名前付き Mutex で判定し、起動中はそれを持ち続ける）</summary>
    public static bool IsDuplexExecution(string productName)
    {
      bool createdNew;
      // Owning the mutex from creation keeps it held by this process. The "Local\\" prefix limits
      // the name to the current session, and backslashes in the product name are replaced so the
      // prefix stays the only separator.
      Mutex m = new Mutex(true, "Local\\" + productName.Replace('\\', '_'), out createdNew);
      if (!createdNew)
      {
        m.Dispose();
        return true;
      }
      // Keeping the mutex in a static field keeps its handle open while the process runs. A second
      // instance disposes its own handle and reports true.
      _duplexMutex = m;
      return false;
    }

    #endregion
  }
}

/*
 * Stores and restores a DataManager's single items, attributes, lists and DataSet as one XML
 * document. The file is gzip-compressed on save, and an uncompressed file is also accepted on
 * read. Both readers go through OpenRead, which picks a plain or a decompressing stream, and
 * OpenReader, which rejects anything whose root is not the expected element. The header reader
 * stops after the Header items, so a file list can be filled without loading the data. Open parses
 * everything into local collections first and only then swaps them into the manager, so a failed
 * read leaves the current data as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Lambda
{
  /// <summary>
  /// データファイル。1ファイルに、ヘッダ（X_* 項目）・単一項目・リスト・DataSet（スキーマ付き）を
  /// XML で持ち、gzip で圧縮して保存する（開くときは圧縮していない XML も読む）。
  /// &lt;FendevioData format="1"&gt;
  ///   &lt;Header&gt;&lt;Item key="X_Nendo" type="String" a="0"&gt;2025&lt;/Item&gt;…&lt;/Header&gt;
  ///   &lt;Items&gt;&lt;Item key="KKIHON_T_1_1_7" type="Int32" a="0"&gt;1&lt;/Item&gt;…&lt;/Items&gt;
  ///   &lt;Lists&gt;&lt;List name="GO_LIST"&gt;&lt;Row&gt;&lt;V&gt;code&lt;/V&gt;&lt;V&gt;label&lt;/V&gt;&lt;/Row&gt;…&lt;/List&gt;&lt;/Lists&gt;
  ///   &lt;Data&gt;（DataSet.WriteXml、スキーマ付き）&lt;/Data&gt;
  /// &lt;/FendevioData&gt;
  /// </summary>
  internal static class DataFile
  {
    /// <summary>
    /// Root element name; OpenReader rejects a file whose first element has any other local name.
    /// </summary>
    internal const string Root = "FendevioData";
    /// <summary>
    /// Written as the format attribute of the root on save; reading does not check it.
    /// </summary>
    internal const string Format = "1";

    internal static Stream OpenRead(string path)
    {
      FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
      // ReadByte returns -1 on a file shorter than two bytes, which falls through to the plain
      // stream and then fails as XML in OpenReader.
      int b1 = fs.ReadByte();
      int b2 = fs.ReadByte();
      // Rewinds so either the gzip stream or the XML reader sees the file from its first byte.
      fs.Position = 0;
      // 0x1f 0x8b is the gzip magic number, so files written by Save are decompressed and plain
      // XML files are read as they are.
      if (b1 == 0x1f && b2 == 0x8b)
      {
        // The GZipStream owns fs and closes it when disposed, so callers dispose only the returned
        // stream.
        return new GZipStream(fs, CompressionMode.Decompress);
      }
      return fs;
    }

    /// <summary>ルート要素まで読み、データファイルでなければ例外</summary>
    internal static XmlReader OpenReader(Stream s, string path)
    {
      // Whitespace and comments are skipped, so the element loops in the readers see only elements
      // and end tags.
      XmlReader reader = XmlReader.Create(s, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true });
      try
      {
        // Skips the XML declaration to reach the root; a file that is not XML at all fails here.
        reader.MoveToContent();
      }
      catch (XmlException ex)
      {
        // The reader is closed here because the caller never receives it to dispose.
        reader.Close();
        throw new LambdaException("データファイルではありません: " + path, ex);
      }
      if (reader.NodeType != XmlNodeType.Element || reader.LocalName != Root)
      {
        reader.Close();
        throw new LambdaException("データファイルではありません: " + path);
      }
      // The reader is left on the root start tag; callers move into its children with Read or
      // ReadToDescendant.
      return reader;
    }

    /// <summary>
    /// Gives the runtime type's short name, e.g. "Decimal" for a decimal or "Int32" for an int,
    /// which Parse maps back; a type Parse does not list is read back as its string. v must not be
    /// null; WriteItem handles null before calling.
    /// </summary>
    internal static string TypeName(object v)
    {
      return v.GetType().Name;
    }

    internal static object Parse(string type, string text)
    {
      switch (type)
      {
        // Invariant culture matches FormatValue, so "1234.5" written on any machine parses back to
        // 1234.5.
        case "Int32": return int.Parse(text, CultureInfo.InvariantCulture);
        case "Int64": return long.Parse(text, CultureInfo.InvariantCulture);
        case "Int16": return short.Parse(text, CultureInfo.InvariantCulture);
        case "Byte": return byte.Parse(text, CultureInfo.InvariantCulture);
        case "Decimal": return decimal.Parse(text, CultureInfo.InvariantCulture);
        case "Double": return double.Parse(text, CultureInfo.InvariantCulture);
        case "Boolean": return bool.Parse(text);
        // RoundtripKind pairs with the "o" format in FormatValue, so the DateTimeKind survives a
        // save and open.
        case "DateTime": return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        // "String" and any unknown type name return the text unchanged.
        default: return text;
      }
    }

    internal static string FormatValue(object v)
    {
      // Round-trip ("o") text keeps full precision and the kind, and Parse reads it back.
      if (v is DateTime) return ((DateTime)v).ToString("o", CultureInfo.InvariantCulture);
      IFormattable f = v as IFormattable;
      // Numbers use the invariant culture, so the decimal separator is always "."; other objects
      // fall back to ToString.
      return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : v.ToString();
    }

    /// <summary>Item 要素（reader はその開始位置）を読む</summary>
    internal static void ReadItem(XmlReader reader, out string key, out object value, out FieldAttribute attribute)
    {
      key = reader.GetAttribute("key");
      // A missing type attribute means the text is kept as a string.
      string type = reader.GetAttribute("type") ?? "String";
      string a = reader.GetAttribute("a");
      // The attribute value is the enum's byte value; absent or empty means Normal.
      attribute = string.IsNullOrEmpty(a) ? FieldAttribute.Normal : (FieldAttribute)byte.Parse(a, CultureInfo.InvariantCulture);
      // null="1" marks an item whose value was null when saved, as opposed to an empty string.
      bool hasValue = reader.GetAttribute("null") != "1";
      // Reads the text and moves the reader past the end of the Item, so a caller's loop lands on
      // the next sibling or on the parent's end tag.
      string text = reader.ReadElementContentAsString();
      // Parse errors such as FormatException are not caught here and go to the caller.
      value = hasValue ? Parse(type, text) : null;
    }
  }

  /// <summary>データファイルのヘッダ。ファイル全体を読まずに X_* 項目を得る（一覧表示用）。</summary>
  public class FendevioData
  {
    /// <summary>ヘッダ項目（X_* → 値の文字列）</summary>
    public Dictionary<string, string> ItItems { get; private set; }

    /// <summary>ファイルのパス</summary>
    public string FilePath { get; private set; }

    /// <summary>最終更新日時（DateTime.Parse できる文字列）</summary>
    public string LastWriteTime { get; private set; }

    /// <summary>ヘッダを読む。データファイルでなければ LambdaException。</summary>
    public FendevioData(string path)
    {
      FilePath = path;
      ItItems = new Dictionary<string, string>(StringComparer.Ordinal);
      // Taken from the file system before opening, so it is set even if the header read then
      // fails; the invariant culture keeps "/" and ":" as written.
      LastWriteTime = File.GetLastWriteTime(path).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
      using (Stream s = DataFile.OpenRead(path))
      using (XmlReader reader = DataFile.OpenReader(s, path))
      {
        try
        {
          // ReadToDescendant finds the first Header under the root; a file without one leaves
          // ItItems empty but is still accepted.
          if (!reader.ReadToDescendant("Header")) return;
          if (reader.IsEmptyElement) return;
          // Moves into the Header's first child.
          reader.Read();
          // The loop ends at the first node that is not an Item, normally </Header>, so nothing
          // after the header is read.
          while (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Item")
          {
            string key;
            object value;
            FieldAttribute a;
            DataFile.ReadItem(reader, out key, out value, out a);
            // Values are kept as strings in the same format as saved, with null becoming ""; a
            // repeated key keeps the last value.
            ItItems[key] = value == null ? "" : DataFile.FormatValue(value);
          }
        }
        catch (XmlException ex)
        {
          // Only XML errors are wrapped here; the message keeps the path.
          throw new LambdaException("データファイルのヘッダを読めません: " + path, ex);
        }
      }
    }

    /// <summary>ヘッダ項目の値（なければ空文字）</summary>
    public string ItItem(string key)
    {
      string v;
      return ItItems.TryGetValue(key, out v) ? v : "";
    }
  }

  public partial class DataManager
  {
    /// <summary>開いている（保存した）ファイルのパス</summary>
    public string FilePath { get; private set; }

    /// <summary>
    /// 新しいデータにする。T は空の DataSet、単一項目は空、ヘッダに年度版・版・バージョン・状態・データIDを入れる。
    /// </summary>
    public void New()
    {
      // The previous InvokeEvent is kept and restored in finally, so callers that had turned it
      // off still see it off afterwards, even if a step throws.
      bool invoke = InvokeEvent;
      InvokeEvent = false;
      try
      {
        // Header values are then written straight into _values, bypassing SetValue, so neither
        // Modified nor a calculation is triggered.
        ClearItems();
        T = CreateDataSet();
        OldT = new DataSet();
        _values["X_Nendo"] = Edition ?? "";
        _values["X_Ban"] = Ban ?? "";
        _values["X_Version"] = Version ?? "";
        _values["X_STATUS"] = DataStatusType.Normal.ToString();
        // A fresh 32-hex-digit identifier each time New is called.
        _values["X_DataID"] = Guid.NewGuid().ToString("N");
        FileEdition = Edition ?? "";
        FileVersion = Version ?? "";
        IsOldEdition = false;
        IsReadOnly = false;
        FilePath = null;
        IsDataAlive = true;
        // New data starts unmodified even though the header items were just filled.
        Modified = false;
      }
      finally
      {
        InvokeEvent = invoke;
      }
    }

    /// <summary>上書き保存（開いたファイルへ）</summary>
    public void Save()
    {
      // Needs a path from an earlier Open or Save(path); after New or Close it throws.
      if (string.IsNullOrEmpty(FilePath))
      {
        throw new InvalidOperationException("保存先のファイルが決まっていません。");
      }
      Save(FilePath);
    }

    /// <summary>データをファイルに保存する。一時ファイルに書いてから置き換える。</summary>
    public void Save(string path)
    {
      // The whole file is written to path + ".tmp" first; if writing throws, the existing file at
      // path is not touched.
      string temp = path + ".tmp";
      using (FileStream fs = new FileStream(temp, FileMode.Create, FileAccess.Write))
      using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress))
      using (XmlWriter w = XmlWriter.Create(gz, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = false }))
      {
        w.WriteStartDocument();
        w.WriteStartElement(DataFile.Root);
        w.WriteAttributeString("format", DataFile.Format);

        // Keys come from both _values and _attributes, so an item that has only an attribute is
        // still written, with null="1"; ordinal sorting gives the same order on every save.
        List<string> keys = new List<string>(_values.Keys);
        foreach (string k in _attributes.Keys)
        {
          if (!_values.ContainsKey(k)) keys.Add(k);
        }
        keys.Sort(StringComparer.Ordinal);

        w.WriteStartElement("Header");
        foreach (string k in keys)
        {
          // Keys beginning with "X_" go into Header, which FendevioData reads without the rest of
          // the file; all others go into Items.
          if (k.StartsWith("X_", StringComparison.Ordinal)) WriteItem(w, k);
        }
        w.WriteEndElement();

        w.WriteStartElement("Items");
        foreach (string k in keys)
        {
          if (!k.StartsWith("X_", StringComparison.Ordinal)) WriteItem(w, k);
        }
        w.WriteEndElement();

        w.WriteStartElement("Lists");
        foreach (KeyValuePair<string, string[,]> list in _lists)
        {
          w.WriteStartElement("List");
          w.WriteAttributeString("name", list.Key);
          // The column count is written so Open can size each row even when a row has fewer cells.
          w.WriteAttributeString("cols", list.Value.GetLength(1).ToString(CultureInfo.InvariantCulture));
          for (int i = 0; i < list.Value.GetLength(0); i++)
          {
            w.WriteStartElement("Row");
            for (int j = 0; j < list.Value.GetLength(1); j++)
            {
              w.WriteStartElement("V");
              // null and "" are told apart by the null attribute; an empty string writes an empty
              // V.
              if (list.Value[i, j] == null) w.WriteAttributeString("null", "1");
              else w.WriteString(list.Value[i, j]);
              w.WriteEndElement();
            }
            w.WriteEndElement();
          }
          w.WriteEndElement();
        }
        w.WriteEndElement();

        w.WriteStartElement("Data");
        // Relations are cleared on a copy so T keeps its own; the schema written inline therefore
        // carries no relations.
        DataSet data = T.Copy();
        data.Relations.Clear();
        // WriteSchema embeds the schema, which Open needs to rebuild the tables of an
        // older-edition file.
        data.WriteXml(w, XmlWriteMode.WriteSchema);
        w.WriteEndElement();

        w.WriteEndElement();
        w.WriteEndDocument();
      }
      // Runs only after the XML writer, gzip and file streams are disposed, so the temp file is
      // complete before it replaces the target.
      if (File.Exists(path)) File.Delete(path);
      File.Move(temp, path);
      FilePath = path;
      Modified = false;
    }

    private void WriteItem(XmlWriter w, string key)
    {
      object v;
      // A key present only in _attributes gives v == null here.
      _values.TryGetValue(key, out v);
      w.WriteStartElement("Item");
      w.WriteAttributeString("key", key);
      // The type name comes from the runtime type, so an int item comes back as Int32 and a
      // decimal as Decimal.
      w.WriteAttributeString("type", v == null ? "String" : DataFile.TypeName(v));
      FieldAttribute a;
      // The a attribute is omitted when no attribute was ever set; Open then stores none for the
      // key, which GetAttribute reads as Normal.
      if (_attributes.TryGetValue(key, out a))
      {
        w.WriteAttributeString("a", ((byte)a).ToString(CultureInfo.InvariantCulture));
      }
      if (v == null) w.WriteAttributeString("null", "1");
      else w.WriteString(DataFile.FormatValue(v));
      w.WriteEndElement();
    }

    /// <summary>
    /// データファイルを開く。データファイルでなければ LambdaException（今のデータはそのまま）。
    /// ファイルの年度版（X_Nendo）がプログラムの年度版（Edition）より古ければ、DataSet は OldT に
    /// ファイルのスキーマで読み（T は空）、IsOldEdition を立てる。移行は Utility.MoveToNewDB で行う。
    /// </summary>
    public void Open(string path)
    {
      // Everything is read into these locals; the manager's state is replaced only after the whole
      // file has parsed.
      Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.Ordinal);
      Dictionary<string, FieldAttribute> attributes = new Dictionary<string, FieldAttribute>(StringComparer.Ordinal);
      Dictionary<string, string[,]> lists = new Dictionary<string, string[,]>(StringComparer.Ordinal);
      DataSet newT = CreateDataSet();
      DataSet oldT = new DataSet();
      bool isOld = false;
      // Filled from X_Nendo in Header and needed before Data is reached, which holds for files
      // written by Save since Header comes first.
      string fileEdition = "";

      using (Stream s = DataFile.OpenRead(path))
      using (XmlReader reader = DataFile.OpenReader(s, path))
      {
        try
        {
          // Moves from the root start tag to its first child; an empty root leaves nothing to loop
          // over.
          reader.Read();
          while (reader.NodeType == XmlNodeType.Element)
          {
            switch (reader.LocalName)
            {
              case "Header":
              case "Items":
                // An empty section is stepped over and the loop continues with the next one.
                if (reader.IsEmptyElement) { reader.Read(); break; }
                reader.Read();
                while (reader.NodeType == XmlNodeType.Element)
                {
                  string key;
                  object value;
                  FieldAttribute a;
                  // Checked before ReadItem, which moves the reader off the element.
                  bool hasAttribute = reader.GetAttribute("a") != null;
                  DataFile.ReadItem(reader, out key, out value, out a);
                  // Null items are not stored, but their attribute still is when present.
                  if (value != null) values[key] = value;
                  if (hasAttribute) attributes[key] = a;
                }
                // Consumes </Header> or </Items>.
                reader.ReadEndElement();
                // Checked after either section, so the file edition is known wherever X_Nendo was
                // placed before Data.
                if (values.ContainsKey("X_Nendo"))
                {
                  fileEdition = values["X_Nendo"].ToString();
                }
                break;
              case "Lists":
                if (reader.IsEmptyElement) { reader.Read(); break; }
                reader.Read();
                while (reader.NodeType == XmlNodeType.Element)
                {
                  string name = reader.GetAttribute("name");
                  // A List without cols is taken as two columns, code and label.
                  int cols = int.Parse(reader.GetAttribute("cols") ?? "2", CultureInfo.InvariantCulture);
                  List<string[]> rows = new List<string[]>();
                  if (reader.IsEmptyElement)
                  {
                    reader.Read();
                  }
                  else
                  {
                    reader.Read();
                    while (reader.NodeType == XmlNodeType.Element)
                    {
                      // Every row gets cols cells; missing V elements leave null.
                      string[] row = new string[cols];
                      if (reader.IsEmptyElement)
                      {
                        reader.Read();
                      }
                      else
                      {
                        reader.Read();
                        int j = 0;
                        while (reader.NodeType == XmlNodeType.Element)
                        {
                          bool isNull = reader.GetAttribute("null") == "1";
                          string text = reader.ReadElementContentAsString();
                          // Cells beyond cols are read and dropped, keeping the reader in step.
                          if (j < cols) row[j] = isNull ? null : text;
                          j++;
                        }
                        reader.ReadEndElement();
                      }
                      rows.Add(row);
                    }
                    reader.ReadEndElement();
                  }
                  // E.g. 3 rows and cols 2 give a 3×2 array; an empty List gives 0×2.
                  string[,] list = new string[rows.Count, cols];
                  for (int i = 0; i < rows.Count; i++)
                  {
                    for (int j = 0; j < cols; j++) list[i, j] = rows[i][j];
                  }
                  lists[name] = list;
                }
                reader.ReadEndElement();
                break;
              case "Data":
                if (reader.IsEmptyElement) { reader.Read(); break; }
                reader.Read();
                // Decided here, after Header, so the target DataSet is chosen by the file's
                // edition.
                isOld = IsOlderEdition(fileEdition);
                if (reader.NodeType == XmlNodeType.Element)
                {
                  if (isOld)
                  {
                    // An older-edition file keeps its own schema in OldT, and T stays empty for
                    // the migration.
                    oldT.ReadXml(reader, XmlReadMode.ReadSchema);
                  }
                  else
                  {
                    // Constraints are off while rows load, so they are not checked mid-load;
                    // turning them back on checks them all, and a violation throws and is wrapped
                    // below.
                    newT.EnforceConstraints = false;
                    // With a typed DataSet the inline schema is ignored and only data matching its
                    // tables and columns is kept; with a plain DataSet the file's schema builds
                    // the tables.
                    newT.ReadXml(reader, DataSetType != null ? XmlReadMode.IgnoreSchema : XmlReadMode.ReadSchema);
                    newT.EnforceConstraints = true;
                  }
                }
                while (reader.NodeType != XmlNodeType.EndElement) reader.Skip();
                reader.ReadEndElement();
                break;
              default:
                // Unknown sections are skipped, so extra elements do not fail the read.
                reader.Skip();
                break;
            }
          }
        }
        catch (Exception ex)
        {
          // An error that is already a LambdaException passes through unchanged; any other,
          // including parse and constraint errors, is wrapped with the path.
          if (ex is LambdaException) throw;
          throw new LambdaException("データファイルを読めません: " + path, ex);
        }
      }

      bool invoke = InvokeEvent;
      // Calculation stays off while the new state is swapped in, and is restored even if a step
      // throws.
      InvokeEvent = false;
      try
      {
        ClearItems();
        foreach (KeyValuePair<string, object> kv in values) _values[kv.Key] = kv.Value;
        foreach (KeyValuePair<string, FieldAttribute> kv in attributes) _attributes[kv.Key] = kv.Value;
        foreach (KeyValuePair<string, string[,]> kv in lists) _lists[kv.Key] = kv.Value;
        // Loaded rows become Unchanged; this runs before T is assigned, so the row events it
        // raises reach no handler.
        newT.AcceptChanges();
        // The T setter clears the current rows and attaches the change handlers to the new tables.
        T = newT;
        OldT = oldT;
        FileEdition = fileEdition;
        object version;
        FileVersion = values.TryGetValue("X_Version", out version) ? version.ToString() : "";
        IsOldEdition = isOld;
        FilePath = path;
        IsDataAlive = true;
        Modified = false;
      }
      finally
      {
        InvokeEvent = invoke;
      }
    }

    /// <summary>ファイルの年度版がプログラムの年度版より古いか（どちらかが数値でなければ false）</summary>
    private bool IsOlderEdition(string fileEdition)
    {
      int f, p;
      // E.g. file "5" with Edition "6" is older; equal values, or a non-numeric or null value on
      // either side, are not.
      return int.TryParse(fileEdition, NumberStyles.Integer, CultureInfo.InvariantCulture, out f)
        && int.TryParse(Edition, NumberStyles.Integer, CultureInfo.InvariantCulture, out p)
        && f < p;
    }

    /// <summary>データを閉じる（空のデータにして IsDataAlive を下ろす）</summary>
    public void Close()
    {
      // Same steps as New, except that no header items are set and IsDataAlive goes false.
      bool invoke = InvokeEvent;
      InvokeEvent = false;
      try
      {
        ClearItems();
        T = CreateDataSet();
        OldT = new DataSet();
        // Without FilePath, Save() throws until Save(path) or Open sets it.
        FilePath = null;
        IsDataAlive = false;
        IsOldEdition = false;
        IsReadOnly = false;
        Modified = false;
      }
      finally
      {
        InvokeEvent = invoke;
      }
    }
  }
}

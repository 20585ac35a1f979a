/*
 * Reads text resources embedded in form-data DLLs and parses each DLL's FORMINFO.XML catalogue
 * into per-form Entry values. GetLibrary loads each DLL at most once per name and keeps it in a
 * static cache. Load matches resource names case-insensitively, and Find builds a DLL's catalogue
 * on first use through ReadCatalogue, which itself reads through Load. Both caches are static
 * dictionaries keyed by DLL name ignoring case and guarded by locks, so every DrawClass in the
 * process shares one loaded assembly and one catalogue per DLL.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 帳票データ DLL（レイアウトを埋め込みリソースに持つアセンブリ。例 HoteiPrn37.dll）の読み出し。
  /// リソース名は「名前.種類」（例 FORMINFO.XML、KSYAIN.LAYOUT）。DLL は Lambda.dll、実行ファイル、カレントの順に探す。
  /// </summary>
  internal static class FormInfo
  {
    /// <summary>レイアウトのリソースの種類</summary>
    public const string LayoutType = "LAYOUT";

    /// <summary>
    /// Keys ignore case, so "HoteiPrn37.dll" and "hoteiprn37.DLL" share one loaded assembly and one
    /// catalogue.
    /// </summary>
    private static readonly Dictionary<string, Assembly> libraries = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
    private static readonly Dictionary<string, Dictionary<string, Entry>> catalogues = new Dictionary<string, Dictionary<string, Entry>>(StringComparer.OrdinalIgnoreCase);

    /// <summary>帳票情報（FORMINFO）の1帳票</summary>
    public class Entry
    {
      public string Title = "";
      public PaperKind PaperKind = PaperKind.A4;
      public bool IsLandscape;
    }

    /// <summary>DLL のリソースを文字列で返す。なければ null。</summary>
    public static string Load(string resName_, string dll_, string resType_)
    {
      Assembly asm = GetLibrary(dll_);
      // For example, "KSYAIN" with type "LAYOUT" looks for "KSYAIN.LAYOUT", while an empty type
      // looks for the name alone. The loop scans all names because the comparison ignores case.
      string wanted = string.IsNullOrEmpty(resType_) ? resName_ : resName_ + "." + resType_;
      foreach (string name in asm.GetManifestResourceNames())
      {
        if (string.Equals(name, wanted, StringComparison.OrdinalIgnoreCase))
        {
          using (Stream s = asm.GetManifestResourceStream(name))
          using (StreamReader reader = new StreamReader(s, Encoding.UTF8, true))
          {
            return reader.ReadToEnd();
          }
        }
      }
      return null;
    }

    /// <summary>帳票情報の1帳票。カタログにない ID は null。</summary>
    public static Entry Find(string id_, string dll_)
    {
      Dictionary<string, Entry> catalogue;
      // The lock is held while the catalogue is parsed, so concurrent first calls parse it only
      // once. If parsing throws, nothing is cached and the next call tries again.
      lock (catalogues)
      {
        if (!catalogues.TryGetValue(dll_, out catalogue))
        {
          catalogue = ReadCatalogue(dll_);
          catalogues[dll_] = catalogue;
        }
      }
      Entry entry;
      // A null ID returns null. Form IDs are matched case-sensitively, unlike DLL names.
      return id_ != null && catalogue.TryGetValue(id_, out entry) ? entry : null;
    }

    private static Dictionary<string, Entry> ReadCatalogue(string dll_)
    {
      Dictionary<string, Entry> result = new Dictionary<string, Entry>(StringComparer.Ordinal);
      string xml = Load("FORMINFO", dll_, "XML");
      if (xml == null)
      {
        // A DLL without FORMINFO.XML caches an empty catalogue, so Find returns null for every ID
        // of that DLL.
        return result;
      }
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      foreach (XmlElement form in doc.DocumentElement.GetElementsByTagName("FORM"))
      {
        XmlElement id = form["ID"];
        // FORM elements without an ID child are skipped, and Title stays empty when absent.
        if (id == null) continue;
        Entry entry = new Entry();
        if (form["Title"] != null) entry.Title = form["Title"].InnerText;
        if (form["Paper"] != null)
        {
          // 例 "A4"、"A4横"、"B5"、"A6"
          string paper = form["Paper"].InnerText.Trim();
          entry.IsLandscape = paper.EndsWith("横", StringComparison.Ordinal);
          // "A4横" gives landscape A4, while "B5" or "B5縦" gives portrait B5. The name is parsed
          // ignoring case, and Enum.Parse throws ArgumentException for a name that is not a
          // PaperKind member.
          entry.PaperKind = (PaperKind)Enum.Parse(typeof(PaperKind), paper.TrimEnd('横', '縦'), true);
        }
        // If an ID appears twice, the later FORM element wins.
        result[id.InnerText.Trim()] = entry;
      }
      return result;
    }

    private static Assembly GetLibrary(string dll_)
    {
      lock (libraries)
      {
        Assembly asm;
        if (libraries.TryGetValue(dll_, out asm))
        {
          return asm;
        }
        string path = null;
        // Directories are tried in this order and the first one containing the file wins; empty
        // directory values are skipped.
        foreach (string dir in new[] {
          Path.GetDirectoryName(typeof(FormInfo).Assembly.Location),
          AppDomain.CurrentDomain.BaseDirectory,
          Environment.CurrentDirectory })
        {
          if (string.IsNullOrEmpty(dir)) continue;
          string candidate = Path.Combine(dir, dll_);
          if (File.Exists(candidate))
          {
            path = candidate;
            break;
          }
        }
        if (path == null)
        {
          // Nothing is cached on failure, so a later call searches again.
          throw new FileNotFoundException(string.Format("帳票データ {0} が見つかりません。", dll_), dll_);
        }
        asm = Assembly.LoadFrom(path);
        libraries[dll_] = asm;
        return asm;
      }
    }
  }
}

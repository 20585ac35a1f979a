/*
 * Keeps per-print-mode printer adjustments in a small XML file under the user's application data
 * folder, and wraps PrinterSettings for the chosen printer. PrinterConfig reads the file in its
 * constructor and writes it with Save, both using invariant round-trip numbers. PrinterManager
 * reports paper and printable areas in hundredths of an inch and checks printer names.
 * DrawMyNumberCls only carries the values given to its constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// 印刷の種類ごとのプリンタの設定（印字位置の調整・OCR書体）。
  /// %APPDATA%\&lt;実行ファイル名&gt;\Printer_&lt;種類&gt;.xml に保存する。
  /// </summary>
  public class PrinterConfig
  {
    private readonly PrintMode mode;

    public PrinterConfig(PrintMode mode_)
    {
      this.mode = mode_;
      OcrFontName = "OCRB";
      string path = FilePath;
      // With no file the defaults stay: PageLocation (0,0) and OcrFontName "OCRB".
      if (!File.Exists(path))
      {
        return;
      }
      try
      {
        XElement root = XDocument.Load(path).Root;
        // Missing elements count as "0". PageLocation is assigned only after both numbers parse,
        // so a bad value leaves it at (0,0), and the catch keeps the default OcrFontName.
        PageLocation = new PointF(
          float.Parse((string)root.Element("LocationX") ?? "0", CultureInfo.InvariantCulture),
          float.Parse((string)root.Element("LocationY") ?? "0", CultureInfo.InvariantCulture));
        OcrFontName = (string)root.Element("OcrFontName") ?? OcrFontName;
      }
      catch (Exception)
      {
        // 壊れた設定は既定値のまま
      }
    }

    /// <summary>印字位置の調整（ミリ。右・下が正）</summary>
    public PointF PageLocation { get; set; }

    /// <summary>OCR 用の書体名</summary>
    public string OcrFontName { get; set; }

    private string FilePath
    {
      get
      {
        Assembly entry = Assembly.GetEntryAssembly();
        // Without an entry assembly, the folder name falls back to "Lambda". The mode name in the
        // file name gives each PrintMode its own file.
        string name = entry != null ? entry.GetName().Name : "Lambda";
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name, "Printer_" + this.mode + ".xml");
      }
    }

    public void Save()
    {
      string path = FilePath;
      // The folder is created first because XDocument.Save does not create missing directories.
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      new XDocument(new XElement("PrinterConfig",
        new XElement("LocationX", PageLocation.X.ToString("R", CultureInfo.InvariantCulture)),
        new XElement("LocationY", PageLocation.Y.ToString("R", CultureInfo.InvariantCulture)),
        new XElement("OcrFontName", OcrFontName))).Save(path);
    }
  }

  /// <summary>
  /// 印刷に使うプリンタ。名前・設定と、用紙・印字可能範囲（1/100インチ）。
  /// </summary>
  public class PrinterManager
  {
    private PrinterSettings printerSettings = new PrinterSettings();

    public PrinterManager()
    {
    }

    public PrinterManager(string printerName_)
    {
      PrinterName = printerName_;
    }

    /// <summary>プリンタ名。設定すると PrinterSettings もそのプリンタになる。</summary>
    public string PrinterName
    {
      get { return this.printerSettings.PrinterName; }
      set
      {
        // Null or empty leaves the current printer, initially the system default, in place.
        if (!string.IsNullOrEmpty(value))
        {
          this.printerSettings.PrinterName = value;
        }
      }
    }

    public PrinterSettings PrinterSettings
    {
      get { return this.printerSettings; }
      // Null is replaced with fresh settings so the other members never read null.
      set { this.printerSettings = value ?? new PrinterSettings(); }
    }

    /// <summary>既定のページ設定の印字可能範囲（1/100インチ）</summary>
    public RectangleF PrintableRect
    {
      get
      {
        try
        {
          // An invalid printer gives RectangleF.Empty instead of an exception, so callers must
          // treat an empty rectangle as unknown.
          return this.printerSettings.DefaultPageSettings.PrintableArea;
        }
        catch (InvalidPrinterException)
        {
          return RectangleF.Empty;
        }
      }
    }

    /// <summary>既定のページ設定の用紙（1/100インチ）</summary>
    public RectangleF PaperRect
    {
      get
      {
        try
        {
          Rectangle r = this.printerSettings.DefaultPageSettings.Bounds;
          return new RectangleF(r.X, r.Y, r.Width, r.Height);
        }
        catch (InvalidPrinterException)
        {
          return RectangleF.Empty;
        }
      }
    }

    /// <summary>インストールされている有効なプリンタか</summary>
    public bool IsValid(string printerName_)
    {
      if (string.IsNullOrEmpty(printerName_))
      {
        return false;
      }
      // The name must exactly match an installed printer before a new PrinterSettings confirms
      // that it is valid.
      foreach (string name in PrinterSettings.InstalledPrinters)
      {
        if (name == printerName_)
        {
          return new PrinterSettings { PrinterName = printerName_ }.IsValid;
        }
      }
      return false;
    }
  }

  /// <summary>マイナンバーを印字した帳票（ページごとに印字ログを書くための記録）</summary>
  public class DrawMyNumberCls
  {
    public DrawMyNumberCls(string id_, string documentName_, PrintAction printAction_, bool myNumberWrite_)
    {
      ID = id_;
      DocumentName = documentName_;
      PrintAction = printAction_;
      MyNumberWrite = myNumberWrite_;
    }

    public string ID { get; set; }
    public string DocumentName { get; set; }
    public PrintAction PrintAction { get; set; }
    public bool MyNumberWrite { get; set; }
  }
}

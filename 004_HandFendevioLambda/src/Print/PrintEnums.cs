using System.Drawing.Printing;

namespace Hand.Fendevio.Lambda.Print
{
  /// <summary>
  /// レイアウト項目の描画コード。
  /// 文字: TEXT（normalString / fixedString / String も文字として描く）、NUMBER（数値）、BARCODE、MYNUMBER（マイナンバー）。
  /// 図形: LINE（線）、ZUKEI（角丸四角形）、ELLIPSE（楕円）、ARC（円弧）、POLYGON（多角形）。
  /// JSRT～JERT は繰り返しブロックの始まりと終わり。
  /// </summary>
  public enum DrawCode
  {
    TEXT,
    NUMBER,
    BARCODE,
    MYNUMBER,
    LINE,
    ZUKEI,
    ELLIPSE,
    ARC,
    POLYGON,
    JSRT,
    JERT,
    normalString,
    fixedString,
    String,
  }

  /// <summary>印刷対象（部数）。ビットの組で TargetFlags / Target.Target に入る。</summary>
  public enum Targets
  {
    提出用 = 1,
    控用 = 4,
  }

  /// <summary>一覧表の DataRows の添字</summary>
  public enum DrawingClass
  {
    Main = 0,
    Count = 1,
  }

  /// <summary>HandDocument の印刷の種類</summary>
  public enum PrintMode
  {
    Preview,
    プリンタ,
    A5,
    atena,
  }

  /// <summary>あて名印刷の用紙</summary>
  public enum TempiromiMode
  {
    /// <summary>封筒（長形3号 白 85g）</summary>
    White85 = 0,
    /// <summary>ラベルシール</summary>
    LabelSeal = 1,
  }

  /// <summary>あて名ラベルの1枚の面数（設定 HoteiSetting.LabelMaisu の値）</summary>
  public enum LabelMaisu
  {
    /// <summary>12面</summary>
    Men12 = 1,
    /// <summary>24面</summary>
    Men24 = 2,
  }

  /// <summary>System.Drawing.Printing.PrintAction に足す印刷の動作</summary>
  public static class PrintActions
  {
    /// <summary>印刷の後で指摘事項リストを表示する</summary>
    public const PrintAction 印刷後指摘事項リストを表示 = (PrintAction)3;
  }
}

namespace Hand.Fendevio.Lambda.Printing
{
  /// <summary>支払調書の用紙1枚に載せる件数</summary>
  public static class DrawPage
  {
    /// <summary>PrintOption.Hitokumi の値: 0=1件、1=2件（3枚1組）、2=4件（2枚1組）</summary>
    public enum HitokumiType
    {
      One = 0,
      Two = 1,
      Four = 2,
    }
  }
}

// using されるだけの名前空間（型のない名前空間はアセンブリに残らないため、内部の型をひとつ置く）
namespace Hand.Fendevio.Lambda.Printer { internal static class NamespaceDoc { } }
namespace Hand.Fendevio.Lambda.Print.Print39 { internal static class NamespaceDoc { } }
namespace Hand.Fendevio.Lambda.Print.Barcode { internal static class NamespaceDoc { } }
namespace Hand.Fendevio.Lambda.Print.Controller { internal static class NamespaceDoc { } }

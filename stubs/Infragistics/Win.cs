// Stand-in for the third-party Infragistics WinForms controls, built on System.Windows.Forms.
// Infragistics.Win: Appearance / FontData / DefaultableBoolean and the shared enums.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>既定値を持てる bool（Default は持ち主の既定に従う）。</summary>
    public enum DefaultableBoolean { Default, True, False }

    public enum ToolTipImage { Default, None, Info, Warning, Error, Custom }
    public enum GradientStyle { Default, None, Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop37, GlassTop50, HorizontalWithGlassTop37, HorizontalRotated }
    public enum UIElementBorderStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised, InsetSoft, RaisedSoft, Rounded1, Rounded4, TwoColor, Etched, WindowsVista }
    public enum RelativePosition { Before, After }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum UIElementButtonStyle { Default, Button, Button3D, Flat, PopupBorderless, Borderless, OfficeXPToolbarButton, WindowsXPButton, Office2003ToolbarButton, Office2007RibbonButton }
    public enum TextRenderingMode { Default, GDI, GDIPlus }
    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }

    /// <summary>既定値を持てる int。</summary>
    public struct DefaultableInteger
    {
        private readonly int value;
        private readonly bool hasValue;
        public DefaultableInteger(int value) { this.value = value; this.hasValue = true; }
        public static readonly DefaultableInteger Default = default(DefaultableInteger);
        public int Value { get { return value; } }
        public bool IsDefault { get { return !hasValue; } }
        public override string ToString() { return hasValue ? value.ToString() : "Default"; }
    }

    /// <summary>フォント指定（Appearance.FontData）。Default の項目は元のフォントのまま。</summary>
    public class FontData
    {
        private DefaultableBoolean bold = DefaultableBoolean.Default;
        private float sizeInPoints;
        private string name;

        internal event EventHandler Changed;

        public DefaultableBoolean Bold
        {
            get { return bold; }
            set { bold = value; OnChanged(); }
        }

        public string BoldAsString
        {
            get { return bold.ToString(); }
            set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
        }

        /// <summary>0 は既定。</summary>
        public float SizeInPoints
        {
            get { return sizeInPoints; }
            set { sizeInPoints = value; OnChanged(); }
        }

        public string Name
        {
            get { return name; }
            set { name = value; OnChanged(); }
        }

        public bool ShouldApply { get { return bold != DefaultableBoolean.Default || sizeInPoints > 0 || !string.IsNullOrEmpty(name); } }

        /// <summary>元のフォントに指定を重ねたフォントを作る。</summary>
        public Font Apply(Font baseFont)
        {
            if (baseFont == null) baseFont = Control.DefaultFont;
            if (!ShouldApply) return baseFont;
            FontStyle style = baseFont.Style;
            if (bold == DefaultableBoolean.True) style |= FontStyle.Bold;
            else if (bold == DefaultableBoolean.False) style &= ~FontStyle.Bold;
            float size = sizeInPoints > 0 ? sizeInPoints : baseFont.SizeInPoints;
            string family = string.IsNullOrEmpty(name) ? baseFont.FontFamily.Name : name;
            return new Font(family, size, style, GraphicsUnit.Point, baseFont.GdiCharSet);
        }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>外観の設定。持ち主のコントロールが設定時と変更時に自分へ反映する。</summary>
    public class Appearance
    {
        private Color backColor = Color.Empty, backColor2 = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        private GradientStyle backGradientStyle = GradientStyle.Default;
        private HAlign textHAlign = HAlign.Default;
        private VAlign textVAlign = VAlign.Default;
        private Image imageBackground, image;
        private ImageBackgroundStyle imageBackgroundStyle = ImageBackgroundStyle.Default;
        private readonly FontData fontData = new FontData();

        public Appearance() { fontData.Changed += (s, e) => OnChanged(); }
        public Appearance(string key) : this() { Key = key; }

        /// <summary>何れかの値が変わった。</summary>
        public event EventHandler Changed;

        public string Key { get; set; }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
        public GradientStyle BackGradientStyle { get { return backGradientStyle; } set { backGradientStyle = value; OnChanged(); } }
        public FontData FontData { get { return fontData; } }
        public HAlign TextHAlign { get { return textHAlign; } set { textHAlign = value; OnChanged(); } }
        public VAlign TextVAlign { get { return textVAlign; } set { textVAlign = value; OnChanged(); } }
        public string TextHAlignAsString
        {
            get { return textHAlign.ToString(); }
            set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }
        public string TextVAlignAsString
        {
            get { return textVAlign.ToString(); }
            set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
        }
        public Image Image { get { return image; } set { image = value; OnChanged(); } }
        public Image ImageBackground { get { return imageBackground; } set { imageBackground = value; OnChanged(); } }
        public ImageBackgroundStyle ImageBackgroundStyle { get { return imageBackgroundStyle; } set { imageBackgroundStyle = value; OnChanged(); } }

        /// <summary>文字の寄せを ContentAlignment にする（既定は fallback）。</summary>
        public ContentAlignment GetTextAlign(ContentAlignment fallback)
        {
            int col, row;
            switch (fallback)
            {
                case ContentAlignment.TopLeft: row = 0; col = 0; break;
                case ContentAlignment.TopCenter: row = 0; col = 1; break;
                case ContentAlignment.TopRight: row = 0; col = 2; break;
                case ContentAlignment.MiddleLeft: row = 1; col = 0; break;
                case ContentAlignment.MiddleCenter: row = 1; col = 1; break;
                case ContentAlignment.MiddleRight: row = 1; col = 2; break;
                case ContentAlignment.BottomLeft: row = 2; col = 0; break;
                case ContentAlignment.BottomCenter: row = 2; col = 1; break;
                default: row = 2; col = 2; break;
            }
            if (textHAlign == HAlign.Left) col = 0; else if (textHAlign == HAlign.Center) col = 1; else if (textHAlign == HAlign.Right) col = 2;
            if (textVAlign == VAlign.Top) row = 0; else if (textVAlign == VAlign.Middle) row = 1; else if (textVAlign == VAlign.Bottom) row = 2;
            ContentAlignment[] map =
            {
                ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight,
                ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight,
                ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight,
            };
            return map[row * 3 + col];
        }

        /// <summary>指定のある背景色・文字色・フォント・背景画像をコントロールへ反映する。</summary>
        public void ApplyTo(Control control)
        {
            if (!backColor.IsEmpty) control.BackColor = backColor;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (fontData.ShouldApply) control.Font = fontData.Apply(control.Font);
            if (imageBackground != null)
            {
                control.BackgroundImage = imageBackground;
                control.BackgroundImageLayout = imageBackgroundStyle == ImageBackgroundStyle.Centered ? ImageLayout.Center
                    : imageBackgroundStyle == ImageBackgroundStyle.Tiled ? ImageLayout.Tile : ImageLayout.Stretch;
            }
        }

        /// <summary>BackColor2 と BackGradientStyle のグラデーションで塗る。指定が無ければ false。</summary>
        public bool PaintGradient(Graphics g, Rectangle rect)
        {
            if (backColor.IsEmpty || backColor2.IsEmpty || rect.Width <= 0 || rect.Height <= 0) return false;
            System.Drawing.Drawing2D.LinearGradientMode mode;
            switch (backGradientStyle)
            {
                case GradientStyle.Vertical: mode = System.Drawing.Drawing2D.LinearGradientMode.Vertical; break;
                case GradientStyle.Horizontal:
                case GradientStyle.HorizontalRotated: mode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal; break;
                case GradientStyle.ForwardDiagonal: mode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal; break;
                case GradientStyle.BackwardDiagonal: mode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal; break;
                // This stub draws only the Vertical, Horizontal, HorizontalRotated,
                // ForwardDiagonal and BackwardDiagonal styles. Default, Elliptical, Rectangular,
                // Circular and the bump and glass styles return false and paint nothing, whereas
                // Infragistics renders those gradient styles itself.
                default: return false;
            }
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, backColor, backColor2, mode))
                g.FillRectangle(brush, rect);
            return true;
        }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>画面上の要素（位置から行などの文脈を引く）。</summary>
    public class UIElement
    {
        private readonly Func<Point, object[]> hitTest;
        private readonly object[] contexts;

        public UIElement(Func<Point, object[]> hitTest) { this.hitTest = hitTest; }
        private UIElement(object[] contexts) { this.contexts = contexts; }

        /// <summary>クライアント座標 point にある要素。</summary>
        public UIElement ElementFromPoint(Point point)
        {
            // Hit testing in this stub comes only from the delegate passed to the public
            // constructor, and the objects it returns become the new element's contexts. With no
            // delegate, or a null result, the element has no contexts, so GetContext gives null
            // for any type. The returned element has no delegate, so calling ElementFromPoint on
            // it again also finds nothing. Infragistics instead returns the deepest child element
            // under the point, and that element's GetContext also searches its parent elements.
            return new UIElement(hitTest != null ? hitTest(point) ?? new object[0] : new object[0]);
        }

        /// <summary>この要素が属する type 型の文脈（無ければ null）。</summary>
        public object GetContext(Type type)
        {
            if (contexts == null) return null;
            foreach (object o in contexts)
                if (o != null && type.IsInstanceOfType(o)) return o;
            return null;
        }
    }
}

// ファイルが using するだけで型を使わない名前空間
namespace Infragistics.Shared { internal static class NamespaceMarker { } }
namespace Infragistics.Shared.Serialization { internal static class NamespaceMarker { } }
namespace Infragistics.Win.AppStyling { internal static class NamespaceMarker { } }
namespace Infragistics.Win.AppStyling.Runtime { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinListView { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinMaskedEdit { internal static class NamespaceMarker { } }

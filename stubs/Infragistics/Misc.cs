// Stand-in for the third-party Infragistics WinForms controls, built on System.Windows.Forms.
// Infragistics.Win.Misc: UltraGroupBox (GroupBox), UltraButton (Button), UltraLabel (Label).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>上下左右の余白（TabPageMargins / ContentPadding）。</summary>
    public class Margins
    {
        private int left, top, right, bottom;
        internal event EventHandler Changed;
        public int Left { get { return left; } set { left = value; OnChanged(); } }
        public int Top { get { return top; } set { top = value; OnChanged(); } }
        public int Right { get { return right; } set { right = value; OnChanged(); } }
        public int Bottom { get { return bottom; } set { bottom = value; OnChanged(); } }
        /// <summary>デザイナの直列化指示（動作には影響しない）。</summary>
        public bool ForceSerialization { get; set; }
        public Padding ToPadding() { return new Padding(left, top, right, bottom); }
        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Appearance を持つコントロールの共通処理：設定時と変更時に反映する。</summary>
    internal sealed class AppearanceHolder
    {
        private readonly Control owner;
        private readonly Action apply;
        private Appearance value;

        public AppearanceHolder(Control owner, Action apply) { this.owner = owner; this.apply = apply; }

        public Appearance Value
        {
            get
            {
                if (value == null) Value = new Appearance();
                return value;
            }
            set
            {
                if (this.value != null) this.value.Changed -= OnChanged;
                this.value = value;
                if (value != null) value.Changed += OnChanged;
                apply();
            }
        }

        public bool HasValue { get { return value != null; } }

        private void OnChanged(object sender, EventArgs e) { apply(); owner.Invalidate(); }
    }
}

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularInset, RectangularSolid, RectangularDoubleSolid, Rounded, RoundedSolid, HeaderSolid, HeaderDoubleSolid, HeaderRaised }

    /// <summary>枠付きのコンテナ（GroupBox）。</summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        private readonly AppearanceHolder appearance, headerAppearance;
        private readonly Margins contentPadding = new Margins();

        public UltraGroupBox()
        {
            appearance = new AppearanceHolder(this, () => { if (appearance.HasValue) appearance.Value.ApplyTo(this); });
            headerAppearance = new AppearanceHolder(this, () => Invalidate());
            contentPadding.Changed += (s, e) => Padding = contentPadding.ToPadding();
        }

        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
        public Appearance HeaderAppearance { get { return headerAppearance.Value; } set { headerAppearance.Value = value; } }
        public Margins ContentPadding { get { return contentPadding; } }
        /// <summary>
        /// BorderStyle is only stored in this stub and never read when painting, whereas
        /// Infragistics draws the group box border in the chosen style.
        /// </summary>
        public GroupBoxBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// UseAppStyling is stored but ignored in this stub, unlike Infragistics, where it decides
        /// whether application styling applies to the control.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (appearance.HasValue && appearance.Value.PaintGradient(e.Graphics, ClientRectangle)) return;
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!headerAppearance.HasValue || Text.Length == 0) return;
            // 見出しだけ HeaderAppearance の文字色・フォントで描き直す
            Appearance h = headerAppearance.Value;
            Font font = h.FontData.ShouldApply ? h.FontData.Apply(Font) : Font;
            try
            {
                Size plain = TextRenderer.MeasureText(e.Graphics, Text, Font);
                Size styled = TextRenderer.MeasureText(e.Graphics, Text, font);
                var rect = new Rectangle(6, 0, Math.Max(plain.Width, styled.Width) + 2, Math.Max(plain.Height, styled.Height));
                Color back = h.BackColor.IsEmpty ? BackColor : h.BackColor;
                using (var brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, rect);
                TextRenderer.DrawText(e.Graphics, Text, font, new Point(8, 0), h.ForeColor.IsEmpty ? ForeColor : h.ForeColor);
            }
            finally
            {
                if (font != Font) font.Dispose();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>ボタン（Button）。</summary>
    public class UltraButton : Button
    {
        private readonly AppearanceHolder appearance, hotTrackAppearance;
        private bool hot;

        public UltraButton()
        {
            appearance = new AppearanceHolder(this, ApplyAppearance);
            hotTrackAppearance = new AppearanceHolder(this, ApplyAppearance);
        }

        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
        public Appearance HotTrackAppearance { get { return hotTrackAppearance.Value; } set { hotTrackAppearance.Value = value; } }
        private UIElementButtonStyle buttonStyle;
        public UIElementButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; ApplyAppearance(); } }
        /// <summary>
        /// ShapeImage is only stored here and never used, whereas Infragistics uses it to give the
        /// button a non-rectangular shape.
        /// </summary>
        public Image ShapeImage { get; set; }
        public Size ImageSize { get; set; }
        public bool UseAppStyling { get; set; } = true;
        /// <summary>
        /// UseFlatMode and UseOsThemes are only stored in this stub and change nothing, unlike
        /// Infragistics, where they select flat or themed drawing.
        /// </summary>
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        private void ApplyAppearance()
        {
            if (appearance.HasValue) appearance.Value.ApplyTo(this);
            if (hot && hotTrackAppearance.HasValue && UseHotTracking != DefaultableBoolean.False) hotTrackAppearance.Value.ApplyTo(this);
            if (appearance.HasValue && appearance.Value.Image != null) Image = appearance.Value.Image;
            if (appearance.HasValue && (appearance.Value.TextHAlign != HAlign.Default || appearance.Value.TextVAlign != VAlign.Default))
                TextAlign = appearance.Value.GetTextAlign(TextAlign);
            if (ButtonStyle == UIElementButtonStyle.Borderless)
            {
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderSize = 0;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hot = true;
            if (hotTrackAppearance.HasValue) ApplyAppearance();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hot = false;
            if (hotTrackAppearance.HasValue) ApplyAppearance();
            base.OnMouseLeave(e);
        }
    }

    /// <summary>ラベル（Label）。</summary>
    public class UltraLabel : Label
    {
        private readonly AppearanceHolder appearance;
        private UIElementBorderStyle borderStyleOuter, borderStyleInner;

        public UltraLabel()
        {
            appearance = new AppearanceHolder(this, ApplyAppearance);
            AutoSize = false;
        }

        public Appearance Appearance { get { return appearance.Value; } set { appearance.Value = value; } }
        public bool UseAppStyling { get; set; } = true;
        /// <summary>文字の周りの余白（横, 縦）。</summary>
        public new Size Padding { get { return new Size(base.Padding.Left, base.Padding.Top); } set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); } }
        public TextRenderingMode TextRenderingMode { get; set; }

        /// <summary>Appearance の既定の背景色。</summary>
        public Color BackColorInternal
        {
            get { return BackColor; }
            set { BackColor = value; ApplyAppearance(); }
        }

        public UIElementBorderStyle BorderStyleOuter { get { return borderStyleOuter; } set { borderStyleOuter = value; ApplyBorder(); } }
        public UIElementBorderStyle BorderStyleInner { get { return borderStyleInner; } set { borderStyleInner = value; ApplyBorder(); } }

        private void ApplyBorder()
        {
            bool outer = borderStyleOuter != UIElementBorderStyle.Default && borderStyleOuter != UIElementBorderStyle.None;
            bool inner = borderStyleInner != UIElementBorderStyle.Default && borderStyleInner != UIElementBorderStyle.None;
            // Any outer or inner style other than Default or None collapses to one FixedSingle
            // border here, whereas Infragistics draws the inner and outer borders separately in
            // the styles named.
            BorderStyle = outer || inner ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
        }

        private void ApplyAppearance()
        {
            if (!appearance.HasValue) return;
            appearance.Value.ApplyTo(this);
            if (appearance.Value.TextHAlign != HAlign.Default || appearance.Value.TextVAlign != VAlign.Default)
                TextAlign = appearance.Value.GetTextAlign(TextAlign);
            if (appearance.Value.Image != null) Image = appearance.Value.Image;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (appearance.HasValue && appearance.Value.PaintGradient(e.Graphics, ClientRectangle)) return;
            base.OnPaintBackground(e);
        }
    }
}

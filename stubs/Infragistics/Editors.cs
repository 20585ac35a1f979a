// Stand-in for the third-party Infragistics WinForms controls, built on System.Windows.Forms.
// Editors, tool tips, progress bar, print preview, scroll bar enum.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double, Decimal }

    /// <summary>チェックボックス（CheckBox）。</summary>
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        /// <summary>
        /// UseAppStyling and Appearance are only stored and never affect drawing in this stub. The
        /// Infragistics editor applies its appearance colours and fonts to the control.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;
        public Appearance Appearance { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>数値入力（NumericUpDown）。Value は NumericType の型で返す。</summary>
    public class UltraNumericEditor : NumericUpDown, ISupportInitialize
    {
        private NumericType numericType = NumericType.Integer;
        private string maskInput;
        private object maxValue, minValue;

        public UltraNumericEditor()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            TextAlign = HorizontalAlignment.Right;
        }

        public bool UseAppStyling { get; set; } = true;
        public bool AlwaysInEditMode { get; set; }
        /// <summary>
        /// PromptChar is only stored. NumericUpDown shows no mask, so no prompt characters appear
        /// where the Infragistics editor would show them in empty mask positions.
        /// </summary>
        public char PromptChar { get; set; } = '_';
        public Appearance Appearance { get; set; }

        public NumericType NumericType
        {
            get { return numericType; }
            set { numericType = value; ApplyMask(); }
        }

        /// <summary>"nnnn" や "{double:3.1}" の形の入力マスク。小数桁を決める。</summary>
        public string MaskInput
        {
            get { return maskInput; }
            set { maskInput = value; ApplyMask(); }
        }

        public object MaxValue
        {
            get { return maxValue ?? ToType(Maximum); }
            set { maxValue = value; Maximum = value == null ? int.MaxValue : Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
        }

        public object MinValue
        {
            get { return minValue ?? ToType(Minimum); }
            set { minValue = value; Minimum = value == null ? int.MinValue : Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
        }

        /// <summary>値（範囲外は範囲に収める）。</summary>
        public new object Value
        {
            get { return ToType(base.Value); }
            // A null or DBNull value becomes zero clamped to Minimum..Maximum, so this stub never
            // holds an empty value. The Infragistics numeric editor can keep null when its
            // Nullable setting allows it.
            set
            {
                decimal d = value == null || value is DBNull ? Math.Max(Minimum, Math.Min(Maximum, 0m))
                    : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                base.Value = Math.Max(Minimum, Math.Min(Maximum, Math.Round(d, DecimalPlaces)));
            }
        }

        private object ToType(decimal d)
        {
            switch (numericType)
            {
                case NumericType.Double: return (double)d;
                case NumericType.Decimal: return d;
                default: return (int)Math.Round(d);
            }
        }

        private void ApplyMask()
        {
            int places = 0;
            if (!string.IsNullOrEmpty(maskInput))
            {
                Match m = Regex.Match(maskInput, @"\{\s*(?:double|decimal)\s*:\s*-?(\d+)\s*\.\s*(\d+)\s*\}", RegexOptions.IgnoreCase);
                if (m.Success) places = int.Parse(m.Groups[2].Value);
                else
                {
                    int dot = maskInput.IndexOf('.');
                    if (dot >= 0) places = maskInput.Length - dot - 1 - maskInput.Substring(dot + 1).Replace("n", "").Replace("#", "").Length;
                }
            }
            if (places == 0 && numericType == NumericType.Integer) DecimalPlaces = 0;
            else DecimalPlaces = Math.Max(0, Math.Min(places, 99));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>ツールチップの中身（本文・題名・有効）。</summary>
    public class UltraToolTipInfo
    {
        private string toolTipText, toolTipTitle;
        private DefaultableBoolean enabled;

        internal event EventHandler Changed;

        public UltraToolTipInfo() : this("", ToolTipImage.Default, "", DefaultableBoolean.Default) { }

        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            this.toolTipText = toolTipText;
            this.toolTipTitle = toolTipTitle;
            this.enabled = enabled;
            ToolTipImage = toolTipImage;
        }

        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; OnChanged(); } }
        public string ToolTipTitle { get { return toolTipTitle; } set { toolTipTitle = value; OnChanged(); } }
        public DefaultableBoolean Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        /// <summary>
        /// ToolTipImage is kept but never given to the ToolTip, so no icon is drawn. The
        /// Infragistics tooltip shows the chosen image beside the text.
        /// </summary>
        public ToolTipImage ToolTipImage { get; set; }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>コントロールごとのツールチップ（ToolTip、題名はコントロールごと）。</summary>
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> infos = new Dictionary<Control, UltraToolTipInfo>();
        private bool enabled = true;

        public UltraToolTipManager()
        {
            toolTip.ShowAlways = true;
            toolTip.Popup += ToolTip_Popup;
        }

        public UltraToolTipManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public Control ContainingControl { get; set; }
        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }

        /// <summary>false で全てのツールチップを出さない。</summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; toolTip.Active = value; }
        }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            UltraToolTipInfo old;
            if (infos.TryGetValue(control, out old)) old.Changed -= Info_Changed;
            if (info == null)
            {
                infos.Remove(control);
                toolTip.SetToolTip(control, null);
                return;
            }
            infos[control] = info;
            info.Changed += Info_Changed;
            Apply(control, info);
        }

        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (!infos.TryGetValue(control, out info))
            {
                info = new UltraToolTipInfo();
                SetUltraToolTip(control, info);
            }
            return info;
        }

        private void Info_Changed(object sender, EventArgs e)
        {
            foreach (var pair in infos)
                if (pair.Value == sender) Apply(pair.Key, pair.Value);
        }

        private void Apply(Control control, UltraToolTipInfo info)
        {
            bool on = info.Enabled != DefaultableBoolean.False && !string.IsNullOrEmpty(info.ToolTipText);
            toolTip.SetToolTip(control, on ? info.ToolTipText : null);
        }

        private void ToolTip_Popup(object sender, PopupEventArgs e)
        {
            UltraToolTipInfo info;
            if (e.AssociatedControl != null && infos.TryGetValue(e.AssociatedControl, out info))
                toolTip.ToolTipTitle = info.ToolTipTitle ?? "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented, SegmentedPartial }

    /// <summary>進捗バー（ProgressBar）。</summary>
    public class UltraProgressBar : ProgressBar
    {
        private ProgressBarStyle style;

        public new ProgressBarStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                base.Style = value == ProgressBarStyle.Segmented || value == ProgressBarStyle.SegmentedPartial
                    ? System.Windows.Forms.ProgressBarStyle.Blocks : System.Windows.Forms.ProgressBarStyle.Continuous;
            }
        }

        /// <summary>
        /// UseAppStyling and Appearance are only stored here and do not change how the bar is
        /// drawn, unlike the Infragistics progress bar.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;
        public Appearance Appearance { get; set; }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollMode { Default, Deferred, Immediate }
}

namespace Infragistics.Win.Printing
{
    using Infragistics.Win.UltraWinScrollBar;

    /// <summary>プレビューのページ並び。</summary>
    public class PreviewSettings
    {
        private readonly PrintPreviewControl owner;
        internal PreviewSettings(PrintPreviewControl owner) { this.owner = owner; }

        public int Columns { get { return owner.Columns; } set { owner.Columns = Math.Max(1, value); } }
        public int Rows { get { return owner.Rows; } set { owner.Rows = Math.Max(1, value); } }
        /// <summary>
        /// ScrollMode is only stored and has no effect on how the preview scrolls in this stub.
        /// </summary>
        public ScrollMode ScrollMode { get; set; }
        public double Zoom { get { return owner.Zoom; } set { owner.Zoom = value; } }
        public bool AutoZoom { get { return owner.AutoZoom; } set { owner.AutoZoom = value; } }
    }

    /// <summary>印刷プレビュー（PrintPreviewControl）。</summary>
    public class UltraPrintPreviewControl : PrintPreviewControl, ISupportInitialize
    {
        private readonly PreviewSettings settings;

        public UltraPrintPreviewControl() { settings = new PreviewSettings(this); }

        public PreviewSettings Settings { get { return settings; } }
        public bool UseAppStyling { get; set; } = true;

        public void BeginInit() { }
        public void EndInit() { }
    }
}

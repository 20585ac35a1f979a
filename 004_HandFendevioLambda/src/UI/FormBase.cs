/*
 * Base form that owns a tooltip manager through its own component container and sets DPI scaling
 * and the Meiryo UI font. On the first Load of each instance it applies the tooltip setting,
 * restores the saved size and position through the virtual BeforeLoadFormSetting and may append
 * the product name to the title. On close it saves the form setting, but only when that first Load
 * ran. FormDialogBase adds dialog defaults on top.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// フォームの基本クラス。
    /// メッセージ管理・ツールチップを持ち、表示前に前回のサイズと位置を復元し、閉じるときに保存します。
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>基本クラスのコンポーネント</summary>
        private IContainer componentsBase;

        /// <summary>ツールチップ管理（派生フォームのデザイナが SetUltraToolTip を呼ぶ）</summary>
        protected UltraToolTipManager ultraToolTipManagerBase;

        /// <summary>共通メッセージ</summary>
        public MahoujinCommon2.MessageManager MessageMan { get; set; }

        /// <summary>製品個別のメッセージ</summary>
        public MahoujinCommon2.MessageManager MessageManKobetu { get; set; }

        /// <summary>タイトルに製品名を付けるか</summary>
        [DefaultValue(false)]
        public bool IsAddProductNameInTitle { get; set; }

        /// <summary>設定</summary>
        protected ConfigManager ConfigManager
        {
            get { return ConfigManager.GetInstance(); }
        }

        /// <summary>フォーム設定を読み込んだか（Load の度に復元しないため）</summary>
        private bool isFormSettingLoaded;

        public FormBase()
        {
            this.componentsBase = new Container();
            // Created inside the container so Dispose releases it along with componentsBase.
            this.ultraToolTipManagerBase = new UltraToolTipManager(this.componentsBase);
            this.ultraToolTipManagerBase.ContainingControl = this;
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Font = new Font("Meiryo UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
        }

        /// <summary>
        /// コントロールにツールチップを設定します。
        /// </summary>
        public void SetTooltip(Control control, string text, string title)
        {
            this.ultraToolTipManagerBase.SetUltraToolTip(control, new UltraToolTipInfo(text, ToolTipImage.Default, title, DefaultableBoolean.Default));
        }

        /// <summary>
        /// ツールチップを表示するかを設定します（通常は設定の IsTooltipShow に従う）。
        /// </summary>
        public void SetTooltipEnable(bool enable)
        {
            this.ultraToolTipManagerBase.Enabled = enable;
        }

        /// <summary>
        /// フォーム表示前の設定。前回保存したサイズと位置を復元します。
        /// 派生クラスは base を呼んだ後で最小サイズなどを設定し直します。
        /// </summary>
        protected virtual void BeforeLoadFormSetting()
        {
            ConfigManager.GetInstance().Setting.LoadFormSetting(this, true);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The restore runs once per instance and never in the designer.
            if (!this.DesignMode && !this.isFormSettingLoaded)
            {
                this.isFormSettingLoaded = true;
                try
                {
                    // A failure reading the tooltip setting is ignored, leaving tooltips in the
                    // manager's default state.
                    this.SetTooltipEnable(ConfigManager.GetInstance().Setting.IsTooltipShow);
                }
                catch (Exception)
                {
                }
                this.BeforeLoadFormSetting();
                // The EndsWith check prevents a second suffix; e.g. title "リストア" with product name
                // P becomes "リストア - P" only once.
                if (this.IsAddProductNameInTitle && !string.IsNullOrEmpty(Application.ProductName)
                    && !this.Text.EndsWith(" - " + Application.ProductName))
                {
                    this.Text = this.Text + " - " + Application.ProductName;
                }
            }
            // Done before base.OnLoad raises Load, so Load handlers and derived OnLoad code that
            // runs after its base call see the restored size and position.
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // A form closed before its first Load, or in the designer, does not overwrite the
            // saved setting.
            if (!this.DesignMode && this.isFormSettingLoaded)
            {
                try
                {
                    ConfigManager.GetInstance().Setting.SaveFormSetting(this);
                }
                catch (Exception)
                {
                }
            }
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.componentsBase != null)
            {
                this.componentsBase.Dispose();
                // Nulling the field makes a second Dispose call skip it.
                this.componentsBase = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// ダイアログの基本クラス。
    /// </summary>
    public class FormDialogBase : FormBase
    {
        public FormDialogBase()
        {
            // Dialogs open centred on their owner, off the taskbar, without maximise or minimise
            // boxes.
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        /// <summary>
        /// フォーム表示前の設定。
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
        }
    }
}

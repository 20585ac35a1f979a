/*
 * Progress dialog that runs its Worker delegate on the UI thread from OnShown. SetPosition,
 * SetFileName and SetCopySize each update a control and call Pump, which repaints, runs
 * Application.DoEvents and, if 中止 was clicked, aborts the current thread. OnShown catches that
 * abort, cancels it and closes with Cancel. Worker must be assigned before the dialog is shown,
 * and it should call the setters often, since clicks are only handled inside Pump.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinProgressBar;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 進捗ダイアログ。表示されると Worker を実行します。
    /// Worker は画面のコントロールにも触れるため、UI スレッドで実行し、進捗の更新の度に画面の処理
    /// （中止ボタンを含む）を進めます。Worker は終わるときに DialogResult を設定してダイアログを閉じます。
    /// 中止ボタンが押されると、次の進捗の更新で Worker を ThreadAbortException で中断します。
    /// </summary>
    public class DialogProgress1 : Form, IDialogProgress
    {
        /// <summary>表示されたときに実行する処理</summary>
        public ParameterizedThreadStart _method;

        /// <summary>中止ボタンが押された</summary>
        private bool isCancelRequested;

        /// <summary>Worker を実行中</summary>
        private bool isRunning;

        private Label labelFileName;
        private Label labelCopySize;
        private UltraProgressBar progressBar;
        private UltraButton buttonCancel;

        public DialogProgress1() : this("")
        {
        }

        public DialogProgress1(string caption)
        {
            InitializeComponent();
            this.Text = caption;
        }

        /// <summary>表示されたときに実行する処理（引数は null）</summary>
        public ParameterizedThreadStart Worker
        {
            get { return this._method; }
            set { this._method = value; }
        }

        private void InitializeComponent()
        {
            this.labelFileName = new Label();
            this.labelCopySize = new Label();
            this.progressBar = new UltraProgressBar();
            this.buttonCancel = new UltraButton();
            this.SuspendLayout();

            this.labelFileName.Location = new Point(12, 12);
            this.labelFileName.Size = new Size(396, 66);
            this.labelFileName.TextAlign = ContentAlignment.MiddleLeft;
            this.labelFileName.AutoEllipsis = true;
            this.labelFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.progressBar.Location = new Point(12, 84);
            this.progressBar.Size = new Size(396, 24);
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = 100;
            this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.labelCopySize.Location = new Point(12, 114);
            this.labelCopySize.Size = new Size(280, 30);
            this.labelCopySize.TextAlign = ContentAlignment.MiddleLeft;

            this.buttonCancel.Location = new Point(303, 114);
            this.buttonCancel.Size = new Size(105, 30);
            this.buttonCancel.Text = "中止(&C)";
            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.ClientSize = new Size(420, 156);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelCopySize);
            this.Controls.Add(this.buttonCancel);
            this.Font = new Font("Meiryo UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "DialogProgress1";
            this.ResumeLayout(false);
        }

        /// <summary>進捗（0～100）を設定します。</summary>
        public void SetPosition(int position)
        {
            // Clamps to the bar's 0–100 range, so 150 shows 100 and -5 shows 0, before pumping.
            this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, position));
            this.Pump();
        }

        /// <summary>処理中のファイル名（処理内容）を表示します。</summary>
        public void SetFileName(string fileName)
        {
            this.labelFileName.Text = fileName;
            this.Pump();
        }

        /// <summary>処理量（件数など）を表示します。</summary>
        public void SetCopySize(string copySize)
        {
            this.labelCopySize.Text = copySize;
            this.Pump();
        }

        /// <summary>中止ボタンを表示するか設定します。</summary>
        public void SetCancelButtonVisible(bool visible)
        {
            this.buttonCancel.Visible = visible;
        }

        /// <summary>ファイル名表示の配置を設定します。</summary>
        public void SetFileNameAlign(HAlign hAlign, VAlign vAlign)
        {
            // Any other HAlign value counts as Left and any other VAlign as Middle; the table is
            // ordered by row, so Bottom with Center gives 2 * 3 + 1 = 7, BottomCenter.
            int h = hAlign == HAlign.Center ? 1 : hAlign == HAlign.Right ? 2 : 0;
            int v = vAlign == VAlign.Top ? 0 : vAlign == VAlign.Bottom ? 2 : 1;
            ContentAlignment[] table =
            {
                ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight,
                ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight,
                ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight,
            };
            this.labelFileName.TextAlign = table[v * 3 + h];
        }

        /// <summary>
        /// 進捗ダイアログの上にメッセージを表示し、押されたボタンの ID を返します。
        /// </summary>
        public string MessageShow(MessageManager messageManager, string id, params string[] args)
        {
            return messageManager.MessageShow(id, args);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.isCancelRequested = true;
            this.buttonCancel.Enabled = false;
            // When the worker is not running, no Pump will see the flag, so the dialog closes with
            // Cancel at once.
            if (!this.isRunning)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 画面の処理を進め、中止が要求されていれば Worker を中断します。
        /// </summary>
        private void Pump()
        {
            // Setters called before the dialog is shown, or after the worker ends, only change the
            // control.
            if (!this.isRunning)
            {
                return;
            }
            this.Refresh();
            Application.DoEvents();
            if (this.isCancelRequested)
            {
                // The flag is cleared first so one click aborts only once.
                this.isCancelRequested = false;
                // This aborts the UI thread itself; the exception unwinds through the worker up to
                // the catch in OnShown.
                Thread.CurrentThread.Abort();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this._method == null || this.isRunning)
            {
                return;
            }
            this.isRunning = true;
            // Paints the dialog once before the worker takes over the UI thread.
            this.Refresh();
            try
            {
                this._method(null);
            }
            catch (ThreadAbortException)
            {
                // Without ResetAbort the exception would be raised again at the end of the catch
                // block and end the UI thread.
                Thread.ResetAbort();
                // A result the worker already set is kept; only an unset one becomes Cancel.
                if (this.DialogResult == DialogResult.None)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            finally
            {
                // With isRunning cleared, later cancel clicks close the dialog directly and Pump
                // does nothing.
                this.isRunning = false;
            }
            // 処理が結果を設定せずに終わったときは完了として閉じる
            if (this.Visible && this.DialogResult == DialogResult.None)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}

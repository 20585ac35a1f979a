/*
 * A progress dialog that runs a caller-supplied DoWork handler on a BackgroundWorker, passing it
 * the stored argument, once the form is shown. Progress reports update the bar and labels. On
 * completion the worker's outcome becomes the dialog result: Abort with Error set, Cancel, or OK
 * with Result set. Setting the result closes the form when it was opened with ShowDialog. The
 * cancel button only requests cancellation, so DoWork must poll CancellationPending and set
 * e.Cancel itself. The system close command is ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    public class DialogProgress : Form
    {
        private object workerArgument;
        private object result;
        private Exception error;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCounter;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
        private Infragistics.Win.Misc.UltraButton buttonCancel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelData;

        /// <summary>
        /// maximum sets the bar's upper bound, which reported percentages are clamped against. The
        /// DoWork handler is attached here, before Shown starts the worker.
        /// </summary>
        public DialogProgress(string caption, DoWorkEventHandler doWork, object argument, int maximum, bool showCancelBtn)
        {
            InitializeComponent();

            workerArgument = argument;

            this.Text = caption;
            this.ultraProgressBar1.Maximum = maximum;
            this.buttonCancel.Visible = showCancelBtn;
            this.backgroundWorker1.DoWork += doWork;
        }

        /// <summary>
        /// Uses a maximum of 100 and shows the cancel button.
        /// </summary>
        public DialogProgress(
            string formTitle,
            DoWorkEventHandler doWorkHandler,
            object argument
        ) : this(formTitle, doWorkHandler, argument, 100, true) { }

        public object Result
        {
            get
            {
                return result;
            }
        }

        public Exception Error
        {
            get
            {
                return error;
            }
        }

        public BackgroundWorker BackgroundWorker
        {
            get
            {
                return this.backgroundWorker1;
            }
        }

        private void DialogProgress_Shown(object sender, EventArgs e)
        {
            // Guards against calling RunWorkerAsync on a worker that is still running, which would
            // throw.
            if (this.backgroundWorker1.IsBusy)
            {
                return;
            }
            this.backgroundWorker1.RunWorkerAsync(this.workerArgument);
        }

        private void cancelAsyncButton_Click(object sender, EventArgs e)
        {
            // Disabling the button prevents repeated requests. The worker keeps running until
            // DoWork observes CancellationPending.
            this.buttonCancel.Enabled = false;
            this.backgroundWorker1.CancelAsync();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Out-of-range values are clamped. For example, with Maximum 100 a report of 120 shows
            // 100, and a negative report shows Minimum.
            if (e.ProgressPercentage < this.ultraProgressBar1.Minimum)
            {
                this.ultraProgressBar1.Value = this.ultraProgressBar1.Minimum;
            }
            else if (this.ultraProgressBar1.Maximum < e.ProgressPercentage)
            {
                this.ultraProgressBar1.Value = this.ultraProgressBar1.Maximum;
            }
            else
            {
                this.ultraProgressBar1.Value = e.ProgressPercentage;
            }

            // UserState must be an object[] holding a SyainData, the processed count and the
            // total. The counter label then reads, for example, 3/10.
            var tmp = (SyainData)((object[])e.UserState)[0];
            this.labelData.Text = "：　" + tmp.No + "\r\n" + "：　" + tmp.Name + "\r\n" + "：　" + tmp.Id;
            this.labelCounter.Text = ((object[])e.UserState)[1].ToString() + "/" + ((object[])e.UserState)[2].ToString();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked before Cancelled, and e.Result is read only on success, because
            // reading it after an error or a cancellation throws.
            if (e.Error != null)
            {
                this.error = e.Error;
                this.DialogResult = DialogResult.Abort;
                return;
            }

            if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            this.result = e.Result;
            this.DialogResult = DialogResult.OK;
        }

        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const long SC_CLOSE = 0xF060L;

            // The low four bits of wParam are used by the system, so they are masked before
            // comparing with SC_CLOSE. Dropping the message makes the close command, such as
            // Alt+F4, do nothing.
            if (m.Msg == WM_SYSCOMMAND && (m.WParam.ToInt64() & 0xFFF0L) == SC_CLOSE)
                return;

            base.WndProc(ref m);
        }

        private void DialogProgress_Load(object sender, EventArgs e)
        {
            float dpiX = System.Drawing.Graphics.FromHwnd(this.Handle).DpiX;
            // Layout is adjusted only at non-96 DPI. The group box height and button width become
            // Height*105/300; for example, a Height of 375 gives 131. The button is then centered
            // horizontally.
            if (dpiX != 96)
            {
                this.SuspendLayout();

                int w = 555;
                int h = 300;
                Hand.Fendevio.NenchoDataImport.UI.Lambda.Utility.FormSizeChange(this, new Size(w, h));

                this.ultraGroupBox1.Height = this.Height * 105 / h;
                this.buttonCancel.Width = this.Height * 105 / h;

                this.buttonCancel.Left = (this.Width - this.buttonCancel.Width) / 2;

                this.ResumeLayout();
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CancelButton maps Esc to the cancel button's click. The button's DialogResult of None
        /// keeps Esc from closing the form directly, so Esc only requests cancellation.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCounter = new System.Windows.Forms.Label();
            this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.labelData = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCounter
            // 
            this.labelCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCounter.BackColor = System.Drawing.Color.Transparent;
            this.labelCounter.Location = new System.Drawing.Point(308, 118);
            this.labelCounter.Name = "labelCounter";
            this.labelCounter.Size = new System.Drawing.Size(214, 18);
            this.labelCounter.TabIndex = 4;
            this.labelCounter.Text = "処理済数/総数";
            this.labelCounter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ultraProgressBar1
            // 
            this.ultraProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraProgressBar1.Location = new System.Drawing.Point(12, 140);
            this.ultraProgressBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            this.ultraProgressBar1.Size = new System.Drawing.Size(513, 34);
            this.ultraProgressBar1.Step = 5;
            this.ultraProgressBar1.Style = default(Infragistics.Win.UltraWinProgressBar.ProgressBarStyle);
            this.ultraProgressBar1.TabIndex = 6;
            this.ultraProgressBar1.Text = "[Formatted]";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancel.Location = new System.Drawing.Point(215, 204);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(105, 30);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Click += new System.EventHandler(this.cancelAsyncButton_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.labelData);
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(539, 95);
            this.ultraGroupBox1.TabIndex = 11;
            // 
            // labelData
            // 
            this.labelData.AutoSize = true;
            this.labelData.BackColor = System.Drawing.Color.Transparent;
            this.labelData.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelData.Location = new System.Drawing.Point(60, 28);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(113, 60);
            this.labelData.TabIndex = 4;
            this.labelData.Text = "：　1\r\n：　山田　太郎\r\n：　user01";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 80);
            this.label1.TabIndex = 4;
            this.label1.Text = "実行中・・・\r\n　No.\r\n　氏名\r\n　ID";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // DialogProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.CancelButton = this.buttonCancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ClientSize = new System.Drawing.Size(539, 261);
            this.ControlBox = false;
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.ultraProgressBar1);
            this.Controls.Add(this.labelCounter);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "タイトル";
            this.Load += new System.EventHandler(this.DialogProgress_Load);
            this.Shown += new System.EventHandler(this.DialogProgress_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows catalogued messages by ID. On the first miss for an ID, every loaded assembly not yet
 * scanned is searched for embedded resources ending in Messages.xml, and their Message and
 * ButtonDef elements fill static dictionaries. Show clones the catalogue entry with its <n>
 * placeholders filled. Display then either returns the test hook's answer or builds a
 * MessageDialog, moving to the UI thread when needed. The pressed button ID is returned, and the
 * checkbox state is written back onto the clone and then into MessageCheck.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Hand.Fendevio.FendevioCommon2
{
    /// <summary>
    ///  メッセージのアイコンの種類
    /// </summary>
    public enum MessageIconType
    {
        /// <summary>
        /// A catalogue IconType attribute must spell one of these names exactly. LoadCatalogue uses
        /// case-sensitive Enum.Parse, and an unknown name throws.
        /// </summary>
        エラー,
        警告,
        情報,
        疑問符
    }

    /// <summary>
    /// メッセージのボタン定義（ID とボタンに表示する文字）
    /// </summary>
    public class MessageButton
    {
        /// <summary>
        /// Catalogue ButtonDef elements fill only ID and Text, and GetButtonText looks them up by
        /// ID.
        /// </summary>
        public string ID { get; set; } = "";
        public string Text { get; set; } = "";
        public string Tooltip { get; set; } = "";
        public bool Enable { get; set; } = true;
    }

    /// <summary>
    /// メッセージ定義（カタログの１件）。本文・詳細の &lt;0&gt;, &lt;1&gt;… は引数で置き換えます。
    /// </summary>
    public class MessageSetting
    {
        public string ID { get; set; } = "";
        public string Title { get; set; } = "";
        public string MessageMain { get; set; } = "";
        public string MessageDetail { get; set; } = "";
        public MessageIconType IconType { get; set; } = MessageIconType.情報;
        /// <summary>
        /// Holds button IDs in display order. LoadCatalogue adds "OK" when none are given and uses
        /// the first one as AcceptButton when that attribute is empty.
        /// </summary>
        public List<string> Button { get; set; } = new List<string>();
        public string AcceptButton { get; set; } = "";
        public string CancelButton { get; set; } = "";
        public string CheckBoxText { get; set; } = "";
        /// <summary>チェックボックスの状態（表示後の値。応答フックからも設定できます）</summary>
        public bool Checked { get; set; }

        /// <summary>引数を埋め込んだ複製を返します</summary>
        public MessageSetting Format(string[] args)
        {
            // The shallow copy shares strings, which are immutable. Button gets its own list, so
            // changing the copy's buttons never alters the catalogue entry. Checked starts from
            // the catalogue entry's value.
            MessageSetting s = (MessageSetting)this.MemberwiseClone();
            s.Button = new List<string>(this.Button);
            s.Title = Replace(this.Title, args);
            s.MessageMain = Replace(this.MessageMain, args);
            s.MessageDetail = Replace(this.MessageDetail, args);
            return s;
        }

        private static string Replace(string text, string[] args)
        {
            // A null text becomes "", and null args return the text unchanged.
            if (string.IsNullOrEmpty(text) || args == null) return text ?? "";
            for (int i = 0; i < args.Length; i++)
            {
                // Placeholders are replaced in index order, so "<0>を<1>" with {"A", "B"} gives
                // "AをB". A null argument becomes "", and placeholders with no matching argument
                // stay as written.
                text = text.Replace("<" + i + ">", args[i] ?? "");
            }
            return text;
        }
    }

    /// <summary>
    /// メッセージ管理。ID でカタログ（埋め込みリソース *Messages.xml）を引いてメッセージダイアログを表示し、
    /// 押されたボタンの ID（"OK", "Yes", "No", "Cancel", "Yes024" など）を返します。
    /// </summary>
    public class MessageManager
    {
        /// <summary>
        /// 応答フック。設定されていればダイアログを表示せず、引数を埋め込んだメッセージ定義を渡して
        /// 戻り値をボタン ID として返します（自動テスト用）。Checked を設定するとチェックボックスの値になります。
        /// </summary>
        public static Func<MessageSetting, string> AnswerHook;

        /// <summary>
        /// Guards catalogue, buttons and scanned, which are shared by all instances and threads.
        /// </summary>
        private static readonly object catalogueLock = new object();
        private static readonly Dictionary<string, MessageSetting> catalogue = new Dictionary<string, MessageSetting>();
        private static readonly Dictionary<string, MessageButton> buttons = new Dictionary<string, MessageButton>();
        /// <summary>
        /// Records the assemblies already searched for catalogues, so each one is read at most once
        /// however many unknown IDs are looked up.
        /// </summary>
        private static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

        /// <summary>詳細メッセージを表示するか（詳細はいつも表示します。製品のコードが切り替える値で、表示は変わりません）</summary>
        public bool IsDetailMessageDisp { get; set; }

        /// <summary>直前のメッセージのチェックボックスの状態</summary>
        public bool MessageCheck { get; set; }

        public MessageManager()
        {
        }

        public string MessageShow(string id)
        {
            return Show(id, null, null);
        }

        public string MessageShow(string id, params string[] args)
        {
            return Show(id, args, null);
        }

        /// <summary>isDetailDisp_ は IsDetailMessageDisp と同じく、表示を変えません</summary>
        public string MessageShow(string id, string[] args, bool isDetailDisp_)
        {
            return Show(id, args, null);
        }

        public string MessageShow(string id, Form owner)
        {
            return Show(id, null, owner);
        }

        /// <summary>
        /// カタログからメッセージ定義を取得します。登録されていない ID は null。
        /// </summary>
        public static MessageSetting GetMessageSetting(string id)
        {
            if (id == null) return null;
            lock (catalogueLock)
            {
                MessageSetting s;
                if (catalogue.TryGetValue(id, out s)) return s;
                // 未読込のアセンブリのカタログを読み込んでから再検索
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    // HashSet.Add returns false for an assembly already scanned, so only
                    // assemblies loaded since the last miss are read. An ID still missing
                    // afterwards returns null.
                    if (scanned.Add(asm)) LoadCatalogue(asm);
                }
                return catalogue.TryGetValue(id, out s) ? s : null;
            }
        }

        /// <summary>ボタン ID に対応する表示文字</summary>
        public static string GetButtonText(string id)
        {
            lock (catalogueLock)
            {
                MessageButton b;
                // Catalogue definitions take priority over the built-in texts below.
                if (buttons.TryGetValue(id, out b)) return b.Text;
            }
            switch (id)
            {
                case "OK": return "OK";
                case "Yes": return "はい(&Y)";
                case "No": return "いいえ(&N)";
                case "Cancel": return "キャンセル";
                // An unknown ID is shown as its own text.
                default: return id;
            }
        }

        /// <summary>
        /// カタログにないメッセージを表示します（OK ボタンのみ）
        /// </summary>
        public static string SimpleMessageShow(string title, string main, string detail)
        {
            return SimpleMessageShow(title, main, detail, "");
        }

        public static string SimpleMessageShow(string title, string main, string detail, string where)
        {
            MessageSetting s = new MessageSetting
            {
                ID = "",
                Title = title,
                MessageMain = main,
                MessageDetail = string.IsNullOrEmpty(where) ? detail : detail + Environment.NewLine + Environment.NewLine + "発生箇所：" + where,
                IconType = MessageIconType.エラー,
                AcceptButton = "OK",
            };
            s.Button.Add("OK");
            return Display(s, null);
        }

        private string Show(string id, string[] args, Form owner)
        {
            MessageSetting setting = GetMessageSetting(id);
            if (setting == null)
            {
                // 未登録の ID はエラーとして表示し、どのボタンも押されなかったものとして空文字を返します
                MessageSetting err = new MessageSetting
                {
                    ID = id ?? "",
                    Title = "メッセージエラー",
                    MessageMain = "メッセージ（ID：" + (id ?? "null") + "）が登録されていません",
                    MessageDetail = args == null ? "" : string.Join(Environment.NewLine, args),
                    IconType = MessageIconType.エラー,
                    AcceptButton = "OK",
                };
                err.Button.Add("OK");
                Display(err, owner);
                // Reset so that a caller reading MessageCheck does not see the previous message's
                // checkbox state.
                this.MessageCheck = false;
                return "";
            }
            // Formatting a clone keeps the placeholders in the catalogue entry and gives this call
            // its own Checked value.
            MessageSetting s = setting.Format(args);
            string result = Display(s, owner);
            // Display writes the dialog's or hook's checkbox state onto s, so it is read here
            // after the call returns.
            this.MessageCheck = s.Checked;
            return result;
        }

        private static string Display(MessageSetting s, Form owner)
        {
            // Reading the field once means the null test and the call use the same delegate, even
            // if another thread changes AnswerHook in between.
            Func<MessageSetting, string> hook = AnswerHook;
            if (hook != null) return hook(s);

            // 別スレッド（進捗ダイアログの処理中など）から呼ばれたときは画面のスレッドで表示します
            Form ui = owner ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            // InvokeRequired is only reliable once the handle exists. Invoke blocks the calling
            // thread until the dialog on the UI thread closes, and the nested Display call runs
            // the same checks again there.
            if (ui != null && ui.IsHandleCreated && ui.InvokeRequired)
            {
                return (string)ui.Invoke(new Func<string>(() => Display(s, owner)));
            }
            using (MessageDialog dialog = new MessageDialog(s))
            {
                // With an owner, the dialog is modal to that form and centred on it through
                // CenterParent.
                if (owner != null) dialog.ShowDialog(owner); else dialog.ShowDialog();
                // The checkbox state is copied before the using block disposes the dialog.
                s.Checked = dialog.IsChecked;
                return dialog.Result;
            }
        }

        private static void LoadCatalogue(Assembly asm)
        {
            // Dynamic assemblies have no manifest resources, and GetManifestResourceNames throws
            // for them.
            if (asm.IsDynamic) return;
            string[] names;
            // Any other failure to list resources skips the assembly instead of failing the
            // lookup.
            try { names = asm.GetManifestResourceNames(); }
            catch (Exception) { return; }
            foreach (string name in names)
            {
                // This is a suffix match without a separator, so any name ending in Messages.xml,
                // including one ending ErrorMessages.xml, is loaded.
                if (!name.EndsWith("Messages.xml", StringComparison.OrdinalIgnoreCase)) continue;
                using (Stream st = asm.GetManifestResourceStream(name))
                {
                    LoadCatalogue(st);
                }
            }
        }

        /// <summary>カタログ XML を読み込みます（同じ ID は後から読んだものが優先）</summary>
        public static void LoadCatalogue(Stream stream)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            // Parsing happens before the lock is taken, so only the dictionary updates are
            // serialized. A malformed catalogue throws here and adds nothing from that stream.
            doc.Load(stream);
            lock (catalogueLock)
            {
                foreach (XmlElement b in doc.DocumentElement.SelectNodes("ButtonDef"))
                {
                    // Indexer assignment lets a later ButtonDef with the same ID replace an
                    // earlier one.
                    buttons[b.GetAttribute("ID")] = new MessageButton { ID = b.GetAttribute("ID"), Text = b.GetAttribute("Text") };
                }
                foreach (XmlElement m in doc.DocumentElement.SelectNodes("Message"))
                {
                    MessageSetting s = new MessageSetting
                    {
                        ID = m.GetAttribute("ID"),
                        Title = m.GetAttribute("Title"),
                        MessageMain = Text(m, "Main"),
                        MessageDetail = Text(m, "Detail"),
                        AcceptButton = m.GetAttribute("AcceptButton"),
                        CancelButton = m.GetAttribute("CancelButton"),
                        CheckBoxText = m.GetAttribute("CheckBoxText"),
                    };
                    string icon = m.GetAttribute("IconType");
                    // An unknown icon name throws here and stops loading the remaining messages of
                    // this stream. Messages already added stay in the catalogue.
                    if (icon != "") s.IconType = (MessageIconType)Enum.Parse(typeof(MessageIconType), icon);
                    foreach (XmlElement b in m.SelectNodes("Button")) s.Button.Add(b.InnerText.Trim());
                    if (s.Button.Count == 0) s.Button.Add("OK");
                    if (s.AcceptButton == "") s.AcceptButton = s.Button[0];
                    catalogue[s.ID] = s;
                }
            }
        }

        private static string Text(XmlElement m, string name)
        {
            XmlNode n = m.SelectSingleNode(name);
            if (n == null) return "";
            // 行頭・行末の字下げを除き、改行は Windows 形式にそろえます
            string[] lines = n.InnerText.Trim().Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = lines[i].Trim();
            return string.Join("\r\n", lines);
        }
    }

    /// <summary>
    /// メッセージダイアログ（タイトル・アイコン・本文・詳細・チェックボックス・ボタン）
    /// </summary>
    internal class MessageDialog : Form
    {
        /// <summary>
        /// Created only when the message has checkbox text. Otherwise IsChecked is false.
        /// </summary>
        private readonly CheckBox checkBox;
        private readonly string cancelId;

        public string Result { get; private set; }
        public bool IsChecked { get { return this.checkBox != null && this.checkBox.Checked; } }

        public MessageDialog(MessageSetting s)
        {
            // An empty title falls back to the application's product name.
            this.Text = string.IsNullOrEmpty(s.Title) ? Application.ProductName : s.Title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoSize = true;
            // AutoSize with GrowAndShrink sizes the fixed dialog to fit its layout table.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Padding = new Padding(12);

            TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill };
            PictureBox picture = new PictureBox { Image = GetIcon(s.IconType).ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 12, 0) };
            table.Controls.Add(picture, 0, 0);
            // A MaximumSize height of 0 leaves the height unlimited, so the text wraps at 520
            // pixels and grows downward.
            Label main = new Label { Text = s.MessageMain, AutoSize = true, MaximumSize = new Size(520, 0), Margin = new Padding(0, 8, 0, 8) };
            table.Controls.Add(main, 1, 0);
            // The detail and checkbox rows are optional, so row counts the rows in use and the
            // buttons take the next one.
            int row = 1;
            if (!string.IsNullOrEmpty(s.MessageDetail))
            {
                TextBox detail = new TextBox
                {
                    Text = s.MessageDetail,
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Vertical,
                    TabStop = false,
                    Size = new Size(520, 120),
                };
                table.Controls.Add(detail, 1, row++);
            }
            if (!string.IsNullOrEmpty(s.CheckBoxText))
            {
                this.checkBox = new CheckBox { Text = s.CheckBoxText, AutoSize = true, Checked = s.Checked };
                table.Controls.Add(this.checkBox, 1, row++);
            }
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight, Anchor = AnchorStyles.Right };
            foreach (string id in s.Button)
            {
                // Each button's click handler captures its own ID through this variable.
                string buttonId = id;
                Button b = new Button { Text = MessageManager.GetButtonText(id), AutoSize = true, MinimumSize = new Size(88, 28) };
                // Result is set before Close, so the FormClosing handler leaves it unchanged.
                b.Click += (sender, e) => { this.Result = buttonId; this.Close(); };
                panel.Controls.Add(b);
                if (id == s.AcceptButton)
                {
                    // Pressing Enter clicks this button.
                    this.AcceptButton = b;
                }
                // Pressing Esc clicks this button, which sets Result to its ID.
                if (id == s.CancelButton) this.CancelButton = b;
            }
            table.Controls.Add(panel, 1, row);
            this.Controls.Add(table);
            // 既定のボタンにフォーカス（フォームに置いた後でなければ選べない）
            if (this.AcceptButton != null) this.ActiveControl = (Control)this.AcceptButton;

            // ×ボタンで閉じた場合：キャンセルボタン → ボタンが１つならそのボタン → "Cancel"
            this.cancelId = !string.IsNullOrEmpty(s.CancelButton) ? s.CancelButton
                          : (s.Button.Count == 1 ? s.Button[0] : "Cancel");
            // Result is still null only when the dialog closes without a button click, such as
            // with the title-bar close. It then gets cancelId, so buttons Yes and No with no
            // CancelButton return "Cancel".
            this.FormClosing += (sender, e) => { if (this.Result == null) this.Result = this.cancelId; };
        }

        private static Icon GetIcon(MessageIconType type)
        {
            // Any icon type without its own case, including 情報, shows the information icon.
            switch (type)
            {
                case MessageIconType.エラー: return SystemIcons.Error;
                case MessageIconType.警告: return SystemIcons.Warning;
                case MessageIconType.疑問符: return SystemIcons.Question;
                default: return SystemIcons.Information;
            }
        }
    }
}

namespace Hand.Fendevio.MahoujinCommon2
{
    /// <summary>
    /// メッセージ管理（FendevioCommon2.MessageManager と同じオブジェクトを両方の名前で扱えるよう派生）
    /// </summary>
    public class MessageManager : Hand.Fendevio.FendevioCommon2.MessageManager
    {
        /// <summary>
        /// Adds nothing to the base class, so ID lookup, display and result handling are all
        /// inherited.
        /// </summary>
        public MessageManager()
        {
        }
    }
}

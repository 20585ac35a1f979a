/*
 * Shows message dialogs defined by ID on a MessageManager component. MessageShow and SMessageShow
 * look up a MessageSetting by ID. Show then builds a copy with <n> placeholders filled from the
 * arguments and the button list resolved. It either returns the static AutoAnswer result or opens
 * a MessageDialog and returns the ID of the chosen button. MessageButtons maps button IDs to
 * display text, and MessageCheck carries the checkbox state from one dialog of the same manager to
 * the next. MessageDialog stacks an icon, main text, optional detail and checkbox, and buttons in
 * the definition's order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI.MahoujinCommon2
{
    /// <summary>
    /// メッセージダイアログのアイコンの種類
    /// </summary>
    public enum MessageIconType
    {
        エラー,
        警告,
        情報,
        疑問符
    }

    /// <summary>
    /// メッセージダイアログのボタン定義（ID と表示文字）
    /// </summary>
    public class MessageButton
    {
        public bool Enable { get; set; }
        public string ID { get; set; } = "";
        public string Text { get; set; } = "";
        public string Tooltip { get; set; } = "";
    }

    /// <summary>
    /// メッセージ定義（ID ごとの本文・詳細・ボタン）
    /// </summary>
    public class MessageSetting
    {
        public string AcceptButton { get; set; } = "";
        /// <summary>
        /// Button IDs in on-screen order from left to right; an empty list makes Show fall back to
        /// a single button.
        /// </summary>
        public List<string> Button { get; set; } = new List<string>();
        public string CancelButton { get; set; } = "";
        public string CheckBoxText { get; set; } = "";
        public MessageIconType IconType { get; set; }
        public string ID { get; set; } = "";
        public string MessageDetail { get; set; } = "";
        public string MessageMain { get; set; } = "";
        public string Title { get; set; } = "";
    }

    /// <summary>
    /// デザイナで定義したメッセージを ID で表示するコンポーネント
    /// </summary>
    public class MessageManager : Component
    {
        /// <summary>
        /// 設定されていると、ダイアログを表示せずにこの関数の戻り値（ボタンID）を答えとする（自動テスト用）。
        /// 引数は &lt;n&gt; を置き換え済みのメッセージ定義。
        /// </summary>
        public static Func<MessageSetting, string> AutoAnswer;

        public MessageManager() { }

        public MessageManager(IContainer container)
        {
            // Adding to the designer's container ties the component's disposal to it; a null
            // container is ignored.
            container?.Add(this);
        }

        /// <summary>詳細メッセージを表示するか</summary>
        public bool IsDetailMessageDisp { get; set; } = true;

        /// <summary>チェックボックスの状態（直近のダイアログで選ばれた値）</summary>
        public bool MessageCheck { get; set; }

        /// <summary>
        /// Lookup table for ButtonText; a button ID without an entry is shown as the ID itself.
        /// </summary>
        public List<MessageButton> MessageButtons { get; } = new List<MessageButton>();

        /// <summary>
        /// Searched by Find; the first setting with a matching ID wins.
        /// </summary>
        public List<MessageSetting> MessageSettings { get; } = new List<MessageSetting>();

        /// <summary>
        /// メッセージを表示し、押されたボタンの ID を返す
        /// </summary>
        public string MessageShow(string id_, string[] args_ = null)
        {
            // Uses the definition's own accept, cancel and checkbox text, the manager's detail
            // flag, no preset focus index and no owner window.
            MessageSetting s = Find(id_);
            return Show(s, args_, s.AcceptButton, s.CancelButton, IsDetailMessageDisp, -1, s.CheckBoxText, null);
        }

        /// <summary>
        /// 既定/取消ボタン・詳細表示・初期フォーカスボタン・チェックボックス文言・親ウィンドウを指定してメッセージを表示する
        /// </summary>
        public string SMessageShow(string id_, string[] args_, string acceptButton_, string cancelButton_, bool isDetailDisp_, int defaultButtonIndex_, string checkBoxText_, IWin32Window owner_)
        {
            MessageSetting s = Find(id_);
            // Unlike MessageShow, the caller's accept and cancel IDs and checkbox text replace
            // those stored in the definition.
            return Show(s, args_, acceptButton_, cancelButton_, isDetailDisp_, defaultButtonIndex_, checkBoxText_, owner_);
        }

        private MessageSetting Find(string id_)
        {
            foreach (MessageSetting s in MessageSettings)
            {
                if (s.ID == id_) { return s; }
            }
            // An unknown ID throws rather than showing an empty dialog.
            throw new ArgumentException("メッセージIDが定義されていません: " + id_, "id_");
        }

        /// <summary>
        /// Replaces &lt;0&gt;, &lt;1&gt; and so on in order; e.g. "&lt;0&gt;件中&lt;1&gt;件" with
        /// {"5","2"} gives "5件中2件". Null text becomes empty, a null argument erases its marker, and
        /// markers with no matching argument stay as written.
        /// </summary>
        private static string Format(string text_, string[] args_)
        {
            string ret = text_ ?? "";
            if (args_ != null)
            {
                for (int i = 0; i < args_.Length; i++)
                {
                    ret = ret.Replace("<" + i + ">", args_[i] ?? "");
                }
            }
            return ret;
        }

        private string ButtonText(string id_)
        {
            foreach (MessageButton b in MessageButtons)
            {
                if (b.ID == id_) { return b.Text; }
            }
            return id_;
        }

        private string Show(MessageSetting s_, string[] args_, string accept_, string cancel_, bool isDetail_, int defaultIndex_, string checkText_, IWin32Window owner_)
        {
            // With no buttons defined, a single button is made whose ID is the accept ID, or "OK"
            // when there is none.
            List<string> buttons = (s_.Button != null && s_.Button.Count > 0) ? s_.Button : new List<string> { string.IsNullOrEmpty(accept_) ? "OK" : accept_ };
            // Working on a copy leaves the stored definition unchanged, so the same ID can be
            // shown again with other arguments.
            MessageSetting shown = new MessageSetting
            {
                ID = s_.ID,
                Title = Format(s_.Title, args_),
                MessageMain = Format(s_.MessageMain, args_),
                MessageDetail = isDetail_ ? Format(s_.MessageDetail, args_) : "",
                IconType = s_.IconType,
                Button = new List<string>(buttons),
                AcceptButton = accept_ ?? "",
                CancelButton = cancel_ ?? "",
                CheckBoxText = checkText_ ?? "",
            };
            // In this mode no dialog appears and MessageCheck keeps its previous value.
            if (AutoAnswer != null)
            {
                return AutoAnswer(shown);
            }

            using (MessageDialog dlg = new MessageDialog(shown, this, defaultIndex_))
            {
                // With a null owner, ShowDialog uses the currently active window as the owner.
                dlg.ShowDialog(owner_);
                // The checkbox result is stored only when a checkbox was shown, and it becomes the
                // next dialog's initial state.
                if (!string.IsNullOrEmpty(shown.CheckBoxText)) { MessageCheck = dlg.Checked; }
                return dlg.Answer;
            }
        }

        /// <summary>
        /// メッセージダイアログ本体
        /// </summary>
        private class MessageDialog : Form
        {
            private readonly CheckBox checkBox;

            /// <summary>
            /// ID of the clicked button, or the default picked in the constructor when the dialog
            /// is closed another way, such as from the title bar.
            /// </summary>
            internal string Answer;

            /// <summary>
            /// False whenever the dialog has no checkbox.
            /// </summary>
            internal bool Checked { get { return checkBox != null && checkBox.Checked; } }

            internal MessageDialog(MessageSetting s_, MessageManager owner_, int defaultIndex_)
            {
                Text = s_.Title;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterParent;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowInTaskbar = false;
                AutoSize = true;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
                Padding = new Padding(12);
                // 既定の答えは取消ボタン、無ければ既定ボタン、無ければ先頭ボタン
                Answer = !string.IsNullOrEmpty(s_.CancelButton) ? s_.CancelButton
                       : !string.IsNullOrEmpty(s_.AcceptButton) ? s_.AcceptButton : s_.Button[0];

                // Column 0 holds only the icon; main text, detail, checkbox and buttons stack in
                // column 1, one row each.
                TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill };
                PictureBox icon = new PictureBox { Size = new Size(32, 32), Image = GetIcon(s_.IconType).ToBitmap(), Margin = new Padding(0, 0, 12, 0) };
                table.Controls.Add(icon, 0, 0);
                Label main = new Label { AutoSize = true, MaximumSize = new Size(560, 0), Text = s_.MessageMain, Margin = new Padding(0, 6, 0, 6) };
                table.Controls.Add(main, 1, 0);
                int row = 1;
                if (!string.IsNullOrEmpty(s_.MessageDetail))
                {
                    // Line ends are normalized to CRLF because a multiline TextBox breaks lines
                    // only on CRLF; "a\nb" and "a\r\nb" both display as two lines.
                    TextBox detail = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Width = 560, Height = 120, Text = s_.MessageDetail.Replace("\r\n", "\n").Replace("\n", "\r\n") };
                    table.Controls.Add(detail, 1, row++);
                }
                if (!string.IsNullOrEmpty(s_.CheckBoxText))
                {
                    // Starts from the manager's last stored checkbox state.
                    checkBox = new CheckBox { AutoSize = true, Text = s_.CheckBoxText, Checked = owner_.MessageCheck };
                    table.Controls.Add(checkBox, 1, row++);
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
                List<Button> created = new List<Button>();
                // Buttons go in from last to first into a right-to-left flow, so on screen they
                // read in list order; e.g. {"Yes","No"} adds No first at the right edge, then Yes
                // to its left.
                for (int i = s_.Button.Count - 1; i >= 0; i--)
                {
                    string id = s_.Button[i];
                    Button b = new Button { Text = owner_.ButtonText(id), AutoSize = true, MinimumSize = new Size(90, 28) };
                    // id is declared inside the loop, so each handler reports its own button's ID;
                    // setting DialogResult closes the dialog.
                    b.Click += (o, e) => { Answer = id; DialogResult = DialogResult.OK; };
                    buttons.Controls.Add(b);
                    // Inserting at the front keeps created in list order, so defaultIndex_ 0 means
                    // the leftmost button.
                    created.Insert(0, b);
                    // An accept or cancel ID that matches no listed button leaves that form
                    // property unset.
                    if (id == s_.AcceptButton) { AcceptButton = b; }
                    if (id == s_.CancelButton) { CancelButton = b; }
                }
                table.Controls.Add(buttons, 1, row);
                Controls.Add(table);
                // A valid index takes initial focus ahead of the accept button; -1, as MessageShow
                // passes, falls through.
                if (0 <= defaultIndex_ && defaultIndex_ < created.Count)
                {
                    ActiveControl = created[defaultIndex_];
                }
                else if (AcceptButton is Button)
                {
                    ActiveControl = (Button)AcceptButton;
                }
            }

            private static Icon GetIcon(MessageIconType type_)
            {
                switch (type_)
                {
                    case MessageIconType.エラー: return SystemIcons.Error;
                    case MessageIconType.警告: return SystemIcons.Warning;
                    case MessageIconType.疑問符: return SystemIcons.Question;
                    // Covers 情報 and any value outside the enum.
                    default: return SystemIcons.Information;
                }
            }
        }
    }
}

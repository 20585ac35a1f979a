// Stand-in for the third-party Infragistics WinForms controls, built on System.Windows.Forms.
// Infragistics.Win.UltraWinToolbars: UltraToolbarsManager builds one MenuStrip / ToolStrip per
// UltraToolbar on DockWithinContainer. Tools are kept by key in Tools; every place a tool is shown
// (menu item, toolbar button) is an instance whose text/tooltip/enabled/visible follow SharedProps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem)
        {
            Tool = tool;
            ListToolItem = listToolItem;
        }
        /// <summary>押されたツール。</summary>
        public ToolBase Tool { get; private set; }
        /// <summary>ListTool の項目が押されたときのその項目（他は null）。</summary>
        public ListToolItem ListToolItem { get; private set; }
    }

    /// <summary>ツールの全ての表示に共通の設定。</summary>
    public class SharedProps
    {
        private readonly ToolBase tool;
        private string caption = "", toolTipText = "";
        private bool enabled = true, visible = true;
        private Keys shortcut;
        private Image image;

        internal SharedProps(ToolBase tool) { this.tool = tool; }

        public string Caption { get { return caption; } set { caption = value ?? ""; tool.UpdateInstances(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value ?? ""; tool.UpdateInstances(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; tool.UpdateInstances(); } }
        public bool Visible { get { return visible; } set { visible = value; tool.UpdateInstances(); } }
        public Keys Shortcut { get { return shortcut; } set { shortcut = value; tool.UpdateInstances(); } }
        public Image Image { get { return image; } set { image = value; tool.UpdateInstances(); } }
        public string Category { get; set; }
    }

    /// <summary>ツールの基底。</summary>
    public abstract class ToolBase
    {
        private readonly SharedProps sharedProps;
        internal readonly List<ToolStripItem> Instances = new List<ToolStripItem>();

        protected ToolBase(string key)
        {
            Key = key;
            sharedProps = new SharedProps(this);
        }

        public string Key { get; private set; }
        public SharedProps SharedProps { get { return sharedProps; } }
        public object Tag { get; set; }
        public bool InstanceBeginsGroup { get; set; }

        /// <summary>このツールを持つ管理部品。</summary>
        public UltraToolbarsManager ToolbarsManager { get; internal set; }

        public override string ToString() { return Key; }

        /// <summary>表示 1 つ分を作る（inMenu はメニューの中か）。</summary>
        internal ToolStripItem CreateInstance(bool inMenu)
        {
            ToolStripItem item = CreateItem(inMenu);
            item.Name = Key;
            Instances.Add(item);
            item.Disposed += (s, e) => Instances.Remove(item);
            ApplyShared(item);
            return item;
        }

        protected virtual ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => OnClick();
            return item;
        }

        protected virtual void OnClick() { ToolbarsManager?.RaiseToolClick(this, null); }

        internal void UpdateInstances()
        {
            foreach (ToolStripItem item in Instances.ToArray()) ApplyShared(item);
        }

        protected virtual void ApplyShared(ToolStripItem item)
        {
            item.Text = sharedProps.Caption;
            item.ToolTipText = sharedProps.ToolTipText;
            item.Enabled = sharedProps.Enabled;
            item.Visible = sharedProps.Visible;
            item.Image = sharedProps.Image;
            var menuItem = item as ToolStripMenuItem;
            if (menuItem != null && sharedProps.Shortcut != Keys.None && ToolStripManager.IsValidShortcut(sharedProps.Shortcut))
                menuItem.ShortcutKeys = sharedProps.Shortcut;
        }
    }

    /// <summary>押しボタン。</summary>
    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    /// <summary>オン・オフを持つボタン。Checked が変わると ToolClick が起きる。</summary>
    public class StateButtonTool : ButtonTool
    {
        private bool isChecked;

        public StateButtonTool(string key) : base(key) { }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateInstances();
                ToolbarsManager?.RaiseToolClick(this, null);
            }
        }

        protected override void OnClick() { Checked = !Checked; }

        protected override void ApplyShared(ToolStripItem item)
        {
            base.ApplyShared(item);
            var b = item as ToolStripButton;
            if (b != null) b.Checked = isChecked;
            var m = item as ToolStripMenuItem;
            if (m != null) m.Checked = isChecked;
        }
    }

    /// <summary>子ツールを持つポップアップメニュー。</summary>
    public class PopupMenuTool : ToolBase
    {
        private readonly ToolsCollection tools;

        public PopupMenuTool(string key) : base(key)
        {
            tools = new ToolsCollection(null, this);
            tools.Added += (tool, index) =>
            {
                foreach (ToolStripItem item in Instances.ToArray())
                    ToolsCollection.InsertItem(((ToolStripDropDownItem)item).DropDownItems, tool.CreateInstance(true), tools, index);
            };
        }

        /// <summary>メニューに並ぶツール。</summary>
        public ToolsCollection Tools { get { return tools; } }

        protected override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            if (inMenu) item.DropDown = new MenuBarDropDown();
            foreach (ToolBase t in tools) item.DropDownItems.Add(t.CreateInstance(true));
            return item;
        }
    }

    /// <summary>
    /// メニューの開いた中身。メニューのバーの項目のものなら、左右の矢印で隣のメニューを開く（WinForms と同じ。
    /// Mono は隣を選ぶだけで開かず、キーボードも手放すので、選んだメニューを Down・Enter で開けない）。
    /// </summary>
    internal class MenuBarDropDown : ToolStripDropDownMenu
    {
        protected override bool ProcessDialogKey(Keys keyData)
        {
            ToolStrip bar = OwnerItem?.Owner;
            if (bar is MenuStrip && (keyData == Keys.Left || keyData == Keys.Right))
            {
                ToolStripMenuItem selected = null;
                foreach (ToolStripItem i in Items) if (i.Selected) selected = i as ToolStripMenuItem;
                if (keyData == Keys.Right && selected != null && selected.HasDropDownItems) return base.ProcessDialogKey(keyData);
                int n = bar.Items.Count, at = bar.Items.IndexOf(OwnerItem);
                for (int k = 1; k < n; k++)
                {
                    var next = bar.Items[(at + (keyData == Keys.Right ? k : n - k)) % n] as ToolStripMenuItem;
                    if (next == null || !next.Available || !next.Enabled || !next.HasDropDownItems) continue;
                    ((ToolStripMenuItem)OwnerItem).HideDropDown();
                    next.Select();
                    next.ShowDropDown();
                    next.DropDown.Items[0].Select();
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }
    }

    /// <summary>ListTool の項目。</summary>
    public class ListToolItem
    {
        public ListToolItem(string key, string text) : this(key, text, null) { }
        public ListToolItem(string key, string text, object value)
        {
            Key = key;
            Text = text;
            Value = value;
        }

        public string Key { get; private set; }
        public string Text { get; set; }
        /// <summary>項目の値（ウィンドウリストではその Form）。</summary>
        public object Value { get; set; }
        public bool Checked { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Text; }
    }

    public class ListToolItemsCollection : IEnumerable<ListToolItem>
    {
        private readonly List<ListToolItem> list = new List<ListToolItem>();

        public int Count { get { return list.Count; } }
        public ListToolItem this[int index] { get { return list[index]; } }
        public ListToolItem this[string key] { get { return list.Find(i => i.Key == key); } }
        public ListToolItem Add(string key, string text) { return Add(new ListToolItem(key, text)); }
        public ListToolItem Add(string key, string text, object value) { return Add(new ListToolItem(key, text, value)); }
        public ListToolItem Add(ListToolItem item) { list.Add(item); return item; }
        public void Remove(ListToolItem item) { list.Remove(item); }
        public void Clear() { list.Clear(); }
        public IEnumerator<ListToolItem> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>項目の一覧を並べるツール（メニューでは子メニューに並ぶ）。</summary>
    public class ListTool : ToolBase
    {
        private readonly ListToolItemsCollection items = new ListToolItemsCollection();

        public ListTool(string key) : base(key) { }

        public ListToolItemsCollection ListToolItems { get { return items; } }

        /// <summary>開く直前に項目を用意する。</summary>
        protected virtual void RefreshItems() { }

        protected override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());   // 空でも子メニューとして開けるように
            item.DropDownOpening += (s, e) =>
            {
                RefreshItems();
                item.DropDownItems.Clear();
                foreach (ListToolItem li in items)
                {
                    ListToolItem target = li;
                    var sub = new ToolStripMenuItem(li.Text) { Checked = li.Checked };
                    sub.Click += (s2, e2) => OnItemClick(target);
                    item.DropDownItems.Add(sub);
                }
                if (items.Count == 0) item.DropDownItems.Add(new ToolStripMenuItem("(なし)") { Enabled = false });
            };
            return item;
        }

        protected virtual void OnItemClick(ListToolItem item) { ToolbarsManager?.RaiseToolClick(this, item); }
    }

    /// <summary>MDI 子ウィンドウの一覧（項目の Value は Form）。押された項目のウィンドウを前に出す。</summary>
    public class MdiWindowListTool : ListTool
    {
        public MdiWindowListTool(string key) : base(key) { }

        protected override void RefreshItems()
        {
            ListToolItems.Clear();
            Form form = ToolbarsManager?.DockWithinContainer as Form;
            if (form == null) return;
            int n = 1;
            foreach (Form child in form.MdiChildren)
            {
                if (!child.Visible) continue;
                ListToolItems.Add(new ListToolItem(n.ToString(), "&" + n + " " + child.Text, child) { Checked = child == form.ActiveMdiChild });
                n++;
            }
        }

        protected override void OnItemClick(ListToolItem item)
        {
            base.OnItemClick(item);
            (item.Value as Form)?.Activate();
        }
    }

    /// <summary>キーで引けるツールの一覧。管理部品の一覧は本体、ツールバーやメニューの一覧は本体のツールを並べる。</summary>
    public class ToolsCollection : IEnumerable<ToolBase>
    {
        private readonly UltraToolbarsManager manager;
        private readonly ToolBase ownerTool;
        private readonly List<ToolBase> list = new List<ToolBase>();

        internal event Action<ToolBase, int> Added;
        internal UltraToolbar OwnerToolbar;

        internal ToolsCollection(UltraToolbarsManager manager, ToolBase ownerTool)
        {
            this.manager = manager;
            this.ownerTool = ownerTool;
        }

        private UltraToolbarsManager Manager { get { return manager ?? ownerTool?.ToolbarsManager ?? OwnerToolbar?.Manager; } }

        public int Count { get { return list.Count; } }
        public ToolBase this[int index] { get { return list[index]; } }

        public ToolBase this[string key]
        {
            get
            {
                ToolBase t = list.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (t == null) throw new KeyNotFoundException("Key not found: " + key);
                return t;
            }
        }

        public bool Exists(string key) { return list.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(ToolBase tool) { return list.IndexOf(tool); }

        public int Add(ToolBase tool)
        {
            Insert(list.Count, tool);
            return list.Count - 1;
        }

        public void Insert(int index, ToolBase tool)
        {
            if (manager != null)
            {
                if (Exists(tool.Key)) throw new ArgumentException("Key already exists: " + tool.Key);
                tool.ToolbarsManager = manager;
                // 登録前のポップアップに並べたツールも本体に登録する
                var popup = tool as PopupMenuTool;
                if (popup != null)
                    foreach (ToolBase child in popup.Tools)
                        if (child.ToolbarsManager == null && !Exists(child.Key)) Insert(list.Count, child);
            }
            else if (Manager != null && tool.ToolbarsManager == null)
            {
                // 本体に無いツールは本体にも登録する
                if (!Manager.Tools.Exists(tool.Key)) Manager.Tools.Add(tool);
                else tool = Manager.Tools[tool.Key];
            }
            index = Math.Min(index, list.Count);
            list.Insert(index, tool);
            Added?.Invoke(tool, index);
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase t in tools) Add(t);
        }

        /// <summary>tools の index 番目のツールの表示 item を、次のツールの表示の前に入れる。</summary>
        internal static void InsertItem(ToolStripItemCollection items, ToolStripItem item, ToolsCollection tools, int index)
        {
            for (int i = index + 1; i < tools.Count; i++)
                foreach (ToolStripItem other in items)
                    if (tools[i].Instances.Contains(other))
                    {
                        items.Insert(items.IndexOf(other), item);
                        return;
                    }
            items.Add(item);
        }

        /// <summary>本体の key のツールをこの一覧に並べる。</summary>
        public ToolBase AddTool(string key)
        {
            ToolBase tool = Manager.Tools[key];
            Add(tool);
            return tool;
        }

        public ToolBase InsertTool(int index, string key)
        {
            ToolBase tool = Manager.Tools[key];
            Insert(index, tool);
            return tool;
        }

        public void Remove(ToolBase tool)
        {
            if (!list.Remove(tool)) return;
            if (manager != null)
            {
                foreach (ToolStripItem item in tool.Instances.ToArray()) item.Dispose();
                tool.ToolbarsManager = null;
            }
            else
            {
                foreach (ToolStripItem item in tool.Instances.ToArray())
                    if (IsMine(item)) item.Dispose();
            }
        }

        private bool IsMine(ToolStripItem item)
        {
            if (OwnerToolbar != null) return item.Owner == OwnerToolbar.Strip;
            var parent = item.OwnerItem ?? (item.Owner as ToolStripDropDown)?.OwnerItem;   // Mono は差し替えた DropDown の項目に OwnerItem を置かない
            return parent != null && ownerTool != null && ownerTool.Instances.Contains(parent);
        }

        public void Clear()
        {
            foreach (ToolBase t in list.ToArray()) Remove(t);
        }

        public IEnumerator<ToolBase> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>ツールバー 1 本（IsMainMenuBar なら MenuStrip、他は ToolStrip）。</summary>
    public class UltraToolbar
    {
        private readonly ToolsCollection tools;
        private bool visible = true;
        private string text = "";
        internal UltraToolbarsManager Manager;
        internal ToolStrip Strip;

        public UltraToolbar(string key)
        {
            Key = key;
            tools = new ToolsCollection(null, null) { OwnerToolbar = this };
            tools.Added += (tool, index) =>
            {
                if (Strip != null) ToolsCollection.InsertItem(Strip.Items, tool.CreateInstance(Strip is MenuStrip), tools, index);
            };
        }

        public string Key { get; private set; }
        public ToolsCollection Tools { get { return tools; } }
        public bool IsMainMenuBar { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; if (Strip != null) Strip.Text = text; } }
        public bool Visible { get { return visible; } set { visible = value; if (Strip != null) Strip.Visible = value; } }
        public DockStyle DockedPosition { get; set; } = DockStyle.Top;

        internal ToolStrip CreateStrip()
        {
            ToolStrip strip = IsMainMenuBar ? new MenuStrip() : new ToolStrip();
            strip.Name = Key;
            strip.Text = text;
            strip.Dock = DockedPosition;
            // メニューのバーは入りきらなければ折り返す（並べる前に決める：Mono は後から Flow にしても隠れた項目を戻さない）
            if (IsMainMenuBar) strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            strip.Visible = visible;
            strip.ShowItemToolTips = Manager.ToolbarSettings.ShowToolTips != DefaultableBoolean.False;
            foreach (ToolBase t in tools)
            {
                if (t.InstanceBeginsGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(t.CreateInstance(IsMainMenuBar));
            }
            Strip = strip;
            return strip;
        }
    }

    public class UltraToolbarsCollection : IEnumerable<UltraToolbar>
    {
        private readonly UltraToolbarsManager manager;
        private readonly List<UltraToolbar> list = new List<UltraToolbar>();

        internal UltraToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }

        public int Count { get { return list.Count; } }
        public UltraToolbar this[int index] { get { return list[index]; } }
        public UltraToolbar this[string key]
        {
            get
            {
                UltraToolbar t = list.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (t == null) throw new KeyNotFoundException("Key not found: " + key);
                return t;
            }
        }

        public bool Exists(string key) { return list.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }

        public UltraToolbar AddToolbar(string key)
        {
            var t = new UltraToolbar(key);
            Add(t);
            return t;
        }

        public int Add(UltraToolbar toolbar)
        {
            toolbar.Manager = manager;
            list.Add(toolbar);
            manager.Attach(toolbar);
            return list.Count - 1;
        }

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (UltraToolbar t in toolbars) Add(t);
        }

        public IEnumerator<UltraToolbar> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class MenuSettings
    {
        public bool ForceSerialization { get; set; }
    }

    public class ToolbarSettings
    {
        private readonly UltraToolbarsManager manager;
        private DefaultableBoolean showToolTips;
        internal ToolbarSettings(UltraToolbarsManager manager) { this.manager = manager; }

        public bool ForceSerialization { get; set; }

        public DefaultableBoolean ShowToolTips
        {
            get { return showToolTips; }
            set
            {
                showToolTips = value;
                foreach (UltraToolbar t in manager.Toolbars)
                    if (t.Strip != null) t.Strip.ShowItemToolTips = value != DefaultableBoolean.False;
            }
        }
    }

    /// <summary>メニューとツールバーの管理部品。</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly ToolsCollection tools;
        private readonly UltraToolbarsCollection toolbars;
        private readonly MenuSettings menuSettings = new MenuSettings();
        private readonly ToolbarSettings toolbarSettings;
        private Control dockWithinContainer;
        private bool initializing;
        private int updateCount;

        public UltraToolbarsManager()
        {
            tools = new ToolsCollection(this, null);
            toolbars = new UltraToolbarsCollection(this);
            toolbarSettings = new ToolbarSettings(this);
        }

        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        /// <summary>ツールが押された（StateButtonTool は Checked が変わったとき）。</summary>
        public event ToolClickEventHandler ToolClick;

        /// <summary>全てのツール（キーで引く）。</summary>
        public ToolsCollection Tools { get { return tools; } }
        public UltraToolbarsCollection Toolbars { get { return toolbars; } }
        public MenuSettings MenuSettings { get { return menuSettings; } }
        public ToolbarSettings ToolbarSettings { get { return toolbarSettings; } }
        /// <summary>
        /// UseAppStyling is only stored and changes nothing here, whereas in Infragistics it
        /// decides whether application styling is applied to the menus and toolbars.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;
        public bool ShowFullMenusDelay { get; set; }

        /// <summary>メニューとツールバーを置くフォーム（など）。</summary>
        public Control DockWithinContainer
        {
            get { return dockWithinContainer; }
            set
            {
                if (dockWithinContainer == value) return;
                foreach (UltraToolbar t in toolbars)
                    if (t.Strip != null) { t.Strip.Parent = null; t.Strip.Dispose(); t.Strip = null; }
                dockWithinContainer = value;
                foreach (UltraToolbar t in toolbars) Attach(t);
            }
        }

        internal void Attach(UltraToolbar toolbar)
        {
            if (initializing || dockWithinContainer == null || toolbar.Strip != null) return;
            ToolStrip strip = toolbar.CreateStrip();
            dockWithinContainer.Controls.Add(strip);
            // 先に登録したツールバーほど外側（上）に並べる
            for (int i = toolbars.Count - 1; i >= 0; i--) toolbars[i].Strip?.SendToBack();
            var form = dockWithinContainer as Form;
            if (form != null && strip is MenuStrip && form.MainMenuStrip == null) form.MainMenuStrip = (MenuStrip)strip;
        }

        internal void RaiseToolClick(ToolBase tool, ListToolItem item)
        {
            OnToolClick(new ToolClickEventArgs(tool, item));
        }

        protected virtual void OnToolClick(ToolClickEventArgs e) { ToolClick?.Invoke(this, e); }

        /// <summary>表示の更新をまとめる（EndUpdate で描き直す）。</summary>
        public void BeginUpdate()
        {
            if (updateCount++ > 0) return;
            foreach (UltraToolbar t in toolbars) t.Strip?.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount == 0 || --updateCount > 0) return;
            foreach (UltraToolbar t in toolbars)
            {
                if (t.Strip == null) continue;
                t.Strip.ResumeLayout();
                t.Strip.Invalidate();
            }
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            foreach (UltraToolbar t in toolbars) Attach(t);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (UltraToolbar t in toolbars)
                    if (t.Strip != null) { t.Strip.Dispose(); t.Strip = null; }
            base.Dispose(disposing);
        }
    }
}

// Stand-in for the third-party Infragistics WinForms controls, built on System.Windows.Forms.
// Infragistics.Win.UltraWinTabControl: UltraTabControl over TabControl. The Tabs collection is the
// source of truth; the native TabPages always hold the pages of the visible tabs in Tabs order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }
    public enum TextOrientation { Default, Horizontal, Vertical, VerticalLeftFacing, VerticalRightFacing, HorizontalLeftFacing }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005, Office2007, VisualStudio2008, Office2010, Windows8 }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
        {
            PreviousSelectedTab = previousSelectedTab;
            Tab = tab;
        }
        /// <summary>新しく選択されたタブ。</summary>
        public UltraTab Tab { get; private set; }
        public UltraTab PreviousSelectedTab { get; private set; }
    }

    /// <summary>タブ 1 つ（表示は TabPage が担う）。</summary>
    public class UltraTab
    {
        private string text = "";
        private bool visible = true;
        private UltraTabPageControl tabPage;

        public UltraTab() { }

        /// <summary>createTabPage が true なら空のタブページを作って持つ。</summary>
        public UltraTab(bool createTabPage)
        {
            if (createTabPage) TabPage = new UltraTabPageControl();
        }

        public UltraTab(string key, string text) : this(true)
        {
            Key = key;
            Text = text;
        }

        public string Key { get; set; }
        public object Tag { get; set; }
        public Appearance ActiveAppearance { get; set; }
        public Appearance Appearance { get; set; }
        /// <summary>
        /// ToolTipText, Appearance and ActiveAppearance are only stored and never passed to the
        /// TabPage, so no tab tooltip or styling appears, unlike the Infragistics tab.
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>このタブを持つコントロール（未登録なら null）。</summary>
        public UltraTabControlBase TabControl { get; internal set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                if (tabPage != null) tabPage.Text = text;
            }
        }

        /// <summary>false にするとタブを隠す（順序は保つ）。</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                TabControl?.SyncPages();
            }
        }

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set
            {
                if (tabPage == value) return;
                if (tabPage != null && tabPage.Tab == this) tabPage.Tab = null;
                tabPage = value;
                if (tabPage != null)
                {
                    tabPage.Tab = this;
                    tabPage.Text = text;
                }
                TabControl?.SyncPages();
            }
        }

        /// <summary>Tabs 内の位置。</summary>
        public int Index { get { return TabControl != null ? TabControl.Tabs.IndexOf(this) : -1; } }

        /// <summary>表示されているタブの中の位置（隠れていれば -1）。</summary>
        public int VisibleIndex
        {
            get
            {
                if (TabControl == null || !visible) return -1;
                int i = 0;
                foreach (UltraTab t in TabControl.Tabs)
                {
                    if (t == this) return i;
                    if (t.Visible) i++;
                }
                return -1;
            }
        }

        public bool Selected
        {
            get { return TabControl != null && TabControl.SelectedTab == this; }
            set
            {
                if (TabControl == null) return;
                if (value) TabControl.SelectedTab = this;
                else if (TabControl.SelectedTab == this) TabControl.SelectedTab = null;
            }
        }

        public bool Active { get { return Selected; } set { Selected = value; } }

        /// <summary>tab の前（Before）か後（After）へ移す。</summary>
        public void Reposition(UltraTab tab, RelativePosition position)
        {
            if (TabControl == null || tab == null || tab == this || tab.TabControl != TabControl)
                return;
            TabControl.Tabs.Move(this, tab, position);
        }

        public override string ToString() { return text; }
    }

    /// <summary>Key と位置で引けるタブの一覧。</summary>
    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly UltraTabControlBase owner;
        private readonly List<UltraTab> list = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControlBase owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }

        public UltraTab this[int index] { get { return list[index]; } }

        public UltraTab this[string key]
        {
            get
            {
                int i = IndexOf(key);
                if (i < 0) throw new KeyNotFoundException("Key not found: " + key);
                return list[i];
            }
        }

        public bool Exists(string key) { return IndexOf(key) >= 0; }

        public int IndexOf(UltraTab tab) { return list.IndexOf(tab); }

        public int IndexOf(string key)
        {
            for (int i = 0; i < list.Count; i++)
                if (string.Equals(list[i].Key, key, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public bool Contains(UltraTab tab) { return list.Contains(tab); }

        public UltraTab Add() { return Add(null, ""); }
        public UltraTab Add(string key) { return Add(key, key ?? ""); }
        public UltraTab Add(string key, string text) { return Insert(list.Count, key, text); }

        public int Add(UltraTab tab)
        {
            InsertCore(list.Count, tab);
            owner.SyncPages();
            return list.Count - 1;
        }

        public UltraTab Insert(int index, string key) { return Insert(index, key, key ?? ""); }

        public UltraTab Insert(int index, string key, string text)
        {
            var tab = new UltraTab(key, text);
            InsertCore(index, tab);
            owner.SyncPages();
            return tab;
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs) InsertCore(list.Count, tab);
            owner.SyncPages();
        }

        public void Remove(UltraTab tab)
        {
            if (tab == null || !list.Remove(tab)) return;
            tab.TabControl = null;
            owner.SyncPages();
        }

        public void RemoveAt(int index) { Remove(list[index]); }

        public void Clear()
        {
            foreach (UltraTab tab in list) tab.TabControl = null;
            list.Clear();
            owner.SyncPages();
        }

        internal void Move(UltraTab tab, UltraTab target, RelativePosition position)
        {
            list.Remove(tab);
            int i = list.IndexOf(target);
            list.Insert(position == RelativePosition.After ? i + 1 : i, tab);
            owner.SyncPages();
        }

        private void InsertCore(int index, UltraTab tab)
        {
            if (tab.TabControl != null && tab.TabControl != owner) tab.TabControl.Tabs.Remove(tab);
            list.Remove(tab);
            list.Insert(Math.Min(index, list.Count), tab);
            tab.TabControl = owner;
        }

        public IEnumerator<UltraTab> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>タブ 1 つ分のページ（TabPage）。</summary>
    public class UltraTabPageControl : TabPage
    {
        /// <summary>このページを表示するタブ。</summary>
        public UltraTab Tab { get; internal set; }

        /// <summary>このページを持つタブコントロール。</summary>
        public UltraTabControlBase TabControl { get { return Tab?.TabControl; } }
    }

    /// <summary>全タブ共通のコントロールを載せるページ。選択中のタブページの最背面に置かれる。</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>タブコントロールの基底（TabControl）。</summary>
    public abstract class UltraTabControlBase : TabControl
    {
        private readonly UltraTabsCollection tabs;
        private UltraTab lastSelected;
        internal bool syncing;
        internal bool initializing;

        protected UltraTabControlBase()
        {
            tabs = new UltraTabsCollection(this);
        }

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public UltraTabsCollection Tabs { get { return tabs; } }

        /// <summary>選択中のタブ。</summary>
        public new UltraTab SelectedTab
        {
            get { return (base.SelectedTab as UltraTabPageControl)?.Tab; }
            set
            {
                if (value == null || !value.Visible || value.TabPage == null || value.TabControl != this) return;
                if (base.SelectedTab != value.TabPage) base.SelectedTab = value.TabPage;
                CheckSelectionChanged();
            }
        }

        /// <summary>アクティブなタブ（選択中のタブ）。</summary>
        public UltraTab ActiveTab { get { return SelectedTab; } set { SelectedTab = value; } }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new TabControlCollection(this);
        }

        /// <summary>ネイティブの TabPages を Tabs の表示タブに合わせる。</summary>
        internal void SyncPages()
        {
            if (initializing || syncing) return;
            var desired = new List<TabPage>();
            foreach (UltraTab t in tabs)
                if (t.Visible && t.TabPage != null && !desired.Contains(t.TabPage)) desired.Add(t.TabPage);

            var current = new List<TabPage>();
            foreach (TabPage p in TabPages) current.Add(p);

            bool same = desired.Count == current.Count;
            for (int i = 0; same && i < desired.Count; i++) same = desired[i] == current[i];
            if (!same)
            {
                TabPage selected = base.SelectedTab;
                syncing = true;
                SuspendLayout();
                try
                {
                    foreach (TabPage p in current) Controls.Remove(p);
                    foreach (TabPage p in desired) Controls.Add(p);
                    if (selected != null && desired.Contains(selected)) base.SelectedTab = selected;
                    else if (desired.Count > 0) SelectedIndex = 0;
                }
                finally
                {
                    syncing = false;
                    ResumeLayout();
                }
            }
            else if (desired.Count > 0 && base.SelectedIndex < 0)
            {
                syncing = true;
                try { SelectedIndex = 0; }
                finally { syncing = false; }
            }
            // 初めの自動選択（未選択→先頭）は知らせない
            if (lastSelected == null) lastSelected = SelectedTab;
            else CheckSelectionChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing) CheckSelectionChanged();
        }

        private void CheckSelectionChanged()
        {
            UltraTab now = SelectedTab;
            if (now == lastSelected) return;
            UltraTab previous = lastSelected;
            lastSelected = now;
            OnSelectedTabChanged(new SelectedTabChangedEventArgs(previous, now));
        }

        protected virtual void OnSelectedTabChanged(SelectedTabChangedEventArgs e)
        {
            SelectedTabChanged?.Invoke(this, e);
        }

        /// <summary>UltraTabPageControl の追加・削除を Tabs に任せる Controls。</summary>
        private sealed class TabControlCollection : TabControl.ControlCollection
        {
            private readonly UltraTabControlBase owner;

            public TabControlCollection(UltraTabControlBase owner) : base(owner) { this.owner = owner; }

            public override void Add(Control value)
            {
                if (owner.syncing) { base.Add(value); return; }
                var shared = value as UltraTabSharedControlsPage;
                if (shared != null)
                {
                    (owner as UltraTabControl)?.SetSharedControlsPage(shared);
                    return;
                }
                // タブに結び付いたページは Tabs の同期で並べる
                if (value is UltraTabPageControl) { owner.SyncPages(); return; }
                base.Add(value);
            }

            public override void Remove(Control value)
            {
                if (owner.syncing || !(value is UltraTabPageControl)) { base.Remove(value); return; }
                var page = (UltraTabPageControl)value;
                if (page.Tab != null && page.Tab.TabControl == owner) page.Tab.TabPage = null;
                if (Contains(value))
                {
                    owner.syncing = true;
                    try { base.Remove(value); }
                    finally { owner.syncing = false; }
                }
            }

            public override void SetChildIndex(Control child, int newIndex)
            {
                // タブの順序は Tabs が決める
                if (child is UltraTabPageControl || child is UltraTabSharedControlsPage) return;
                base.SetChildIndex(child, newIndex);
            }
        }
    }

    /// <summary>タブコントロール（TabControl）。</summary>
    public class UltraTabControl : UltraTabControlBase, ISupportInitialize
    {
        private readonly Margins tabPageMargins = new Margins();
        private UltraTabSharedControlsPage sharedControlsPage;
        private TabOrientation tabOrientation;
        private Size tabPadding;

        public UltraTabControl()
        {
            tabPageMargins.Changed += (s, e) =>
            {
                foreach (UltraTab t in Tabs)
                    if (t.TabPage != null) t.TabPage.Padding = tabPageMargins.ToPadding();
            };
        }

        public Margins TabPageMargins { get { return tabPageMargins; } }
        public bool UseAppStyling { get; set; } = true;
        /// <summary>
        /// ViewStyle, TextOrientation, the spacings, MaxVisibleTabRows and the appearances are only
        /// stored here; unlike the Infragistics control, they do not change how the tabs are drawn
        /// or laid out.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        public TextOrientation TextOrientation { get; set; }
        public DefaultableInteger InterRowSpacing { get; set; }
        public DefaultableInteger InterTabSpacing { get; set; }
        public int MaxVisibleTabRows { get; set; }
        public Appearance ActiveTabAppearance { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance ClientAreaAppearance { get; set; }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return sharedControlsPage; }
            set { SetSharedControlsPage(value); }
        }

        internal void SetSharedControlsPage(UltraTabSharedControlsPage page)
        {
            if (sharedControlsPage == page) return;
            sharedControlsPage = page;
            PlaceSharedControls();
        }

        /// <summary>タブの並ぶ辺。LeftTop などは左に並べる。</summary>
        public TabOrientation TabOrientation
        {
            get { return tabOrientation; }
            set
            {
                tabOrientation = value;
                // Only the side is kept: for example, TopLeft and TopRight both give
                // TabAlignment.Top, so tabs are not started from the named end as they are in
                // Infragistics.
                switch (value)
                {
                    case TabOrientation.BottomLeft:
                    case TabOrientation.BottomRight: Alignment = TabAlignment.Bottom; break;
                    case TabOrientation.LeftTop:
                    case TabOrientation.LeftBottom: Alignment = TabAlignment.Left; break;
                    case TabOrientation.RightTop:
                    case TabOrientation.RightBottom: Alignment = TabAlignment.Right; break;
                    default: Alignment = TabAlignment.Top; break;
                }
            }
        }

        /// <summary>タブ見出しの余白。高さが負なら見出しを畳んで隠す。</summary>
        public Size TabPadding
        {
            get { return tabPadding; }
            set
            {
                tabPadding = value;
                if (value.Height < 0)
                {
                    base.Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(1, 1);
                }
                else
                {
                    Padding = new Point(Math.Max(0, value.Width), Math.Max(0, value.Height));
                }
            }
        }

        protected override void OnSelectedTabChanged(SelectedTabChangedEventArgs e)
        {
            PlaceSharedControls();
            base.OnSelectedTabChanged(e);
        }

        private void PlaceSharedControls()
        {
            if (sharedControlsPage == null || sharedControlsPage.Controls.Count == 0) return;
            UltraTab tab = SelectedTab;
            if (tab == null || tab.TabPage == null) return;
            if (sharedControlsPage.Parent != tab.TabPage)
            {
                tab.TabPage.Controls.Add(sharedControlsPage);
                sharedControlsPage.Dock = DockStyle.Fill;
            }
            sharedControlsPage.SendToBack();
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            SyncPages();
        }
    }
}

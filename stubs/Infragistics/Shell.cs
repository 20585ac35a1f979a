// Stand-in for the third-party Infragistics WinForms controls, built on System.Windows.Forms.
// Main-window parts: UltraTabbedMdiManager (a tab strip over the MDI area), UltraDockManager
// (docked, closable panels with a splitter), UltraTree (TreeView).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    /// <summary>MDI 子フォーム 1 つのタブ。</summary>
    public class MdiTab
    {
        internal MdiTab(Form form) { Form = form; }
        public Form Form { get; private set; }
        public string Text { get { return Form.Text; } }
        public void Activate() { Form.Activate(); }
    }

    public class MdiTabsCollection : IEnumerable<MdiTab>
    {
        internal readonly List<MdiTab> List = new List<MdiTab>();
        public int Count { get { return List.Count; } }
        public MdiTab this[int index] { get { return List[index]; } }
        public IEnumerator<MdiTab> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    /// <summary>タブの並び 1 つ（この stand-in は分割しないので高々 1 つ）。</summary>
    public class MdiTabGroup
    {
        private readonly MdiTabsCollection tabs = new MdiTabsCollection();
        public MdiTabsCollection Tabs { get { return tabs; } }
    }

    public class MdiTabGroupsCollection : IEnumerable<MdiTabGroup>
    {
        private readonly UltraTabbedMdiManager owner;
        internal MdiTabGroupsCollection(UltraTabbedMdiManager owner) { this.owner = owner; }

        /// <summary>タブ表示中で子フォームがあれば 1。</summary>
        public int Count { get { return owner.Enabled && owner.Group.Tabs.Count > 0 ? 1 : 0; } }

        public MdiTabGroup this[int index]
        {
            get
            {
                if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException("index");
                return owner.Group;
            }
        }

        public IEnumerator<MdiTabGroup> GetEnumerator()
        {
            if (Count > 0) yield return owner.Group;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>MDI 子フォームをタブで切り替える部品。Enabled の間は子フォームを最大化してタブを出す。</summary>
    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        internal readonly MdiTabGroup Group = new MdiTabGroup();
        private readonly MdiTabGroupsCollection tabGroups;
        private readonly TabControl strip = new TabControl();
        private Form mdiParent;
        private bool enabled = true, refreshing;

        public UltraTabbedMdiManager()
        {
            tabGroups = new MdiTabGroupsCollection(this);
            strip.Dock = DockStyle.Top;
            strip.Visible = false;
            strip.TabStop = false;
            strip.SelectedIndexChanged += (s, e) =>
            {
                if (refreshing || strip.SelectedTab == null) return;
                (strip.SelectedTab.Tag as Form)?.Activate();
            };
        }

        public UltraTabbedMdiManager(IContainer container) : this() { container?.Add(this); }

        public MdiTabGroupsCollection TabGroups { get { return tabGroups; } }
        /// <summary>
        /// UseAppStyling is only stored and changes nothing here, whereas in Infragistics it
        /// decides whether application styling is applied to the component.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value) return;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate -= MdiParent_MdiChildActivate;
                    mdiParent.Controls.Remove(strip);
                }
                mdiParent = value;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate += MdiParent_MdiChildActivate;
                    mdiParent.Controls.Add(strip);
                    // メニューやツールバーより内側、MDI の領域のすぐ外側
                    strip.BringToFront();
                    foreach (Control c in mdiParent.Controls)
                        if (c is MdiClient) { c.BringToFront(); break; }
                }
                RefreshTabs();
            }
        }

        /// <summary>false でタブを消し、子フォームを普通のウィンドウに戻す。</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                enabled = value;
                if (mdiParent != null)
                    foreach (Form f in mdiParent.MdiChildren)
                        if (f.Visible) f.WindowState = enabled ? FormWindowState.Maximized : FormWindowState.Normal;
                RefreshTabs();
            }
        }

        private void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            Form active = mdiParent.ActiveMdiChild;
            if (enabled && active != null && active.WindowState != FormWindowState.Maximized && active.FormBorderStyle == FormBorderStyle.Sizable)
                active.WindowState = FormWindowState.Maximized;
            RefreshTabs();
        }

        private void Child_Changed(object sender, EventArgs e) { RefreshTabs(); }

        /// <summary>子フォームの一覧からタブを作り直す。</summary>
        public void RefreshTabs()
        {
            Group.Tabs.List.Clear();
            if (mdiParent != null)
                foreach (Form f in mdiParent.MdiChildren)
                {
                    if (f.IsDisposed || !f.Visible) continue;
                    f.TextChanged -= Child_Changed;
                    f.TextChanged += Child_Changed;
                    f.FormClosed -= Child_Changed;
                    f.FormClosed += Child_Changed;
                    Group.Tabs.List.Add(new MdiTab(f));
                }
            refreshing = true;
            try
            {
                strip.TabPages.Clear();
                Form active = mdiParent?.ActiveMdiChild;
                foreach (MdiTab t in Group.Tabs)
                {
                    var page = new TabPage(t.Text) { Tag = t.Form };
                    strip.TabPages.Add(page);
                    if (t.Form == active) strip.SelectedTab = page;
                }
                strip.Height = strip.ItemSize.Height + 4;   // Mono はハンドルを作るまで ItemSize が 0
                strip.Visible = enabled && Group.Tabs.Count > 0;
            }
            finally { refreshing = false; }
        }

        public void BeginInit() { }
        public void EndInit() { RefreshTabs(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MdiParent = null;
                strip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }
    public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }

    /// <summary>コントロール 1 つを載せる区画。</summary>
    public class DockableControlPane
    {
        internal DockAreaPane Area;

        public DockableControlPane(string key, Control control)
        {
            Key = key;
            Control = control;
            Text = control.Text;
        }

        public string Key { get; private set; }
        public Control Control { get; private set; }
        public string Text { get; set; }
        public DockAreaPane DockAreaPane { get { return Area; } }

        /// <summary>true で閉じる（同じ領域の区画が全て閉じれば領域も隠れる）。</summary>
        /// <remarks>Control.Visible は親（領域）が隠れている間 false を返すので、状態は自分で持つ。</remarks>
        public bool Closed
        {
            get { return closed; }
            set
            {
                closed = value;
                Control.Visible = !value;
                Area?.UpdateVisible();
            }
        }
        private bool closed;

        public void Close() { Closed = true; }
        public void Show() { Closed = false; }
        public void Activate() { Show(); Control.Focus(); }
    }

    /// <summary>フォームの辺に付く領域（Panel と Splitter）。</summary>
    public class DockAreaPane
    {
        private readonly List<DockableControlPane> panes = new List<DockableControlPane>();
        internal readonly Panel Panel = new Panel();
        internal readonly Splitter Splitter = new Splitter();

        internal DockAreaPane(DockedLocation location, ChildPaneStyle style)
        {
            DockedLocation = location;
            ChildPaneStyle = style;
            // Floating falls through to the bottom edge here, so a Floating area is docked at the
            // bottom of the host instead of being shown in its own floating window as Infragistics
            // does.
            DockStyle dock = location == DockedLocation.DockedLeft ? DockStyle.Left
                : location == DockedLocation.DockedRight ? DockStyle.Right
                : location == DockedLocation.DockedTop ? DockStyle.Top : DockStyle.Bottom;
            Panel.Dock = dock;
            Splitter.Dock = dock;
        }

        public DockedLocation DockedLocation { get; private set; }
        public ChildPaneStyle ChildPaneStyle { get; private set; }
        public IList<DockableControlPane> Panes { get { return panes.AsReadOnly(); } }

        public Size Size { get { return Panel.Size; } set { Panel.Size = value; } }

        public bool Closed
        {
            get { return !Panel.Visible; }
            set { foreach (DockableControlPane p in panes) p.Closed = value; }
        }

        internal void Add(DockableControlPane pane)
        {
            pane.Area = this;
            panes.Add(pane);
            Control c = pane.Control;
            bool vertical = ChildPaneStyle == ChildPaneStyle.VerticalSplit;
            // Only VerticalSplit is told apart, so TabGroup and SlidingGroup panes are stacked
            // from the top like HorizontalSplit instead of being shown as tabs or sliding panes as
            // in Infragistics.
            c.Dock = panes.Count == 1 ? DockStyle.Fill : vertical ? DockStyle.Left : DockStyle.Top;
            Panel.Controls.Add(c);
            if (panes.Count > 1) c.BringToFront();
            UpdateVisible();
        }

        internal void UpdateVisible()
        {
            bool any = panes.Exists(p => !p.Closed);
            Panel.Visible = any;
            Splitter.Visible = any;
        }
    }

    /// <summary>ドッキング区画の管理部品。</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        private readonly List<DockAreaPane> dockAreas = new List<DockAreaPane>();

        public UltraDockManager() { }
        public UltraDockManager(IContainer container) : this() { container?.Add(this); }

        public Control HostControl { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public IList<DockAreaPane> DockAreas { get { return dockAreas.AsReadOnly(); } }

        /// <summary>全ての区画（キーで引く）。</summary>
        public DockableControlPane ControlPane(string key)
        {
            foreach (DockAreaPane a in dockAreas)
                foreach (DockableControlPane p in a.Panes)
                    if (p.Key == key) return p;
            return null;
        }

        public DockableControlPane PaneFromControl(Control control)
        {
            foreach (DockAreaPane a in dockAreas)
                foreach (DockableControlPane p in a.Panes)
                    if (p.Control == control) return p;
            return null;
        }

        /// <summary>controls を 1 つの領域にまとめて HostControl の辺に付ける。</summary>
        public DockAreaPane DockControls(Control[] controls, DockedLocation location, ChildPaneStyle style)
        {
            if (HostControl == null) throw new InvalidOperationException("HostControl is not set.");
            var area = new DockAreaPane(location, style);
            foreach (Control c in controls) area.Add(new DockableControlPane(c.Name, c));
            Control host = HostControl;
            host.Controls.Add(area.Splitter);
            host.Controls.Add(area.Panel);
            // 辺の並び：メニューやツールバーより内側、Fill（MDI の領域など）より外側
            area.Panel.BringToFront();
            area.Splitter.BringToFront();
            foreach (Control c in new ArrayList(host.Controls))
                if (c.Dock == DockStyle.Fill || c is MdiClient) c.BringToFront();
            dockAreas.Add(area);
            return area;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>ツリー（TreeView）。</summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        public bool UseAppStyling { get; set; } = true;
        /// <summary>
        /// Appearance is only stored; unlike the Infragistics tree, it has no effect on how this
        /// TreeView is drawn.
        /// </summary>
        public Appearance Appearance { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

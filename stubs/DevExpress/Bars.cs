// Stand-in for the DevExpress WinForms suite, used to build and run ImpWycBank here (not DevExpress code).
// Namespaces: DevExpress.XtraBars (BarManager shows its main menu bar as a MenuStrip and its status bar as
// a StatusStrip on the form) and DevExpress.XtraNavBar (groups of link labels).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public static BarShortcut Empty { get; } = new BarShortcut(Keys.None);
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() => Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key);
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public string Caption => Item.Caption;
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
    }
    public class LinksInfo : DXCollection<LinkPersistInfo> { }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DrawSizeGrip { get; set; }
    }

    /// <summary>A command; each place it is linked shows it as a ToolStrip item kept in step with it.</summary>
    public class BarItem : Component
    {
        string caption = ""; BarItemVisibility visibility; bool enabled = true; BarShortcut shortcut = BarShortcut.Empty; string hint;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        public BarManager Manager { get; internal set; }
        public string Caption { get => caption; set { caption = value ?? ""; UpdateViews(); } }
        public int Id { get; set; }
        public string Name { get; set; } = "";
        /// <summary>
        /// Glyph and LargeGlyph are stored, but Apply never puts them on a ToolStrip item, so bar
        /// items show as text only in this stub. DevExpress draws the item's image.
        /// </summary>
        public Image Glyph { get; set; }
        public Image LargeGlyph { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string Hint { get => hint; set { hint = value; UpdateViews(); } }
        public object Tag { get; set; }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateViews(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateViews(); } }
        public BarShortcut ItemShortcut { get => shortcut; set { shortcut = value ?? BarShortcut.Empty; UpdateViews(); } }
        public BarItemLinkAlignment Alignment { get; set; }
        public BorderStyles Border { get; set; }
        public event ItemClickEventHandler ItemClick;

        public void PerformClick() => OnClick(null);
        internal virtual void OnClick(BarItemLink link)
        {
            if (!enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke((object)Manager ?? this, e);
            Manager?.RaiseItemClick(e);
        }

        internal virtual ToolStripItem CreateView(bool inMenu, bool statusBar, BarItemLink link)
        {
            ToolStripItem t = statusBar ? new ToolStripStatusLabel() : inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            t.Click += (s, e) => OnClick(link);
            return Register(t);
        }
        internal ToolStripItem Register(ToolStripItem t) { Views.Add(t); Apply(t); return t; }
        internal void UpdateViews() { foreach (var t in Views.ToList()) DX.UI(t.Owner, () => Apply(t)); }
        protected virtual void Apply(ToolStripItem t)
        {
            t.Text = caption;
            t.Available = visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;
            t.Enabled = enabled;
            t.ToolTipText = hint ?? SuperTip?.ToString() ?? "";
            if (t is ToolStripMenuItem mi && shortcut.IsExist)
            {
                try { mi.ShortcutKeys = shortcut.Key; } catch (Exception) { }
                mi.ShortcutKeyDisplayString = shortcut.ToString();
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// TextAlignment and Width are stored but never applied to the status label in this stub.
        /// DevExpress sizes and aligns a static item by them.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }
        public int Width { get; set; }
    }

    public class BarCheckItem : BarItem
    {
        bool check;
        public bool Checked { get => check; set { if (check == value) return; check = value; UpdateViews(); CheckedChanged?.Invoke((object)Manager ?? this, new ItemClickEventArgs(this, null)); } }
        public event ItemClickEventHandler CheckedChanged;
        internal override void OnClick(BarItemLink link) { if (!Enabled) return; Checked = !Checked; base.OnClick(link); }
        protected override void Apply(ToolStripItem t)
        {
            base.Apply(t);
            if (t is ToolStripMenuItem mi) mi.Checked = check;
            if (t is ToolStripButton b) b.Checked = check;
        }
    }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public void AddItem(BarItem item) => LinksPersistInfo.Add(new LinkPersistInfo(item));
        internal override ToolStripItem CreateView(bool inMenu, bool statusBar, BarItemLink link)
        {
            var t = inMenu || statusBar ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            foreach (var l in LinksPersistInfo)
            {
                if (l.BeginGroup && t.DropDownItems.Count > 0) t.DropDownItems.Add(new ToolStripSeparator());
                t.DropDownItems.Add(l.Item.CreateView(true, false, new BarItemLink(l.Item, l.BeginGroup)));
            }
            return Register(t);
        }
    }

    public class Bar
    {
        public Bar() { }
        public Bar(BarManager manager, string name) { BarName = Text = name; manager?.Bars.Add(this); }
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        /// <summary>
        /// Build sends only Bottom bars to the bottom and docks every other DockStyle, including
        /// Left and Right, at the top. DevExpress docks a bar on the side it names.
        /// </summary>
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        /// <summary>
        /// DockCol and DockRow are never read, so bars on one side are stacked in the order of
        /// Bars. DevExpress positions docked bars by these indices.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        /// <summary>
        /// The strips have hidden grips and cannot be dragged or floated, so CanDockStyle has no
        /// effect in this stub. DevExpress lets the user move a bar to the places this allows.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public bool Visible { get; set; } = true;
        public BarManager Manager { get; internal set; }
        public void AddItem(BarItem item) => LinksPersistInfo.Add(new LinkPersistInfo(item));
    }

    public class Bars : DXCollection<Bar> { }
    public class BarItems : DXCollection<BarItem> { }
    public class BarDockControls : DXCollection<BarDockControl> { }

    /// <summary>Docked area of the form that holds the bars docked on its side.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    /// <summary>Builds the form's menu bar and status bar from Bars when initialised.</summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        readonly List<ToolStrip> strips = new List<ToolStrip>();
        Control form; bool initializing;
        public BarManager()
        {
            Items.Inserted = i => i.Manager = this;
            Bars.Inserted = b => b.Manager = this;
        }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; } = new BarItems();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public Control Form { get => form; set { form = value; if (!initializing) Build(); } }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// These three flags are only stored. This stub offers no customization window,
        /// quick-customize button or toolbar context menu. DevExpress shows them when the flags are
        /// enabled.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public object Images { get; set; }
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; Build(); }

        void Build()
        {
            if (form == null) return;
            foreach (var s in strips) { s.Parent?.Controls.Remove(s); s.Dispose(); }
            strips.Clear();
            foreach (var b in Bars) ClearViews(b.LinksPersistInfo);
            foreach (var bar in Bars.Where(b => b.Visible))
            {
                bool status = bar == StatusBar, menu = bar == MainMenu;
                ToolStrip ts = status ? new StatusStrip { SizingGrip = false } : menu ? new MenuStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                bool spring = false;
                foreach (var l in bar.LinksPersistInfo)
                {
                    if (l.BeginGroup && ts.Items.Count > 0) ts.Items.Add(status ? (ToolStripItem)new ToolStripStatusLabel("|") : new ToolStripSeparator());
                    if (status && !spring && l.Item.Alignment == BarItemLinkAlignment.Right) { ts.Items.Add(new ToolStripStatusLabel { Spring = true }); spring = true; }
                    ts.Items.Add(l.Item.CreateView(menu, status, new BarItemLink(l.Item, l.BeginGroup)));
                }
                ts.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                var host = DockControls.FirstOrDefault(d => d.Dock == ts.Dock);
                if (host != null)
                {
                    host.Controls.Add(ts);
                    host.Controls.SetChildIndex(ts, 0);
                    host.Height = host.Controls.Cast<Control>().Sum(c => Math.Max(c.Height, c.PreferredSize.Height));
                }
                else form.Controls.Add(ts);
                if (menu && form is Form f) f.MainMenuStrip = (MenuStrip)ts;
                strips.Add(ts);
            }
        }
        static void ClearViews(IEnumerable<LinkPersistInfo> links)
        {
            foreach (var l in links) { l.Item.Views.Clear(); if (l.Item is BarSubItem s) ClearViews(s.LinksPersistInfo); }
        }
        protected override void Dispose(bool disposing) { if (disposing) foreach (var s in strips) s.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarImage { Default, Large, Small }
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

    public class NavBarItem : Component
    {
        string caption = ""; bool visible = true, enabled = true;
        internal NavBarControl NavBar;
        public string Caption { get => caption; set { caption = value ?? ""; NavBar?.Rebuild(); } }
        public string Name { get; set; } = "";
        public string Hint { get; set; }
        /// <summary>
        /// The item images are never drawn. Rebuild shows each item as a caption-only LinkLabel,
        /// while the DevExpress navigation bar shows an item's image beside its caption.
        /// </summary>
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public object Tag { get; set; }
        public bool Visible { get => visible; set { visible = value; NavBar?.Rebuild(); } }
        public bool Enabled { get => enabled; set { enabled = value; NavBar?.Rebuild(); } }
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseLinkClicked(NavBarLinkEventArgs e) => LinkClicked?.Invoke(this, e);
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public string Caption => Item.Caption;
        public bool Visible => Item.Visible;
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarItemLinkCollection : DXCollection<NavBarItemLink>
    {
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item); Add(l); return l; }
    }

    public class NavBarGroup : Component
    {
        string caption = ""; bool expanded, visible = true;
        internal NavBarControl NavBar;
        public NavBarGroup() { ItemLinks.Inserted = l => l.Group = this; ItemLinks.Changed = () => NavBar?.Rebuild(); }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        public string Caption { get => caption; set { caption = value ?? ""; NavBar?.Rebuild(); } }
        public string Name { get; set; } = "";
        public bool Expanded { get => expanded; set { expanded = value; NavBar?.Rebuild(); } }
        public bool Visible { get => visible; set { visible = value; NavBar?.Rebuild(); } }
        public NavBarImage GroupCaptionUseImage { get; set; }
        /// <summary>
        /// GroupStyle and the group images are ignored. Every group is laid out as a bold caption
        /// label with text links under it. DevExpress draws each group according to its style.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        public NavBarItemLinkCollection ItemLinks { get; } = new NavBarItemLinkCollection();
        public NavBarItemLink AddItem() { var i = new NavBarItem(); NavBar?.Items.Add(i); return ItemLinks.Add(i); }
    }

    public class NavBarGroupCollection : DXCollection<NavBarGroup> { }
    public class NavBarItemCollection : DXCollection<NavBarItem> { }
    public class NavPaneOptions { public int ExpandedWidth { get; set; } }

    /// <summary>Shows each visible group as a caption followed by link labels for its visible items.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        bool initializing; NavBarGroup active;
        public NavBarControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
            Groups.Inserted = g => g.NavBar = this;
            Items.Inserted = i => i.NavBar = this;
            Groups.Changed = Items.Changed = Rebuild;
        }
        public NavBarGroupCollection Groups { get; } = new NavBarGroupCollection();
        public NavBarItemCollection Items { get; } = new NavBarItemCollection();
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public NavBarGroup ActiveGroup { get => active; set { active = value; Rebuild(); } }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public event NavBarLinkEventHandler LinkClicked;

        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; Rebuild(); }

        internal void Rebuild()
        {
            if (initializing) return;
            SuspendLayout();
            foreach (var c in Controls.Cast<Control>().ToList()) c.Dispose();
            int y = 0, w = Math.Max(40, ClientSize.Width);
            foreach (var g in Groups.Where(g => g.Visible))
            {
                g.NavBar = this;
                var grp = g;
                var head = new Label { Text = g.Caption, Bounds = new Rectangle(0, y, w, 20), Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top,
                    Font = new Font(Font, FontStyle.Bold), BackColor = SystemColors.Control, TextAlign = ContentAlignment.MiddleLeft };
                head.Click += (s, e) => grp.Expanded = !grp.Expanded;
                Controls.Add(head);
                y += 22;
                if (!g.Expanded && g != active) continue;
                foreach (var l in g.ItemLinks.Where(l => l.Item.Visible))
                {
                    var link = l;
                    l.Item.NavBar = this;
                    var ll = new LinkLabel { Text = l.Caption, Bounds = new Rectangle(8, y, w - 8, 18), Enabled = l.Item.Enabled, Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
                    ll.LinkClicked += (s, e) => OnLinkClicked(link);
                    Controls.Add(ll);
                    y += 20;
                }
            }
            ResumeLayout();
        }
        void OnLinkClicked(NavBarItemLink link)
        {
            var e = new NavBarLinkEventArgs(link);
            link.Item.RaiseLinkClicked(e);
            LinkClicked?.Invoke(this, e);
        }
    }
}

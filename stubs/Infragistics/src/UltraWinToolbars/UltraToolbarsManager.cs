// Stand-in for Infragistics.Win.UltraWinToolbars.UltraToolbarsManager and its dock areas: the ribbon
// (application menu, tabs, groups) and the toolbars are shown as Windows Forms menus and tool strips in the
// top dock area of the form they are docked within, and the user's acts raise the manager's events. Own
// code, written from the Viewer's (BridgeViewer) calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Left, Right, Top, Bottom }

    public class ToolEventArgs : EventArgs
    {
        internal ToolEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        public ToolBase Tool { get; }
    }

    public class ToolClickEventArgs : ToolEventArgs
    {
        internal ToolClickEventArgs(ToolBase tool) : base(tool) { }
    }

    public class AfterToolExitEditModeEventArgs : ToolEventArgs
    {
        internal AfterToolExitEditModeEventArgs(ToolBase tool) : base(tool) { }
    }

    public class ToolKeyEventArgs : ToolEventArgs
    {
        internal ToolKeyEventArgs(ToolBase tool) : base(tool) { }

        public bool Handled { get; set; }
    }

    public class ToolKeyPressEventArgs : ToolEventArgs
    {
        internal ToolKeyPressEventArgs(ToolBase tool) : base(tool) { }

        public bool Handled { get; set; }
    }

    public class GalleryToolItemEventArgs : EventArgs
    {
        internal GalleryToolItemEventArgs(PopupGalleryTool galleryTool)
        {
            GalleryTool = galleryTool;
        }

        public PopupGalleryTool GalleryTool { get; }
    }

    public class BeforeRibbonTabSelectedEventArgs : CancelEventArgs
    {
        internal BeforeRibbonTabSelectedEventArgs(RibbonTab tab)
        {
            Tab = tab;
        }

        public RibbonTab Tab { get; }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
    public delegate void AfterToolExitEditModeEventHandler(object sender, AfterToolExitEditModeEventArgs e);
    public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);
    public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);
    public delegate void GalleryToolItemEventHandler(object sender, GalleryToolItemEventArgs e);
    public delegate void BeforeRibbonTabSelectedEventHandler(object sender, BeforeRibbonTabSelectedEventArgs e);

    /// <summary>An edge of the form where the manager puts its bars (the ribbon and toolbars go to the top).</summary>
    public class UltraToolbarsDockArea : Control
    {
        DockedPosition dockedPosition;
        UltraToolbarsManager toolbarsManager;

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                Dock = value == DockedPosition.Left ? DockStyle.Left
                    : value == DockedPosition.Right ? DockStyle.Right
                    : value == DockedPosition.Top ? DockStyle.Top : DockStyle.Bottom;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return toolbarsManager; }
            set
            {
                toolbarsManager = value;
                if (value != null) value.AddDockArea(this);
            }
        }

        public int InitialResizeAreaExtent { get; set; }
    }

    /// <summary>Keeps the tools by key and shows the ribbon and toolbars on the form it is docked within.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        /// <summary>One shown item of a tool: the root tool whose state it shows, and its placement.</summary>
        class Binding
        {
            public ToolBase Tool;
            public ToolBase Placed;
            public ToolStripItem Item;
            public ToolStripLabel Label;
            public bool InMenu;
            public bool OnRibbon;
        }

        /// <summary>A text box item as wide as set (Mono's tool strips would size it to its empty text).</summary>
        class FixedWidthTextBox : ToolStripTextBox
        {
            public override Size GetPreferredSize(Size constrainingSize)
            {
                return new Size(Width, base.GetPreferredSize(constrainingSize).Height);
            }
        }

        readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
        readonly List<Binding> bindings = new List<Binding>();
        readonly Dictionary<string, Control> hosted = new Dictionary<string, Control>();
        bool initializing;
        bool built;
        bool syncing;
        bool showToolTips;
        readonly Dictionary<RibbonTab, ToolStripButton> tabButtons = new Dictionary<RibbonTab, ToolStripButton>();
        readonly Dictionary<RibbonTab, Control> tabPages = new Dictionary<RibbonTab, Control>();

        public UltraToolbarsManager(IContainer container)
        {
            Tools = new ToolsCollection(() => this, false);
            Toolbars = new UltraToolbarsCollection(this);
            Ribbon = new Ribbon(this);
            if (container != null) container.Add(this);
        }

        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event GalleryToolItemEventHandler GalleryToolItemClick;
        public event BeforeRibbonTabSelectedEventHandler BeforeRibbonTabSelected;
        public event AfterToolExitEditModeEventHandler AfterToolExitEditMode;

        /// <summary>The root tools, by key.</summary>
        public ToolsCollection Tools { get; }
        public UltraToolbarsCollection Toolbars { get; }
        public Ribbon Ribbon { get; }

        public ContainerControl DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public int DesignerFlags { get; set; }
        public string SettingsKey { get; set; }
        public int ShowFullMenusDelay { get; set; }

        public bool ShowToolTips
        {
            get { return showToolTips; }
            set { showToolTips = value; Rebuild(); }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        /// <summary>Ends the designer's set-up: the bars are built now.</summary>
        void ISupportInitialize.EndInit()
        {
            initializing = false;
            built = true;
            Build();
        }

        internal void AddDockArea(UltraToolbarsDockArea area)
        {
            if (!dockAreas.Contains(area)) dockAreas.Add(area);
        }

        internal void Rebuild()
        {
            if (built && !initializing) Build();
        }

        /// <summary>Shows the tab's groups, unless a BeforeRibbonTabSelected handler cancels; false while
        /// the tab is not shown.</summary>
        internal bool SelectTab(RibbonTab tab)
        {
            if (tab == null || !tabButtons.ContainsKey(tab)) return false;
            if (tab == Ribbon.SelectedTab) return true;
            BeforeRibbonTabSelectedEventArgs args = new BeforeRibbonTabSelectedEventArgs(tab);
            BeforeRibbonTabSelected?.Invoke(this, args);
            if (args.Cancel) return true;
            Ribbon.SetSelectedTab(tab);
            ShowTab(tab);
            return true;
        }

        void ShowTab(RibbonTab tab)
        {
            foreach (RibbonTab shown in tabButtons.Keys)
            {
                tabButtons[shown].Checked = shown == tab;
                tabPages[shown].Visible = shown == tab;
            }
        }

        /// <summary>Shows the state of a tool again on every item that shows it.</summary>
        internal void SyncTool(ToolBase tool)
        {
            if (!built) return;
            ToolBase root = tool.Root;
            foreach (Binding b in bindings.ToArray())
            {
                if (b.Tool == root) Sync(b);
            }
        }

        void Build()
        {
            // Only the top dock area is filled, so in this stub every toolbar appears at the top
            // of the form, ordered by docked row and then column. The library, unlike this, lets a
            // toolbar dock to any edge of the form or float.
            UltraToolbarsDockArea area = dockAreas.Find(a => a.DockedPosition == DockedPosition.Top);
            if (area == null)
            {
                if (DockWithinContainer == null) return;
                area = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top, ToolbarsManager = this };
                DockWithinContainer.Controls.Add(area);
            }

            area.SuspendLayout();
            // Controls shown by container tools are kept: they go back into the new bars.
            foreach (Control c in hosted.Values)
            {
                if (c.Parent != null) c.Parent.Controls.Remove(c);
            }
            foreach (Control c in area.Controls.Cast<Control>().ToArray()) c.Dispose();
            bindings.Clear();
            tabButtons.Clear();
            tabPages.Clear();

            // From top to bottom: the application menu, the ribbon tabs, the toolbars.
            List<Control> bars = new List<Control>();
            if (Ribbon.Visible)
            {
                bars.Add(RibbonTabStrip());
                bars.Add(RibbonGroupPanel());
            }
            foreach (UltraToolbar toolbar in Toolbars.OrderBy(t => t.DockedRow).ThenBy(t => t.DockedColumn))
            {
                ToolStrip strip = NewStrip(toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip());
                strip.Text = toolbar.Text;
                AddTools(strip.Items, toolbar.NonInheritedTools, false, false);
                bars.Add(strip);
            }

            int height = 0;
            for (int i = bars.Count - 1; i >= 0; i--)
            {
                bars[i].Dock = DockStyle.Top;
                area.Controls.Add(bars[i]);
                height += bars[i].Height;
            }
            area.Height = height;
            area.ResumeLayout();
        }

        T NewStrip<T>(T strip) where T : ToolStrip
        {
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.ShowItemToolTips = showToolTips;
            return strip;
        }

        /// <summary>The application menu, then one button per visible tab.</summary>
        Control RibbonTabStrip()
        {
            MenuStrip menu = NewStrip(new MenuStrip());
            ToolStripMenuItem application = new ToolStripMenuItem("ファイル", Ribbon.ApplicationMenuButtonImage);
            AddTools(application.DropDownItems, Ribbon.ApplicationMenu.ToolAreaLeft.NonInheritedTools, true, false);
            if (Ribbon.ApplicationMenu.FooterToolbar.NonInheritedTools.Count > 0)
            {
                application.DropDownItems.Add(new ToolStripSeparator());
                AddTools(application.DropDownItems, Ribbon.ApplicationMenu.FooterToolbar.NonInheritedTools, true, false);
            }
            menu.Items.Add(application);
            foreach (RibbonTab tab in Ribbon.Tabs)
            {
                if (!tab.Visible) continue;
                RibbonTab clicked = tab;
                ToolStripButton button = new ToolStripButton(tab.Caption) { Name = tab.Key };
                button.Click += (s, e) => SelectTab(clicked);
                menu.Items.Add(button);
                tabButtons[tab] = button;
            }
            return menu;
        }

        /// <summary>For each visible tab, a row of captioned boxes, one per visible group, holding the
        /// group's tools; only the selected tab's row is shown.</summary>
        Control RibbonGroupPanel()
        {
            Panel panel = new Panel();
            int height = 0;
            foreach (RibbonTab tab in tabButtons.Keys)
            {
                FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (RibbonGroup group in tab.Groups)
                {
                    if (!group.Visible) continue;
                    ToolStrip strip = NewStrip(new ToolStrip());
                    strip.Dock = DockStyle.None;
                    strip.AutoSize = false;
                    strip.CanOverflow = false;
                    AddTools(strip.Items, group.Tools, false, true);
                    int stripHeight = strip.Padding.Vertical + 2;
                    foreach (ToolStripItem item in strip.Items)
                        stripHeight = Math.Max(stripHeight, (item.AutoSize ? item.GetPreferredSize(Size.Empty).Height : item.Height) + item.Margin.Vertical + strip.Padding.Vertical + 2);
                    strip.Bounds = new Rectangle(4, 16, strip.GetPreferredSize(Size.Empty).Width, stripHeight);
                    GroupBox box = new GroupBox { Text = group.Caption, Size = new Size(strip.Width + 8, strip.Height + 20) };
                    box.Controls.Add(strip);
                    row.Controls.Add(box);
                    height = Math.Max(height, box.Height + box.Margin.Vertical + row.Padding.Vertical);
                }
                panel.Controls.Add(row);
                tabPages[tab] = row;
            }
            // Room for the scroll bar of a row wider than the form.
            panel.Height = height + SystemInformation.HorizontalScrollBarHeight;
            ShowTab(Ribbon.SelectedTab);
            return panel;
        }

        void AddTools(ToolStripItemCollection items, ToolsCollection tools, bool inMenu, bool onRibbon)
        {
            foreach (ToolBase placed in tools)
            {
                placed.manager = this;
                Binding b = new Binding { Tool = placed.Root, Placed = placed, InMenu = inMenu, OnRibbon = onRibbon };
                b.Item = NewItem(b);
                if (b.Item == null) continue;
                if (placed.InstanceProps.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                if (b.Label != null) items.Add(b.Label);
                items.Add(b.Item);
                bindings.Add(b);
                Sync(b);
            }
        }

        /// <summary>
        /// A tool of any kind not handled below gives null here, and AddTools then leaves it out of
        /// its bar or menu. The library shows its other tool kinds as well. A ControlContainerTool
        /// whose named control is not found on the form is also left out.
        /// </summary>
        ToolStripItem NewItem(Binding b)
        {
            ToolStripItem item;
            if (b.Tool is PopupGalleryTool)
            {
                PopupGalleryTool gallery = (PopupGalleryTool)b.Tool;
                ToolStripDropDownItem dropDown = b.InMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                dropDown.DropDownOpening += (s, e) => FillGallery(dropDown, gallery);
                item = dropDown;
            }
            else if (b.Tool is PopupMenuTool)
            {
                PopupMenuTool popup = (PopupMenuTool)b.Tool;
                ToolStripDropDownItem dropDown;
                if (b.InMenu) dropDown = new ToolStripMenuItem();
                else if (popup.DropDownArrowStyle == DropDownArrowStyle.Segmented)
                {
                    ToolStripSplitButton split = new ToolStripSplitButton();
                    split.ButtonClick += (s, e) => ToolClick?.Invoke(this, new ToolClickEventArgs(popup));
                    dropDown = split;
                }
                else dropDown = new ToolStripDropDownButton();
                AddTools(dropDown.DropDownItems, popup.Tools, true, false);
                item = dropDown;
            }
            else if (b.Tool is StateButtonTool)
            {
                StateButtonTool state = (StateButtonTool)b.Tool;
                item = b.InMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                item.Click += (s, e) =>
                {
                    // The click turns the state over; the handlers see the new state.
                    state.Checked = !state.Checked;
                    ToolClickEventArgs args = new ToolClickEventArgs(state);
                    state.RaiseToolClick(args);
                    ToolClick?.Invoke(this, args);
                };
            }
            else if (b.Tool is ButtonTool)
            {
                item = b.InMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                item.Click += (s, e) => ToolClick?.Invoke(this, new ToolClickEventArgs(b.Tool));
            }
            else if (b.Tool is TextBoxTool && !(b.Tool is ComboBoxTool))
            {
                TextBoxTool text = (TextBoxTool)b.Tool;
                ToolStripTextBox box = new FixedWidthTextBox { AutoSize = false };
                SetWidth(box, 100);
                box.TextChanged += (s, e) =>
                {
                    if (syncing) return;
                    text.Text = box.Text;
                    ToolValueChanged?.Invoke(this, new ToolEventArgs(text));
                };
                box.Leave += (s, e) => AfterToolExitEditMode?.Invoke(this, new AfterToolExitEditModeEventArgs(text));
                b.Label = new ToolStripLabel();
                item = box;
            }
            else if (b.Tool is ComboBoxTool)
            {
                ComboBoxTool combo = (ComboBoxTool)b.Tool;
                ToolStripComboBox box = new ToolStripComboBox { AutoSize = false };
                SetWidth(box, 120);
                box.SelectedIndexChanged += (s, e) =>
                {
                    if (syncing) return;
                    combo.SelectedIndex = box.SelectedIndex;
                    ComboValueChanged(combo);
                };
                box.TextUpdate += (s, e) =>
                {
                    if (syncing) return;
                    combo.Text = box.Text;
                    ComboValueChanged(combo);
                };
                box.KeyDown += (s, e) =>
                {
                    ToolKeyEventArgs args = new ToolKeyEventArgs(combo);
                    combo.RaiseToolKeyDown(args);
                    if (args.Handled) { e.Handled = true; e.SuppressKeyPress = true; }
                };
                box.KeyPress += (s, e) =>
                {
                    ToolKeyPressEventArgs args = new ToolKeyPressEventArgs(combo);
                    combo.RaiseToolKeyPress(args);
                    if (args.Handled) e.Handled = true;
                };
                box.Leave += (s, e) => AfterToolExitEditMode?.Invoke(this, new AfterToolExitEditModeEventArgs(combo));
                b.Label = new ToolStripLabel();
                item = box;
            }
            else if (b.Tool is ControlContainerTool)
            {
                Control control = HostedControl(((ControlContainerTool)b.Tool).ControlName ?? ((ControlContainerTool)b.Placed).ControlName);
                if (control == null) return null;
                Panel holder = new Panel { Size = control.Size };
                control.Location = Point.Empty;
                holder.Controls.Add(control);
                item = new ToolStripControlHost(holder) { AutoSize = false, Size = holder.Size };
                if (!string.IsNullOrEmpty(b.Tool.SharedPropsInternal.Caption)) b.Label = new ToolStripLabel();
            }
            else return null;
            // Mono's control hosts dispose their control from the finalizer too, and the tool strip
            // then lays out from the finalizer thread (at exit, with fonts and the display gone) and
            // throws. The bars are disposed when they are built again, so the hosts need no finalizer.
            if (item is ToolStripControlHost) GC.SuppressFinalize(item);
            return item;
        }

        /// <summary>Sizes a hosted box and its control (some Windows Forms versions size only one of them).</summary>
        static void SetWidth(ToolStripItem item, int width)
        {
            item.Width = width;
            ((ToolStripControlHost)item).Control.Width = width;
        }

        void ComboValueChanged(ComboBoxTool combo)
        {
            ToolEventArgs args = new ToolEventArgs(combo);
            combo.RaiseToolValueChanged(args);
            ToolValueChanged?.Invoke(this, args);
        }

        /// <summary>The control of the form with this name, taken once and kept for the bars.</summary>
        Control HostedControl(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Control control;
            if (!hosted.TryGetValue(name, out control) && DockWithinContainer != null)
            {
                control = DockWithinContainer.Controls.Find(name, true).FirstOrDefault();
                if (control != null) hosted[name] = control;
            }
            return control;
        }

        void FillGallery(ToolStripDropDownItem dropDown, PopupGalleryTool gallery)
        {
            dropDown.DropDownItems.Clear();
            foreach (GalleryToolItem galleryItem in gallery.Items)
            {
                GalleryToolItem clicked = galleryItem;
                ToolStripMenuItem item = new ToolStripMenuItem(galleryItem.Title, galleryItem.Settings.Appearance.Image as Image)
                {
                    Name = galleryItem.Key,
                    ToolTipText = galleryItem.ToolTipText,
                    Checked = galleryItem == gallery.SelectedItem,
                    ImageScaling = ToolStripItemImageScaling.None,
                };
                if (gallery.ItemStyle == ItemStyle.ImageOnly && item.Image != null) item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                item.Click += (s, e) =>
                {
                    gallery.SelectedItem = clicked;
                    GalleryToolItemClick?.Invoke(this, new GalleryToolItemEventArgs(gallery));
                };
                dropDown.DropDownItems.Add(item);
            }
        }

        /// <summary>Shows the root tool's caption, image, colours, visible, enabled, checked and edit state.</summary>
        void Sync(Binding b)
        {
            bool wasSyncing = syncing;
            syncing = true;
            try
            {
                SharedProps props = b.Tool.SharedPropsInternal;
                ToolStripItem item = b.Item;
                item.Name = b.Tool.Key;
                item.Available = props.Visible;
                item.Enabled = props.Enabled;
                if (b.Label != null)
                {
                    b.Label.Text = props.Caption;
                    b.Label.Available = props.Visible;
                    b.Label.Enabled = props.Enabled;
                }
                Appearance appearance = props.AppearancesSmall.Appearance;
                if (appearance.BackColor.IsEmpty) item.ResetBackColor();
                else item.BackColor = appearance.BackColor;
                int width = b.Placed.InstanceProps.Width > 0 ? b.Placed.InstanceProps.Width : props.Width;

                if (b.Tool is TextBoxTool && !(b.Tool is ComboBoxTool))
                {
                    TextBoxTool text = (TextBoxTool)b.Tool;
                    ToolStripTextBox box = (ToolStripTextBox)item;
                    if (box.Text != text.Text) box.Text = text.Text;
                    box.ReadOnly = text.Locked;
                    box.TextBox.TextAlign = text.EditAppearance.TextHAlign == HAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
                    if (width > 0) SetWidth(box, width);
                }
                else if (b.Tool is ComboBoxTool)
                {
                    ComboBoxTool combo = (ComboBoxTool)b.Tool;
                    ToolStripComboBox box = (ToolStripComboBox)item;
                    box.DropDownStyle = combo.DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                    string[] texts = combo.ValueList.ValueListItems.Select(i => i.ToString()).ToArray();
                    if (!texts.SequenceEqual(box.Items.Cast<object>().Select(o => o.ToString())))
                    {
                        box.Items.Clear();
                        box.Items.AddRange(texts);
                    }
                    box.SelectedIndex = combo.SelectedIndex;
                    if (combo.SelectedIndex < 0 && box.DropDownStyle != ComboBoxStyle.DropDownList && box.Text != combo.Text) box.Text = combo.Text;
                    if (width > 0) SetWidth(box, width);
                }
                else if (b.Tool is ControlContainerTool)
                {
                    if (width > 0)
                    {
                        SetWidth(item, width);
                        ((ToolStripControlHost)item).Control.Controls[0].Width = width;
                    }
                }
                else
                {
                    Image image = props.AppearancesSmall.Image;
                    PopupGalleryTool gallery = b.Tool as PopupGalleryTool;
                    if (gallery != null)
                    {
                        if (gallery.SelectedItem != null && gallery.SelectedItem.Settings.Appearance.Image is Image)
                            image = (Image)gallery.SelectedItem.Settings.Appearance.Image;
                        FillGallery((ToolStripDropDownItem)item, gallery);
                    }
                    item.Text = props.Caption;
                    item.ToolTipText = props.Caption;
                    item.Image = image;
                    item.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text
                        : !b.InMenu && props.DisplayStyle == ToolDisplayStyle.ImageOnlyOnToolbars ? ToolStripItemDisplayStyle.Image
                        : ToolStripItemDisplayStyle.ImageAndText;
                    // A large ribbon tool only gets its image set above the caption here; the
                    // image is still the one from the small appearances. The library takes the
                    // image of a large tool from its large appearances.
                    if (b.OnRibbon && b.Placed.InstanceProps.PreferredSizeOnRibbon == RibbonToolSize.Large)
                        item.TextImageRelation = TextImageRelation.ImageAboveText;

                    StateButtonTool state = b.Tool as StateButtonTool;
                    if (state != null)
                    {
                        if (item is ToolStripButton) ((ToolStripButton)item).Checked = state.Checked;
                        else ((ToolStripMenuItem)item).Checked = state.Checked;
                    }
                }
            }
            finally
            {
                syncing = wasSyncing;
            }
        }
    }
}

// Stand-in for the tools of Infragistics.Win.UltraWinToolbars (buttons, state buttons, popup menus, text and
// combo boxes, galleries, control containers, their shared and instance properties and the tool
// collections). Own code, written from the Viewer's (BridgeViewer) calls. A tool placed on a ribbon group, menu or
// toolbar is an instance of the root tool of the same key in the manager's Tools: the manager shows the
// root's state and hands the root to the events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum ToolDisplayStyle { DefaultForToolType, ImageAndText, ImageOnlyOnToolbars }

    public enum RibbonToolSize { Normal, Large }

    public enum StateButtonToolbarDisplayStyle { Default, CheckBox }

    public enum DropDownArrowStyle { Standard, Segmented }

    public enum ItemStyle { Default, ImageOnly }

    /// <summary>The image and colours of a tool.</summary>
    public class ToolAppearances
    {
        readonly Action changed;
        Appearance appearance;

        internal ToolAppearances(Action changed)
        {
            this.changed = changed;
        }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                {
                    appearance = new Appearance();
                    appearance.Changed += changed;
                }
                return appearance;
            }
            set
            {
                if (appearance != null) appearance.Changed -= changed;
                appearance = value;
                if (appearance != null) appearance.Changed += changed;
                changed();
            }
        }

        internal Image Image { get { return appearance == null ? null : appearance.Image as Image; } }
    }

    /// <summary>Properties shared by every instance of a tool.</summary>
    public class SharedProps
    {
        readonly ToolBase tool;
        string caption = string.Empty;
        bool visible = true;
        bool enabled = true;
        ToolDisplayStyle displayStyle;
        int width;

        internal SharedProps(ToolBase tool)
        {
            this.tool = tool;
            AppearancesSmall = new ToolAppearances(tool.OnChanged);
        }

        public string Caption { get { return caption; } set { caption = value; tool.OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; tool.OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; tool.OnChanged(); } }
        public ToolDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; tool.OnChanged(); } }
        public int Width { get { return width; } set { width = value; tool.OnChanged(); } }
        public ToolAppearances AppearancesSmall { get; }
        public string Category { get; set; }
        public string CustomizerCaption { get; set; }
        public bool AllowMultipleInstances { get; set; }
    }

    /// <summary>Properties of one placement of a tool.</summary>
    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
        public RibbonToolSize PreferredSizeOnRibbon { get; set; }
        public int Width { get; set; }
    }

    public abstract class ToolBase
    {
        internal UltraToolbarsManager manager;

        protected ToolBase(string key)
        {
            Key = key;
            SharedPropsInternal = new SharedProps(this);
            // Every tool gets its own InstanceProps here, root tools in the manager's Tools too,
            // unlike Infragistics, where InstanceProps is null on a root tool.
            InstanceProps = new InstanceProps();
        }

        public string Key { get; }

        /// <summary>This tool's own shared properties (as the designer sets them).</summary>
        public SharedProps SharedPropsInternal { get; }

        /// <summary>The shared properties in force: those of the root tool of this key.</summary>
        public SharedProps SharedProps { get { return Root.SharedPropsInternal; } }

        public InstanceProps InstanceProps { get; }

        /// <summary>The tool of this key in the manager's Tools, or this one.</summary>
        internal ToolBase Root
        {
            get
            {
                ToolBase root = manager == null ? null : manager.Tools.Find(Key);
                return root ?? this;
            }
        }

        internal void OnChanged()
        {
            if (manager != null) manager.SyncTool(this);
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class StateButtonTool : ToolBase
    {
        bool isChecked;

        /// <summary>optionSetKey: the Viewer puts every state button alone ("").</summary>
        public StateButtonTool(string key, string optionSetKey) : base(key)
        {
        }

        public event ToolClickEventHandler ToolClick;

        /// <summary>
        /// Setting Checked changes only this button in this stub, because the option set key is
        /// ignored. In Infragistics, checking a state button unchecks the other buttons that share
        /// its option set key.
        /// </summary>
        public bool Checked { get { return isChecked; } set { isChecked = value; OnChanged(); } }

        public StateButtonToolbarDisplayStyle ToolbarDisplayStyle { get; set; }

        internal void RaiseToolClick(ToolClickEventArgs e)
        {
            ToolClick?.Invoke(this, e);
        }
    }

    public class PopupMenuSettings
    {
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
    }

    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key)
        {
            Tools = new ToolsCollection(() => manager, true);
        }

        public ToolsCollection Tools { get; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public bool AllowTearaway { get; set; }
        public PopupMenuSettings Settings { get; } = new PopupMenuSettings();
    }

    public class TextBoxTool : ToolBase
    {
        string text = string.Empty;
        bool locked;

        public TextBoxTool(string key) : base(key)
        {
            EditAppearance = new Appearance();
            EditAppearance.Changed += OnChanged;
        }

        public virtual string Text { get { return text; } set { text = value ?? string.Empty; OnChanged(); } }
        public bool Locked { get { return locked; } set { locked = value; OnChanged(); } }
        public Appearance EditAppearance { get; }
    }

    /// <summary>A text box with a list (the Viewer clears its text as a TextBoxTool's).</summary>
    public class ComboBoxTool : TextBoxTool
    {
        ValueList valueList;
        int selectedIndex = -1;
        string text = string.Empty;
        DropDownStyle dropDownStyle;

        public ComboBoxTool(string key) : base(key)
        {
            ValueList = new ValueList();
        }

        public event ToolEventHandler ToolValueChanged;
        public event ToolKeyEventHandler ToolKeyDown;
        public event ToolKeyPressEventHandler ToolKeyPress;

        public ValueList ValueList
        {
            get { return valueList; }
            set
            {
                if (valueList != null) valueList.ValueListItems.Changed -= OnChanged;
                valueList = value ?? new ValueList();
                valueList.ValueListItems.Changed += OnChanged;
                OnChanged();
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex < valueList.ValueListItems.Count ? selectedIndex : -1; }
            set
            {
                selectedIndex = value >= 0 && value < valueList.ValueListItems.Count ? value : -1;
                if (selectedIndex >= 0) text = valueList.ValueListItems[selectedIndex].ToString();
                OnChanged();
            }
        }

        /// <summary>The text shown; set, it selects the item of that text (or none).</summary>
        public override string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                selectedIndex = -1;
                for (int i = 0; i < valueList.ValueListItems.Count; i++)
                {
                    if (valueList.ValueListItems[i].ToString() == text) { selectedIndex = i; break; }
                }
                OnChanged();
            }
        }

        /// <summary>The data value of the selected item (the text when none is selected).</summary>
        public object Value
        {
            get { return SelectedIndex >= 0 ? valueList.ValueListItems[SelectedIndex].DataValue : text; }
            set
            {
                int i = valueList.ValueListItems.IndexOfValue(value);
                if (i >= 0) SelectedIndex = i;
                else Text = value == null ? string.Empty : value.ToString();
            }
        }

        public DropDownStyle DropDownStyle { get { return dropDownStyle; } set { dropDownStyle = value; OnChanged(); } }

        internal void RaiseToolValueChanged(ToolEventArgs e) { ToolValueChanged?.Invoke(this, e); }
        internal void RaiseToolKeyDown(ToolKeyEventArgs e) { ToolKeyDown?.Invoke(this, e); }
        internal void RaiseToolKeyPress(ToolKeyPressEventArgs e) { ToolKeyPress?.Invoke(this, e); }
    }

    public class GalleryToolItemSettings
    {
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public class GalleryToolItem
    {
        internal GalleryToolItem(string key)
        {
            Key = key;
        }

        internal string Key { get; }
        public string Title { get; set; }
        public string ToolTipText { get; set; }
        public GalleryToolItemSettings Settings { get; } = new GalleryToolItemSettings();
    }

    public class GalleryToolItemCollection : IEnumerable<GalleryToolItem>
    {
        readonly List<GalleryToolItem> items = new List<GalleryToolItem>();
        readonly ToolBase owner;

        internal GalleryToolItemCollection(ToolBase owner)
        {
            this.owner = owner;
        }

        public GalleryToolItem Add(string key)
        {
            GalleryToolItem item = new GalleryToolItem(key);
            items.Add(item);
            owner.OnChanged();
            return item;
        }

        public void Clear()
        {
            items.Clear();
            owner.OnChanged();
        }

        public IEnumerator<GalleryToolItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A drop-down of picture items; a click selects the item and raises the manager's
    /// GalleryToolItemClick.</summary>
    public class PopupGalleryTool : ToolBase
    {
        GalleryToolItem selectedItem;

        public PopupGalleryTool(string key) : base(key)
        {
            Items = new GalleryToolItemCollection(this);
        }

        public GalleryToolItemCollection Items { get; }

        public GalleryToolItem SelectedItem { get { return selectedItem; } set { selectedItem = value; OnChanged(); } }

        public ItemStyle ItemStyle { get; set; }
        public int MaxDropDownColumns { get; set; }
        public int MinDropDownColumns { get; set; }
        public int MaxPreviewColumns { get; set; }
        public int MinPreviewColumns { get; set; }
    }

    /// <summary>Shows a control of the form (named by ControlName) among the tools.</summary>
    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key) : base(key) { }

        public string ControlName { get; set; }
    }

    /// <summary>Tools by order and by key. Changes to a placed collection redraw the manager's bars.</summary>
    public class ToolsCollection : IEnumerable<ToolBase>
    {
        readonly List<ToolBase> tools = new List<ToolBase>();
        readonly Func<UltraToolbarsManager> manager;
        readonly bool placed;

        internal ToolsCollection(Func<UltraToolbarsManager> manager, bool placed)
        {
            this.manager = manager;
            this.placed = placed;
        }

        internal int Count { get { return tools.Count; } }

        public ToolBase this[string key]
        {
            get
            {
                ToolBase tool = Find(key);
                if (tool == null) throw new KeyNotFoundException("Tool not found: " + key);
                return tool;
            }
        }

        internal ToolBase Find(string key)
        {
            return tools.Find(t => t.Key == key);
        }

        public void AddRange(ToolBase[] tools)
        {
            UltraToolbarsManager m = manager();
            foreach (ToolBase tool in tools)
            {
                if (!placed) tool.manager = m;
                this.tools.Add(tool);
            }
            if (placed && m != null) m.Rebuild();
        }

        public void Remove(ToolBase tool)
        {
            tools.Remove(tool);
            UltraToolbarsManager m = manager();
            if (placed && m != null) m.Rebuild();
        }

        public IEnumerator<ToolBase> GetEnumerator() { return tools.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

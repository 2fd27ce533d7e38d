// Stand-in for the ribbon and toolbar model of Infragistics.Win.UltraWinToolbars (ribbon, application menu,
// tabs, groups, toolbars and their collections). Own code, written from the Viewer's (BridgeViewer) calls. Changes
// made after the manager has built its bars (a tab or group hidden, a tool removed) redraw them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum RibbonGroupToolLayoutDirection { Vertical, Horizontal }

    public class RibbonGroup
    {
        internal RibbonTab tab;
        bool visible = true;

        public RibbonGroup(string key)
        {
            Key = key;
            Tools = new ToolsCollection(() => Manager, true);
        }

        internal string Key { get; }
        public string Caption { get; set; }
        public ToolsCollection Tools { get; }
        public RibbonGroupToolLayoutDirection LayoutDirection { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Manager?.Rebuild(); } }

        internal UltraToolbarsManager Manager { get { return tab == null || tab.ribbon == null ? null : tab.ribbon.manager; } }
    }

    public class RibbonGroupCollection : IEnumerable<RibbonGroup>
    {
        readonly List<RibbonGroup> groups = new List<RibbonGroup>();
        readonly RibbonTab tab;

        internal RibbonGroupCollection(RibbonTab tab)
        {
            this.tab = tab;
        }

        public RibbonGroup this[int index] { get { return groups[index]; } }

        public RibbonGroup this[string key]
        {
            get
            {
                RibbonGroup group = groups.Find(g => g.Key == key);
                if (group == null) throw new KeyNotFoundException("Ribbon group not found: " + key);
                return group;
            }
        }

        public void AddRange(RibbonGroup[] groups)
        {
            foreach (RibbonGroup group in groups)
            {
                group.tab = tab;
                this.groups.Add(group);
            }
            tab.Manager?.Rebuild();
        }

        public IEnumerator<RibbonGroup> GetEnumerator() { return groups.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RibbonTab
    {
        internal Ribbon ribbon;
        bool visible = true;

        public RibbonTab(string key)
        {
            Key = key;
            Groups = new RibbonGroupCollection(this);
        }

        internal string Key { get; }
        public string Caption { get; set; }
        public RibbonGroupCollection Groups { get; }
        public bool Visible { get { return visible; } set { visible = value; Manager?.Rebuild(); } }

        internal UltraToolbarsManager Manager { get { return ribbon == null ? null : ribbon.manager; } }
    }

    public class RibbonTabCollection : IEnumerable<RibbonTab>
    {
        readonly List<RibbonTab> tabs = new List<RibbonTab>();
        readonly Ribbon ribbon;

        internal RibbonTabCollection(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        public RibbonTab this[int index] { get { return tabs[index]; } }

        public RibbonTab this[string key]
        {
            get
            {
                RibbonTab tab = tabs.Find(t => t.Key == key);
                if (tab == null) throw new KeyNotFoundException("Ribbon tab not found: " + key);
                return tab;
            }
        }

        public void AddRange(RibbonTab[] tabs)
        {
            foreach (RibbonTab tab in tabs)
            {
                tab.ribbon = ribbon;
                this.tabs.Add(tab);
            }
            ribbon.manager.Rebuild();
        }

        public IEnumerator<RibbonTab> GetEnumerator() { return tabs.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A tool area of the application menu.</summary>
    public class ApplicationMenuArea
    {
        internal ApplicationMenuArea(UltraToolbarsManager manager)
        {
            NonInheritedTools = new ToolsCollection(() => manager, true);
        }

        public ToolsCollection NonInheritedTools { get; }
    }

    /// <summary>The menu under the ribbon's application button: its tool list and its footer.</summary>
    public class ApplicationMenu
    {
        internal ApplicationMenu(UltraToolbarsManager manager)
        {
            ToolAreaLeft = new ApplicationMenuArea(manager);
            FooterToolbar = new ApplicationMenuArea(manager);
        }

        public ApplicationMenuArea ToolAreaLeft { get; }
        public ApplicationMenuArea FooterToolbar { get; }
    }

    public class Ribbon
    {
        internal readonly UltraToolbarsManager manager;
        RibbonTab selectedTab;
        Image applicationMenuButtonImage;
        bool visible;

        internal Ribbon(UltraToolbarsManager manager)
        {
            this.manager = manager;
            Tabs = new RibbonTabCollection(this);
            ApplicationMenu = new ApplicationMenu(manager);
        }

        public RibbonTabCollection Tabs { get; }

        /// <summary>The tabs of this form (the same as Tabs: no tabs are merged from elsewhere).</summary>
        public RibbonTabCollection NonInheritedRibbonTabs { get { return Tabs; } }

        public ApplicationMenu ApplicationMenu { get; }

        public Image ApplicationMenuButtonImage
        {
            get { return applicationMenuButtonImage; }
            set { applicationMenuButtonImage = value; manager.Rebuild(); }
        }

        public bool Visible { get { return visible; } set { visible = value; manager.Rebuild(); } }

        /// <summary>The tab shown; set, it is selected as if the user had chosen it.</summary>
        public RibbonTab SelectedTab
        {
            get
            {
                if (selectedTab != null && selectedTab.Visible) return selectedTab;
                foreach (RibbonTab tab in Tabs)
                {
                    if (tab.Visible) return tab;
                }
                return null;
            }
            set
            {
                if (!manager.SelectTab(value)) selectedTab = value;
            }
        }

        internal void SetSelectedTab(RibbonTab tab)
        {
            selectedTab = tab;
        }
    }

    public class UltraToolbar
    {
        /// <summary>
        /// The key is ignored in this stub and the toolbar keeps no Key, unlike Infragistics, where
        /// the constructor's key becomes the toolbar's Key.
        /// </summary>
        public UltraToolbar(string key)
        {
            NonInheritedTools = new ToolsCollection(() => manager, true);
        }

        internal UltraToolbarsManager manager;

        public string Text { get; set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public bool IsMainMenuBar { get; set; }
        public ToolsCollection NonInheritedTools { get; }
    }

    public class UltraToolbarsCollection : IEnumerable<UltraToolbar>
    {
        readonly List<UltraToolbar> toolbars = new List<UltraToolbar>();
        readonly UltraToolbarsManager manager;

        internal UltraToolbarsCollection(UltraToolbarsManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (UltraToolbar toolbar in toolbars)
            {
                toolbar.manager = manager;
                this.toolbars.Add(toolbar);
            }
            manager.Rebuild();
        }

        public IEnumerator<UltraToolbar> GetEnumerator() { return toolbars.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

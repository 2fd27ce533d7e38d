/*
 * Builds a ribbon between BeginInit and EndInit, as the Viewer's designer code does. It has an
 * application-menu button and a group with a button and a state button, and each one is clicked
 * through the ToolStrip items the manager produces. ToolClick must fire once for each click, in
 * click order, with the tool's key, and the state button must already be checked when the handler
 * runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Tests.Viewer;
using Xunit;

namespace Tests.ViewerLibs
{
    /// <summary>The Viewer's ribbon (stand-in for Infragistics), set up the way its designer code does.</summary>
    public class RibbonTests
    {
        [Fact]
        public void ClickedMenuItemsRaiseToolClickWithTheirKey()
        {
            using (Form form = new Form())
            using (Container components = new Container())
            {
                UltraToolbarsManager manager = new UltraToolbarsManager(components);
                UltraToolbarsDockArea top = new UltraToolbarsDockArea();
                ((ISupportInitialize)manager).BeginInit();
                manager.DockWithinContainer = form;
                // The ribbon placements give only keys; the caption comes from the tool with the
                // same key in manager.Tools. That is why readPlan is created a second time there
                // with its caption, and why the item text is expected to equal that caption.
                manager.Ribbon.ApplicationMenu.ToolAreaLeft.NonInheritedTools.AddRange(new ToolBase[] { new ButtonTool("Ribbon_Menu_ReadPlan") });
                RibbonTab tab = new RibbonTab("ribbon3");
                RibbonGroup group = new RibbonGroup("ribbonGroup2");
                group.Tools.AddRange(new ToolBase[] { new ButtonTool("Ribbon_Hit_Check"), new StateButtonTool("Ribbon_Hit_OpHit", "") });
                tab.Groups.AddRange(new RibbonGroup[] { group });
                manager.Ribbon.NonInheritedRibbonTabs.AddRange(new RibbonTab[] { tab });
                manager.Ribbon.Visible = true;
                ButtonTool readPlan = new ButtonTool("Ribbon_Menu_ReadPlan");
                readPlan.SharedPropsInternal.Caption = "プランを開く";
                manager.Tools.AddRange(new ToolBase[] { readPlan, new ButtonTool("Ribbon_Hit_Check"), new StateButtonTool("Ribbon_Hit_OpHit", "") });
                List<string> clicked = new List<string>();
                bool opHitChecked = false;
                manager.ToolClick += (s, e) =>
                {
                    clicked.Add(e.Tool.Key);
                    // Checked is read inside the handler, so the test captures the state at click
                    // time rather than after all clicks.
                    if (e.Tool.Key == "Ribbon_Hit_OpHit") opHitChecked = ((StateButtonTool)e.Tool).Checked;
                };
                top.DockedPosition = DockedPosition.Top;
                top.ToolbarsManager = manager;
                form.Controls.Add(top);
                ((ISupportInitialize)manager).EndInit();

                ToolStripItem readPlanItem = Item(form, "Ribbon_Menu_ReadPlan");
                Assert.Equal("プランを開く", readPlanItem.Text);
                readPlanItem.PerformClick();
                Item(form, "Ribbon_Hit_Check").PerformClick();
                // A state button turns over before the handlers run, as the Viewer's handlers expect.
                Item(form, "Ribbon_Hit_OpHit").PerformClick();

                Assert.Equal(new[] { "Ribbon_Menu_ReadPlan", "Ribbon_Hit_Check", "Ribbon_Hit_OpHit" }, clicked);
                Assert.True(opHitChecked);
            }
        }

        /// <summary>
        /// Finds the one ToolStripItem named after the tool key among all strips under root; Single
        /// throws when no item or more than one item matches, so a key shown twice fails the test.
        /// </summary>
        static ToolStripItem Item(Control root, string key)
        {
            return Ui.Strips(root).SelectMany(s => Ui.Items(s.Items)).Single(i => i.Name == key);
        }
    }
}

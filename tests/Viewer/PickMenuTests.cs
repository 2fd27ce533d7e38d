/*
 * Drives the main view's pick mode and right-click menu through the UI, then checks the engine's
 * member state, the layer tree's icons and the pick id. Each menu action works on whatever the
 * click before it picked. So every hide, see-through or delete step is preceded by a click, and
 * that click's pick is checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bridge_Library;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>The view's right-click menu on what the last click in 選択 mode picked.</summary>
    public class PickMenuTests : PanelTest
    {
        /// <summary>
        /// Reads the current pick id through a pointer. The empty click below shows that -1 means
        /// nothing was picked.
        /// </summary>
        static unsafe int Picked()
        {
            int iPick;
            Apli_Data.GetPickInfo(&iPick);
            return iPick;
        }

        [Fact]
        public unsafe void TheViewsMenuHidesOrClearsTheMemberClickedAndDeletesAPlacedModelClicked()
        {
            Panels.Open();
            ViewerApp.MainView.Visible = true;
            Form_MainView clView = ViewerApp.MainView;
            Form_Layer clLayer = ViewerApp.Form<Form_Layer>();
            int iC1 = Panels.Id("横桁\\C1"), iG1 = Panels.Id("主桁\\G1\\ウェブ"), iShow, iClear;
            User.Click("Ribbon_View_ViewPoint_Side");
            User.Click("Ribbon_View_Mouse_Pick");

            // 横桁を選んで非表示
            ViewPickTests.Click(ViewPickTests.Pixel(5.2, 3.5, 0.5));
            // The point (5.2, 3.5, 0.5) lies on the x 5.2 face of 横桁\C1, which takes x 5..5.2, y
            // 0..7, z 0.2..0.8.
            Assert.Equal(iC1, Picked());
            Assert.True(Ui.Menu(clView.contextMenuStrip1));
            Assert.True(clView.Popup_NoShow.Available && clView.Popup_NoShow.Enabled && clView.Popup_Clear.Available);
            clView.Popup_NoShow.PerformClick();
            Apli_Data.GetColMatInfo(iC1, &iShow, &iClear);
            // Hiding sets the show flag to 0 and C1's layer tree icon to index 1, so the engine
            // and the panel are checked together.
            Assert.Equal(new[] { 0, 1 }, new[] { iShow, Panels.Node(clLayer.treeView_Struct.Nodes[0].Nodes, "横桁", "C1").ImageIndex });

            // 主桁のウェブを選んで透過
            ViewPickTests.Click(ViewPickTests.Pixel(10, 1, 0.5));
            Assert.True(Ui.Menu(clView.contextMenuStrip1));
            clView.Popup_Clear.PerformClick();
            // The point (10, 1, 0.5) is on the end of 主桁\G1\ウェブ (x 0..10, y 0..2, z 0..1).
            // See-through keeps it shown (1), sets clear to 1 and sets the icon to 2.
            Apli_Data.GetColMatInfo(iG1, &iShow, &iClear);
            Assert.Equal(new[] { 1, 1, 2 }, new[] { iShow, iClear, Panels.Node(clLayer.treeView_Struct.Nodes[0].Nodes, "主桁", "G1", "ウェブ").ImageIndex });

            ViewPickTests.Click(ViewPickTests.Pixel(10, 3.5, -3));
            // z -3 lies below every member, so this click picks nothing and resets the pick to -1.
            Assert.Equal(-1, Picked());

            // 配置モデル：ビューで選んで削除（高さ 7.5m：平面図で上から見て主桁 G2 の上 7m より上に出る）
            int iCount = Placed.Nodes.Count;
            Point clAt = Placed.Put("PutForm_Item0", "900", "7500");
            int iModel = (int)Placed.Nodes[iCount].Tag;
            // Pick mode is chosen again after placing, before the placed model is clicked at the
            // point Put returns.
            User.Click("Ribbon_View_Mouse_Pick");
            ViewPickTests.Click(clAt);
            Assert.Equal(iModel, Picked());
            Assert.True(Ui.Menu(clView.contextMenuStrip1));
            Assert.True(clView.Popup_Delete.Available && clView.Popup_Delete.Enabled);
            clView.Popup_Delete.PerformClick();
            // Deleting removes the model's node, which brings the count back to its value before
            // Put and clears the pick.
            Assert.Equal(iCount, Placed.Nodes.Count);
            Assert.Equal(-1, Picked());
            User.Click("Ribbon_View_Mouse_View");
        }
    }
}

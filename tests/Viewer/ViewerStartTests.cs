/*
 * Checks in one test that the Viewer's start-up, run through ViewerApp, shows the main frame,
 * docks each tool form into its own panel of that frame, and ends with the reserved plan open.
 */
using VenusViewer;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>
    /// The Viewer's start-up (BridgeViewer Program.Main) behind the engine's key check (see ViewerApp).
    /// </summary>
    public class ViewerStartTests
    {
        [Fact]
        public void StartUpOpensTheMainFrameWithItsPanelsAndReadsTheReservedPlan()
        {
            // Reading MainFrame first runs the whole start, which also sets ReservedPlan; read the
            // other way round, ReservedPlan would still be null.
            Form_MainFrame pFrm = ViewerApp.MainFrame;
            string sPlan = ViewerApp.ReservedPlan;

            Assert.True(pFrm.Visible);
            Assert.Same(pFrm.panel_Center, ViewerApp.MainView.Parent);
            Assert.Same(pFrm.panel_Left_Up, ViewerApp.Form<Form_Layer>().Parent);
            Assert.Same(pFrm.panel_Left_Center, ViewerApp.Form<Form_Model>().Parent);
            Assert.Same(pFrm.panel_Left_Down, ViewerApp.Form<Form_Memo>().Parent);
            Assert.Same(pFrm.panel_Right_Up, ViewerApp.Form<Form_BookMark>().Parent);
            Assert.Same(pFrm.panel_Right_Center, ViewerApp.Form<Form_View>().Parent);
            Assert.Same(pFrm.panel_Right_Down, ViewerApp.Form<Form_2DView>().Parent);
            Assert.Same(pFrm.panel_Down, ViewerApp.Form<Form_BatchFile>().Parent);
            Assert.Equal(sPlan, ViewerApp.StartedPlan);
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bridge_Library;
using VenusViewer;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>
    /// The view turns, slides and zooms with the mouse (BridgeViewer FormControl_MainView.MouseMove and MouseWheel
    /// to VenusViewer Apli_MainView.ModViewpoint_Mouse and ModViewpoint_MouseWheel), on Bridge.vns (Panels) from
    /// 初期視点.
    /// </summary>
    public class MouseNavigationTests : PanelTest
    {
        static Point Middle()
        {
            return new Point(ViewerApp.MainView.ClientSize.Width / 2, ViewerApp.MainView.ClientSize.Height / 2);
        }

        /// <summary>A drag from the view's middle in five moves (the Viewer skips the first move after the press).</summary>
        static void Drag(MouseButtons eButton, int iDx, int iDy)
        {
            Point c = Middle();
            User.Mouse("OnMouseDown", eButton, c.X, c.Y);
            for (int i = 1; i <= 5; i++) User.Mouse("OnMouseMove", eButton, c.X + iDx * i / 5, c.Y + iDy * i / 5);
            User.Mouse("OnMouseUp", eButton, c.X + iDx, c.Y + iDy);
        }

        static double[] Sub(VVL_DPOINT3 a, VVL_DPOINT3 b)
        {
            return new[] { a.x - b.x, a.y - b.y, a.z - b.z };
        }

        static double Len(double[] a)
        {
            return Math.Sqrt(a.Sum(x => x * x));
        }

        static double[] Unit(double[] a)
        {
            return a.Select(x => Math.Round(x / Len(a), 9)).ToArray();
        }

        /// <summary>From 初期視点, the angle (degrees) by which a left drag 50 pixels to the right turns the eye round the reference point.</summary>
        static double Turn()
        {
            User.Click("Ribbon_View_ViewPoint_Init");
            Eyes clBefore = new Eyes();
            Drag(MouseButtons.Left, 50, 0);
            Eyes clAfter = new Eyes();
            Assert.Equal(Sub(clBefore.Ref, clAfter.Ref), new double[3]);
            double[] a = Sub(clBefore.Eye, clBefore.Ref), b = Sub(clAfter.Eye, clAfter.Ref);
            Assert.Equal(Len(a), Len(b), 9);
            return Math.Acos(a.Zip(b, (x, y) => x * y).Sum() / Len(a) / Len(b)) * 180 / Math.PI;
        }

        [Fact]
        public unsafe void DragsTurnAndSlideTheViewAndTheWheelMovesTheEyeToThePointUnderTheCursor()
        {
            Panels.Open();
            ViewerApp.MainView.Visible = true;
            User.Click("Ribbon_View_Mouse_View");

            // 左ドラッグ：注視点の周りに回る。マウス速度を上げると同じドラッグで大きく回る
            double dTurn = Turn();
            Assert.True(dTurn > 1);
            Ui.Key(Keys.F2);
            double dFaster = Turn();
            Ui.Key(Keys.F1);
            Assert.True(dFaster > dTurn + 0.01);

            // 右ドラッグ：視点と注視点が同じだけ動く
            User.Click("Ribbon_View_ViewPoint_Init");
            Eyes clInit = new Eyes();
            Drag(MouseButtons.Right, 0, 50);
            Eyes clSlid = new Eyes();
            double[] dEye = Sub(clSlid.Eye, clInit.Eye), dRef = Sub(clSlid.Ref, clInit.Ref);
            Assert.True(Len(dEye) > 0.1);
            for (int i = 0; i < 3; i++) Assert.Equal(dEye[i], dRef[i], 9);

            // ホイール：前でカーソルの下の点へ視線に沿って近づき、後ろで戻る
            User.Click("Ribbon_View_ViewPoint_Init");
            Cursor.Position = ViewerApp.MainView.PointToScreen(Middle());
            Point p = ViewerApp.MainView.PointToClient(Cursor.Position);
            int iId;
            VVL_DPOINT3 vPos = new VVL_DPOINT3();
            Assert.Equal(0, Apli_MainView.Pick_GetPos(p.X, p.Y, &iId, vPos));
            User.Mouse("OnMouseWheel", MouseButtons.None, p.X, p.Y, 0, 120);
            Nearer(vPos, clInit);
            User.Mouse("OnMouseWheel", MouseButtons.None, p.X, p.Y, 0, -120);
            Assert.Equal(Sub(new Eyes().Eye, clInit.Eye).Select(x => Math.Round(x, 9)), new double[3]);

            // 平行投影のホイール（ビューワは前を WHEEL_B で渡す）も前で近づく
            User.Click("Ribbon_View_Show_ViewMode_Para");
            User.Mouse("OnMouseWheel", MouseButtons.None, p.X, p.Y, 0, 120);
            User.Click("Ribbon_View_Show_ViewMode_Pers");
            Nearer(vPos, clInit);
        }

        /// <summary>The eye is nearer the point than it was, on the same line of sight to it.</summary>
        static void Nearer(VVL_DPOINT3 vPos, Eyes clFrom)
        {
            Eyes clNear = new Eyes();
            Assert.True(Len(Sub(vPos, clNear.Eye)) < Len(Sub(vPos, clFrom.Eye)) - 0.1);
            Assert.Equal(Unit(Sub(vPos, clFrom.Eye)), Unit(Sub(vPos, clNear.Eye)));
        }
    }
}

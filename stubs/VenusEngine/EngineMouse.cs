// Stand-in for the native Venus engine's mouse navigation of a view: one step of a drag turns the
// eye round its reference point (left button) or slides the two together across the screen (right
// button); a wheel notch moves them along the eye's ray through the cursor's pixel (EngineView.cs).
// The engine's world has Y up (the plan is X-Z).
using System;
using VenusEngine;

internal partial class Module1
{
    /// <summary>
    /// Moves the eye one step of a mouse drag (VVL_MOUSE 0 up, 1 down, 2 left, 3 right: the way the eye
    /// goes on the screen; VVL_BUTTON 0 left, 1 right): the left button turns the eye round the reference
    /// point by dUnitAngle degrees (left and right about the up vector, up and down over it), the right
    /// button slides the eye and the reference point together by dUnit. 1 when the drag moves nothing,
    /// -1 with no eye.
    /// </summary>
    internal static int VI_MoveEyes_Mouse(int nRendId, int nVport, int nMouse, int nButton, double dUnit, double dUnitAngle)
    {
        DPOINT3 tEye, tRef;
        DVECT3 tUp;
        if (!GetEyes(nRendId, nVport, out tEye, out tRef, out tUp)) return -1;
        if (nMouse < 0 || nMouse > 3 || nButton < 0 || nButton > 1) return 1;
        DVECT3 tView = Unit(Dir(tEye, tRef));
        DVECT3 tRight = Unit(Cross(tView, tUp));
        double dSign = (nMouse == 0 || nMouse == 3) ? 1 : -1;
        if (nButton == 1)
        {
            DVECT3 tMove = nMouse < 2 ? Cross(tRight, tView) : tRight;
            tEye = Along(tEye, tMove, dUnit * dSign);
            tRef = Along(tRef, tMove, dUnit * dSign);
        }
        else
        {
            // 注視点を中心に回る：左右は上方向の軸、上下は画面の左向きの軸で（視点が画面のその向きへ動く）
            DVECT3 tAxis = nMouse < 2 ? Vec(-tRight.u, -tRight.v, -tRight.n) : Unit(tUp);
            tEye = Along(tRef, RotVec(tAxis, Dir(tRef, tEye), dUnitAngle * dSign), 1);
        }
        KeepEyes(nRendId, nVport, tEye, tRef, tUp);
        return 0;
    }

    /// <summary>
    /// Moves the eye and its reference point by dStep along the eye's ray through the pixel (nX, nY) of a
    /// view nWidth x nHeight: toward what is seen there, or away from it for a negative step. The view's
    /// direction is kept, so the point under the pixel stays under it. -1 with no eye.
    /// </summary>
    internal static int VI_MoveEyes_Ray(int nRendId, int nVport, int nX, int nY, int nWidth, int nHeight, double dStep)
    {
        DPOINT3 tEye, tRef;
        DVECT3 tUp, tRay;
        if (!GetEyes(nRendId, nVport, out tEye, out tRef, out tUp) || !EyeRay(nRendId, nVport, nX, nY, nWidth, nHeight, out tEye, out tRay)) return -1;
        tRay = Unit(tRay);
        KeepEyes(nRendId, nVport, Along(tEye, tRay, dStep), Along(tRef, tRay, dStep), tUp);
        return 0;
    }
}

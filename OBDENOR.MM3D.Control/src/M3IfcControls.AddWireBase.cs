/*
 * Converts a bar's base figure of lines, polylines, arcs and circles into a wire member's figure,
 * with an optional start and end shape such as a hook or a straight extension. addWireBase appends
 * numbered reference points and line or arc elements to member.BaseFigure in one pass: first the
 * start shape, then the source elements in order, then the end shape. Elements refer to points by
 * their 1-based IDs, and most steps join from the last point added, so the order of the appends is
 * what links the chain. Hook and corner points are first laid out in a local plane, then passed
 * through M3Basic helpers together with points of the bar.
 */
using System;

using System.Windows.Forms;

using OBDENOR.MM3D.Common;
using OBDENOR.MM3D.Message;
using OBDENOR.MM3D.Status;
using OBDENOR.MM3D.Model;
using OBDENOR.MM3D.Output;
using OBDENOR.MM3D.GeometryUtility;
using OBDENOR.MM3D.DiagramControl;
using OBDENOR.MM3D.DiagramElement;
using OBDENOR.MM3D.Memory;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MDB.DBFactory;
using OBDENOR.MDB.DBInterface.Entity;
using OBDENOR.MDB.DBInterface.Interface;
using OBDENOR.Common.Mathematics;
using OBDENOR.Common.Geometry;
using OBDENOR.MM3D.Venus.Entity;

namespace OBDENOR.MM3D.Control
{
	public class M3IfcControls:M3OutputControl
	{
	    /// <summary>
	    /// iWireType 1 leaves the bar diameter out of the bend radii. beginningFigure and
	    /// endingFigure choose the end shapes by their Type, "Free" or "Hook". Point and element
	    /// IDs restart at 1 on each call, whatever member.BaseFigure already holds.
	    /// </summary>
	    public void addWireBase(int iWireType, VnWireMember member,MdBarBaseFigure baseFigure,MdBarEdgeType beginningFigure, MdBarEdgeType endingFigure)
		{
			// These hold the IDs of the last element and the last point added. Each add
			// pre-increments them, so the first point is 1, and iPntLoopCnt-1, -2 and -3 refer to
			// points added just before.
			int		iElemLoopCnt=0;
			int		iPntLoopCnt=0;
			MdPoint3DR	mdSP;
			MdPoint3DR	mdEP;
			MdPoint3DR	mdMP;
			VnPoint         vnPoint;
			OBDENORPoint3D	SP=new OBDENORPoint3D();
			OBDENORPoint3D	EP=new OBDENORPoint3D();
			OBDENORPoint3D	MP=new OBDENORPoint3D();
			OBDENORPoint3D	P1=new OBDENORPoint3D();
			OBDENORPoint3D	P2=new OBDENORPoint3D();
			OBDENORPoint3D	P3=new OBDENORPoint3D();
			OBDENORPoint3D	P4=new OBDENORPoint3D();
			OBDENORPoint3D	P5=new OBDENORPoint3D();
			OBDENORPoint3D	P6=new OBDENORPoint3D();
			OBDENORPoint3D	P7=new OBDENORPoint3D();
			OBDENORPoint3D	P8=new OBDENORPoint3D();
			OBDENORPoint3D	C0=new OBDENORPoint3D();
			OBDENORPoint3D	C1=new OBDENORPoint3D();
			OBDENORPoint3D	C2=new OBDENORPoint3D();
			OBDENORPoint3D	C3=new OBDENORPoint3D();
			OBDENORPoint3D	C4=new OBDENORPoint3D();
			OBDENORPoint3D	C5=new OBDENORPoint3D();
			OBDENORPoint3D	C6=new OBDENORPoint3D();
			OBDENORPoint3D	C7=new OBDENORPoint3D();
			OBDENORPoint3D	C8=new OBDENORPoint3D();
			OBDENORPoint3D	C9=new OBDENORPoint3D();
			OBDENORPoint3D	C10=new OBDENORPoint3D();
			OBDENORPoint3D	C11=new OBDENORPoint3D();
			OBDENORPoint3D	C12=new OBDENORPoint3D();
			OBDENORPoint3D	C13=new OBDENORPoint3D();
			OBDENORPoint3D	C14=new OBDENORPoint3D();
			OBDENORPoint3D	C15=new OBDENORPoint3D();
			OBDENORPoint3D	_p = new OBDENORPoint3D();
			MdContinuousPosition	cp;
			bool	loopFlag=false;
            double R, r, d=0.0;
            double alpha, beta, gamma, e, hl, s, x, y, angle;

            // The hook bend radius is r = R*0.5 + halfDiameter. For example, R=20 with
            // OutsideDiameter=10 gives r=15, or r=10 when iWireType is 1.
            double halfDiameter = baseFigure.OutsideDiameter * 0.5;
            if (iWireType == 1)
            {
                halfDiameter = 0.0;
            }

			// Elements[0] and Elements[itemCount-1] are read without checks, so the figure needs
			// at least one element.
			int itemCount = baseFigure.Elements.Count;
			// mdSP and mdEP are the first element's start and end, and mdMP is the last element's
			// end. They feed the loop test and the start shapes.
			mdSP = getStartPoint(baseFigure.BasePoints, baseFigure.Elements[0]);
			mdEP = getEndPoint(baseFigure.BasePoints, baseFigure.Elements[0]);
			mdMP = getEndPoint(baseFigure.BasePoints, baseFigure.Elements[itemCount-1]);
			cp   = getElementPosition(baseFigure.Elements[0]);

			member.BaseFigure.OutsideDiameter = baseFigure.OutsideDiameter;
			// The figure is treated as a closed loop when the first element's start point and the
			// last element's end point share a PointID. In that case a start or end hook wraps
			// around the closing corner, and the main loop below then skips the last element.
			if(mdSP.PointID == mdMP.PointID)
			{
				loopFlag = true;
			}
//			加工形状「FREEまたはHOOK」
			if((string.Compare(beginningFigure.Type,"Free") == 0 && beginningFigure.ExtendLength>0.0) || string.Compare(beginningFigure.Type,"Hook") == 0)
			{
				if(loopFlag)
				{
					// On a loop, a start hook is built only when the first element is a line.
					// Otherwise only the bar's start point is added here.
					if(string.Compare(beginningFigure.Type,"Hook")==0 && (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines))
					{

						// SP and EP run along the first element. MP becomes the last element's
						// start, so the three points span the closing corner. Reusing mdSP here
						// affects only MP.
						SP = new OBDENORPoint3D(mdSP.X, mdSP.Y, mdSP.Z);
						EP = new OBDENORPoint3D(mdEP.X, mdEP.Y, mdEP.Z);

						mdSP = getStartPoint(baseFigure.BasePoints, baseFigure.Elements[itemCount-1]);
						MP = new OBDENORPoint3D(mdSP.X, mdSP.Y, mdSP.Z);
					
						R = beginningFigure.R;
						r = R*0.5 + halfDiameter;

						C5=new OBDENORPoint3D(0.0,0.0,0.0);
						C6=new OBDENORPoint3D(0.0,0.0,0.0);
						C7=new OBDENORPoint3D(0.0,0.0,0.0);
						C8=new OBDENORPoint3D(0.0,0.0,0.0);

						// With an extension, the hook is set ExtendLength away along gamma, and a
						// second arc built from C5, C7 and C6 rounds the corner itself.
						if(beginningFigure.ExtendLength>0.0)
						{
							// gamma is the azimuth of C0, which shozhx derives from SP, EP and MP.
							// Every local point of this start shape is placed by this angle.
							C0 = M3Basic.shozhx(SP, EP, MP, 1, MP);
							gamma = M3Basic.azm(C0);
							e = beginningFigure.ExtendLength;

							// C2 lies ExtendLength along gamma. C1, the hook arc's centre, comes
							// from C2 by trans with offset -r and angle gamma.
							C2 =new OBDENORPoint3D(e*Math.Cos(gamma),e*Math.Sin(gamma),0.0);
							C1 = M3Basic.trans(0.0,-r,0.0,C2,gamma);

							// Angle is in degrees. For example, 135 gives beta = 90°-135° = -45°
							// and alpha = 90°-67.5° = 22.5°, so C3 is the arc's far end and C4 its
							// middle, both at radius r from C1.
							angle = beginningFigure.Angle/180.0*3.141592654;
							beta = 1.570796327-angle;
							C3 = M3Basic.trans(r*Math.Cos(beta),r*Math.Sin(beta),0.0,C1,gamma);

							alpha  = 1.570796327-angle*0.5;
							C4 = M3Basic.trans(r*Math.Cos(alpha),r*Math.Sin(alpha),0.0,C1,gamma);

							hl = beginningFigure.HookLength;
							s = gamma+beta-1.570796327;
							// C15, the tail end, comes from C3 by sxy with direction s and length
							// HookLength.
							C15 = M3Basic.sxy(C3,s,hl);

							x = gamma*0.5;
							// C8 is at height r on the half-angle line, x = r/tan(gamma/2). For
							// example, gamma = 90° gives C8 = (r, r). C7 and C5 are taken from it
							// by sxy at radius r, and C6 is C1 dropped onto the local x axis.
							C8 = new OBDENORPoint3D(r/Math.Tan(x),r,0.0);
							C6 = new OBDENORPoint3D(C1.X,0.0,0.0);

							alpha = gamma+1.570796327;
							C7 = M3Basic.sxy(C8,alpha,r);

							y = x+3.141592654;
							C5 = M3Basic.sxy(C8,y,r);

							// The local points are passed through daizhx with SP, EP and MP, and
							// the results are the points stored on the member.
							P1 = M3Basic.daizhx(SP,EP,MP,1,C2);
							P2 = M3Basic.daizhx(SP,EP,MP,1,C3);
							P3 = M3Basic.daizhx(SP,EP,MP,1,C4);
							P4 = M3Basic.daizhx(SP,EP,MP,1,C15);

							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P4.X,P4.Y,P4.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P2.X,P2.Y,P2.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P3.X,P3.Y,P3.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P1.X,P1.Y,P1.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, 1, 2));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,2,3,4));


							P5 = M3Basic.daizhx(SP,EP,MP,1,C6);
							P6 = M3Basic.daizhx(SP,EP,MP,1,C7);
							P7 = M3Basic.daizhx(SP,EP,MP,1,C5);

							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P6.X,P6.Y,P6.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P7.X,P7.Y,P7.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P5.X,P5.Y,P5.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, 4, 5));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,5,6,7));
						}
						else
						{
							// Without an extension, the hook bends round the corner itself. Its
							// centre C1 is at (r/tan(gamma/2), r), and C4, directly below C1 on
							// the local x axis, is where the arc meets the first element.
							C0 = M3Basic.shozhx(SP, EP, MP, 1, MP);
							gamma = M3Basic.azm(0.0, 0.0, C0.X, C0.Y);

							y = gamma*0.5;
							C1 = new OBDENORPoint3D(r/Math.Tan(y),r,0.0);

							angle = beginningFigure.Angle/180.0*3.141592654;
							// Here the angles count from 270°. For example, Angle 135 gives beta =
							// 135°, alpha = 202.5° and tail direction s = 45°, measured from C2.
							beta = 4.712388981 - angle;
							alpha  = 4.712388981 - angle*0.5;
							C2 = new OBDENORPoint3D(r*Math.Cos(beta) + C1.X, r*Math.Sin(beta) + C1.Y, 0.0);
							C3 = new OBDENORPoint3D(r*Math.Cos(alpha) + C1.X, r*Math.Sin(alpha) + C1.Y, 0.0);
							C4 = new OBDENORPoint3D(C1.X, 0.0,0.0);
							hl = beginningFigure.HookLength;
							s = beta - 1.570796327;
							C15 = new OBDENORPoint3D(C2.X + hl*Math.Cos(s), C2.Y + hl*Math.Sin(s), 0.0);
							P1 = M3Basic.daizhx(SP,EP,MP,1,C4);
							P2 = M3Basic.daizhx(SP,EP,MP,1,C2);
							P3 = M3Basic.daizhx(SP,EP,MP,1,C3);
							P4 = M3Basic.daizhx(SP,EP,MP,1,C15);

							// This uses the same tail-first order, so the chain ends at P1 (ID 4),
							// the arc's meeting point with the first element.
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P4.X,P4.Y,P4.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P2.X,P2.Y,P2.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P3.X,P3.Y,P3.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P1.X,P1.Y,P1.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, 1, 2));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,2,3,4));
						}
					}
					else
					{
						member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,mdSP.X,mdSP.Y,mdSP.Z));
					}
				}
				else
				{
					// On an open bar, SP and EP are the first element's start and end.
					SP = new OBDENORPoint3D(mdSP.X, mdSP.Y, mdSP.Z);
					EP = new OBDENORPoint3D(mdEP.X, mdEP.Y, mdEP.Z);

					if(string.Compare(beginningFigure.Type,"Free") == 0)
					{
						if(baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines)
						{
							P1 = M3Basic.sxyz(SP,EP,-beginningFigure.ExtendLength);
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P1.X,P1.Y,P1.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,SP.X,SP.Y,SP.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, 1, 2));
						}
						else
						{
							// A Free start on an arc or circle gets no extension, only its start
							// point.
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,SP.X,SP.Y,SP.Z));
						}
					}
					else
					{
						SP = new OBDENORPoint3D(mdSP.X, mdSP.Y, mdSP.Z);
						EP = new OBDENORPoint3D(mdEP.X, mdEP.Y, mdEP.Z);
						// MP comes from the shape's AddPoint and serves as the third reference
						// point for daizhx.
						MP = new OBDENORPoint3D(beginningFigure.AddPoint.X, beginningFigure.AddPoint.Y, beginningFigure.AddPoint.Z);//始点付加形状 点(0,0,0)

						R = beginningFigure.R;
						r = R*0.5 + halfDiameter;

						hl = beginningFigure.HookLength;
					 	angle = beginningFigure.Angle/180.0*3.141592654;
						beta = 4.712388981 - angle;
						alpha  = 4.712388981 - angle*0.5;
						s = beta - 1.570796327;

						P1 = new OBDENORPoint3D(0.0,0.0,0.0);
						P2 = new OBDENORPoint3D(0.0,0.0,0.0);
						P3 = new OBDENORPoint3D(0.0,0.0,0.0);
						P4 = new OBDENORPoint3D(0.0,0.0,0.0);

						// The hook points are computed and added only when the first element is
						// a line. Otherwise only the bar's start point is added.
						if(baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines)
						{
							// P1 is the point GetOnLinePoint gives for SP, EP and the negated
							// extend length. It is the first reference point for daizhx, and the
							// stored arc ends at P1.
							P1 = IxvaBex.GetOnLinePoint(SP,EP,-beginningFigure.ExtendLength);
							// The hook lies in a local plane with centre C1 = (0, r), and the arc
							// starts at the circle's 270° point, the origin. For example, Angle
							// 180 gives beta = 90°, so C2 = (0, 2r), alpha = 180° puts C3 at (-r,
							// r), and s = 0 runs the tail along +x.
							C1 = new OBDENORPoint3D(0.0, r, 0.0);
							C2 = new OBDENORPoint3D(r*Math.Cos(beta), r + r*Math.Sin(beta), 0.0);
							C3 = new OBDENORPoint3D(r*Math.Cos(alpha), r + r*Math.Sin(alpha), 0.0);
							C4 = new OBDENORPoint3D(C2.X + hl*Math.Cos(s), C2.Y + hl*Math.Sin(s), 0.0);

							P2 = M3Basic.daizhx(P1,EP,MP,1,C2);
							P3 = M3Basic.daizhx(P1,EP,MP,1,C3);
							P4 = M3Basic.daizhx(P1,EP,MP,1,C4);
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P4.X,P4.Y,P4.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P2.X,P2.Y,P2.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P3.X,P3.Y,P3.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P1.X,P1.Y,P1.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, 1, 2));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,2,3,4));
							if(beginningFigure.ExtendLength>0.0)
							{
								member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,SP.X,SP.Y,SP.Z));
								member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, 4, 5));
							}
						}
						else
						{
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,SP.X,SP.Y,SP.Z));
						}
					}
				}

			}
			else
			{
				// Any other start type, including Free with ExtendLength of zero or less, starts
				// the chain at the first element's start point.
				member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,mdSP.X,mdSP.Y,mdSP.Z));
			}
			// Each element joins from the last point added, so the chain stays continuous only if
			// the start shape ended where this element begins.
			for(int i = 0; i < itemCount; i++)
			{
				MdElement   me        = baseFigure.Elements[i];
				MdElement   nextMe;
				MdContinuousPosition mcp = getElementPosition(baseFigure.Elements[i]);
				// The closing element of a loop is dropped here when a start or end hook is
				// built, because that shape already describes the corner. An MdLines element is
				// still processed.
				if(loopFlag && i == itemCount-1 && !(me is MdLines)
					&& ((string.Compare(beginningFigure.Type,"Hook")==0 && (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines))
					|| (string.Compare(endingFigure.Type,"Hook")==0 && me is MdLine)))
				{
					break;
				}
//			要素が連続線分の場合
				if(me is MdLines)
				{
					// MdLines adds only its end point, joined by a straight line. This branch
					// draws no corner fillet.
					MdLines   mLines      = (MdLines)me;
					MdPoint3DR mPoint3DR = getPoint(baseFigure.BasePoints,mLines.EndPointID);
					member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,mPoint3DR.X,mPoint3DR.Y,mPoint3DR.Z));
					member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt,iPntLoopCnt-1,iPntLoopCnt));
				}
//			要素が線分の場合
				else if(me is MdLine)
				{
					MdLine     mLine      = (MdLine)me;
					mdEP = getPoint(baseFigure.BasePoints,mLine.EndPointID);
					bool       ctFlag     = true;

					// A corner fillet is drawn only when the line's end point has a nonzero R, a
					// following element exists, and that element is not an arc.
					if(mdEP.R == 0.0 || i == itemCount-1)
					{
						ctFlag = false;
					}
					if(i < itemCount-1)
					{
						nextMe = baseFigure.Elements[i+1];
						if(nextMe is MdArc)
						{
							ctFlag     = false;
						}
					}
//				接続処理フラグがtrueの場合「作図」
					if(ctFlag)
					{
						mdSP = getStartPoint(baseFigure.BasePoints,baseFigure.Elements[i]);
						mdMP = getEndPoint(baseFigure.BasePoints,baseFigure.Elements[i+1]);

						// rSetLines works on this line's start, its end (the corner) and the next
						// element's end. A result above zero means no fillet, and the line then
						// runs straight to the corner.
						int jkai=       M3Basic.rSetLines(iWireType, halfDiameter, mdSP, mdEP, mdMP, out P2, out P3, out P4);
						if(jkai >0)
						{
							ctFlag = false;
						}
						else
						{
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P2.X,P2.Y,P2.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P3.X,P3.Y,P3.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P4.X,P4.Y,P4.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, iPntLoopCnt-3, iPntLoopCnt-2));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,iPntLoopCnt-2,iPntLoopCnt-1,iPntLoopCnt));
						}
					}
					// In the straight case, the line's own end point is added and joined to the
					// previous point.
					if(ctFlag == false)
					{
						member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,mdEP.X,mdEP.Y,mdEP.Z));
						member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt,iPntLoopCnt-1,iPntLoopCnt));
					}

				}
//			要素が円弧の場合
				else if(me is MdArc)
				{
					MdArc      mArc     = (MdArc)me;
					// An arc adds its mid and end points, and the arc takes the previous point as
					// its start.
					mdEP = getEndPoint(baseFigure.BasePoints,baseFigure.Elements[i]);
					mdMP = getMidPoint(baseFigure.BasePoints,baseFigure.Elements[i]);
					member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,mdMP.X,mdMP.Y,mdMP.Z));
					member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,mdEP.X,mdEP.Y,mdEP.Z));
					member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,iPntLoopCnt-2,iPntLoopCnt-1,iPntLoopCnt));
				}
//			要素が円の場合
				else if(me is MdCircle)
				{
					// A circle is stored the same way as an arc: mid and end points, with one arc
					// from the previous point.
					MdCircle   mCircle  = (MdCircle)me;
					mdSP = getStartPoint(baseFigure.BasePoints,baseFigure.Elements[i]);
					mdEP = getEndPoint(baseFigure.BasePoints,baseFigure.Elements[i]);
					mdMP = getMidPoint(baseFigure.BasePoints,baseFigure.Elements[i]);
					member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,mdMP.X,mdMP.Y,mdMP.Z));
					member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,mdEP.X,mdEP.Y,mdEP.Z));
					member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,iPntLoopCnt-2,iPntLoopCnt-1,iPntLoopCnt));
				}
			}
//			終点
			mdSP=getStartPoint(baseFigure.BasePoints,baseFigure.Elements[itemCount-1]);
			// mdSP and mdEP are now the last element's start and end, which the end shapes build
			// on.
			mdEP=getEndPoint(baseFigure.BasePoints,baseFigure.Elements[itemCount-1]);
//			加工形状「FREEまたはHOOK」
			if((string.Compare(endingFigure.Type,"Free") == 0 && endingFigure.ExtendLength>0.0) || string.Compare(endingFigure.Type,"Hook") == 0)
			{
				// An end shape is built only for Hook, or for Free with a positive ExtendLength.
				// Otherwise the chain ends at the last element's end.
				if(loopFlag)
				{
					// On a loop, a Free end, or a hook after a last element that is not a line,
					// adds nothing.
					if(string.Compare(endingFigure.Type,"Hook")==0 && (baseFigure.Elements[itemCount-1] is MdLine || baseFigure.Elements[itemCount-1] is MdLines))
					{
						// Start and end are swapped, so SP is the closing point, EP is the last
						// element's start, and MP is the first element's end. This branch passes
						// -1 to shozhx and daizhx and offsets C1 by +r, where the start hook uses
						// 1 and -r.
						mdEP=getStartPoint(baseFigure.BasePoints,baseFigure.Elements[itemCount-1]);
						mdSP=getEndPoint(baseFigure.BasePoints,baseFigure.Elements[itemCount-1]);

						SP = new OBDENORPoint3D(mdSP.X, mdSP.Y, mdSP.Z);
						EP = new OBDENORPoint3D(mdEP.X, mdEP.Y, mdEP.Z);

						mdSP = getEndPoint(baseFigure.BasePoints,baseFigure.Elements[0]);
						MP = new OBDENORPoint3D(mdSP.X, mdSP.Y, mdSP.Z);
					
						R = endingFigure.R;
						r = R*0.5 + halfDiameter;
						double delta, theta, w;

						if(endingFigure.ExtendLength>0.0)
						{
							C0 = M3Basic.shozhx(SP,EP,MP,-1,MP);
							gamma = M3Basic.azm(C0);
							e = endingFigure.ExtendLength;

							C2 =new OBDENORPoint3D(e*Math.Cos(gamma),e*Math.Sin(gamma),0.0);
							C1 = M3Basic.trans(0.0,r,0.0,C2,gamma);

							angle = endingFigure.Angle/180.0*3.141592654;
							beta = angle-1.570796327;
							C3 = M3Basic.trans(r*Math.Cos(beta),r*Math.Sin(beta),0.0,C1,gamma);

							alpha  = angle*0.5-1.570796327;
							C4 = M3Basic.trans(r*Math.Cos(alpha),r*Math.Sin(alpha),0.0,C1,gamma);

							hl = endingFigure.HookLength;
							s = gamma+beta+1.570796327;
							C15 = M3Basic.sxy(C3,s,hl);
						
							// Before halving, a gamma above 180° has 360° taken off. For example,
							// 270° gives theta -45° rather than 135°. delta = |r/sin theta| then
							// puts C8 on that half-angle line at distance r from the local x axis.
							if(gamma>3.141592654)
							{
								theta = (gamma-6.283185308)*0.5;
							}
							else
							{
								theta = gamma*0.5;
							}
							delta = Math.Abs(r/Math.Sin(theta));
							C8 = new OBDENORPoint3D(delta*Math.Cos(theta),delta*Math.Sin(theta),0.0);
							C6 = new OBDENORPoint3D(C1.X,0.0,0.0);

							w = gamma-1.570796327;
							C7 = M3Basic.sxy(C8,w,r);

							y = theta+3.141592654;
							C5 = M3Basic.sxy(C8,y,r);



							P1 = M3Basic.daizhx(SP,EP,MP,-1,C2);
							P2 = M3Basic.daizhx(SP,EP,MP,-1,C3);
							P3 = M3Basic.daizhx(SP,EP,MP,-1,C4);
							P4 = M3Basic.daizhx(SP,EP,MP,-1,C15);

							P5 = M3Basic.daizhx(SP,EP,MP,-1,C6);
							P6 = M3Basic.daizhx(SP,EP,MP,-1,C7);
							P7 = M3Basic.daizhx(SP,EP,MP,-1,C5);

							// The output runs from the bar toward the tip: a line to P5, corner
							// arc P5-P7-P6, line P6-P1, hook arc P1-P3-P2, then tail P2-P4.
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P5.X,P5.Y,P5.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, iPntLoopCnt-1, iPntLoopCnt));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P7.X,P7.Y,P7.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P6.X,P6.Y,P6.Z));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,iPntLoopCnt-2,iPntLoopCnt-1,iPntLoopCnt));




							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P1.X,P1.Y,P1.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, iPntLoopCnt-1, iPntLoopCnt));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P3.X,P3.Y,P3.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P2.X,P2.Y,P2.Z));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,iPntLoopCnt-2,iPntLoopCnt-1,iPntLoopCnt));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P4.X,P4.Y,P4.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, iPntLoopCnt-1, iPntLoopCnt));
						}
						else
						{
							// Without an extension, the hook bends at the corner round C1 =
							// (r/tan(gamma/2), r), starting at C4 on the local x axis. Here shozhx
							// and daizhx get 1, as for the start hook.
							C0 = M3Basic.shozhx(SP,EP,MP,1,MP);
							gamma = M3Basic.azm(0.0,0.0,C0.X,C0.Y);

							w = endingFigure.Angle/180.0*3.141592654;

							x = gamma*0.5;
							C1 = new OBDENORPoint3D(r/Math.Tan(x),r,0.0);


							// These are the same 270°-based angles as the start hook. For example,
							// Angle 90 gives y = 180°, alpha = 225° and tail direction s = 90°.
							y = 4.712388981 - w;
							alpha  = 4.712388981 - w*0.5;
							C2 = new OBDENORPoint3D(r*Math.Cos(y) + C1.X,r*Math.Sin(y) + C1.Y,0.0);
							C3 = new OBDENORPoint3D(r*Math.Cos(alpha) + C1.X,r*Math.Sin(alpha) + C1.Y,0.0);
							C4 = new OBDENORPoint3D(C1.X, 0.0,0.0);
							hl = endingFigure.HookLength;
							s = y - 1.570796327;
							C15 = new OBDENORPoint3D(C2.X + hl*Math.Cos(s), C2.Y + hl*Math.Sin(s), 0.0);

							P1 = M3Basic.daizhx(SP,EP,MP,1,C4);
							P2 = M3Basic.daizhx(SP,EP,MP,1,C2);
							P3 = M3Basic.daizhx(SP,EP,MP,1,C3);
							P4 = M3Basic.daizhx(SP,EP,MP,1,C15);

							// The shape is stored as a line to P1, arc P1-P3-P2, then line P2-P4.
							// The arc is added after P4, so its IDs are iPntLoopCnt-3 to -1.
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P1.X,P1.Y,P1.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, iPntLoopCnt-1, iPntLoopCnt));

							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P3.X,P3.Y,P3.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P2.X,P2.Y,P2.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P4.X,P4.Y,P4.Z));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,iPntLoopCnt-3,iPntLoopCnt-2,iPntLoopCnt-1));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt,iPntLoopCnt-1,iPntLoopCnt));
						}
					}
				}
				else
				{
					// On an open bar, SP and EP are the last element's start and end.
					SP=new OBDENORPoint3D(mdSP.X,mdSP.Y,mdSP.Z);
					EP=new OBDENORPoint3D(mdEP.X,mdEP.Y,mdEP.Z);
					if(string.Compare(endingFigure.Type,"Free") == 0)
					{
						if(baseFigure.Elements[itemCount-1] is MdLine || baseFigure.Elements[itemCount-1] is MdLines)
						{
							// For a Free end on a line, sxyz gets EP and SP in swapped order with
							// the negated length, and the extension joins from the last point. A
							// Free end on an arc or circle adds nothing.
							P1 = M3Basic.sxyz(EP,SP,-endingFigure.ExtendLength);
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P1.X,P1.Y,P1.Z));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, iPntLoopCnt-1, iPntLoopCnt));
						}
					}
					else
					{
						SP = new OBDENORPoint3D(mdSP.X,mdSP.Y,mdSP.Z);
						EP = new OBDENORPoint3D(mdEP.X,mdEP.Y,mdEP.Z);
						// MP from AddPoint is the third reference point for daizhx, as at the
						// start.
						MP = new OBDENORPoint3D(endingFigure.AddPoint.X,endingFigure.AddPoint.Y,endingFigure.AddPoint.Z);

						R = endingFigure.R;
						r = R*0.5 + halfDiameter;
					 
						hl = endingFigure.HookLength;
						angle = endingFigure.Angle/180.0*3.141592654 ;
						beta = 4.712388981 - angle;
						alpha  = 4.712388981 - angle*0.5;
						s = beta - 1.570796327;

						P1 = new OBDENORPoint3D(0.0,0.0,0.0);
						P2 = new OBDENORPoint3D(0.0,0.0,0.0);
						P3 = new OBDENORPoint3D(0.0,0.0,0.0);
						P4 = new OBDENORPoint3D(0.0,0.0,0.0);

						if(baseFigure.Elements[itemCount-1] is MdLine || baseFigure.Elements[itemCount-1] is MdLines)
						{
							// P1 is GetOnLinePoint's point for EP, SP and the negated length. The
							// local points use the same circle as the start hook, with P1 and SP
							// as the daizhx references.
							P1 = IxvaBex.GetOnLinePoint(EP,SP,-endingFigure.ExtendLength);
							C1 = new OBDENORPoint3D(0.0,r,0.0);
							C2 = new OBDENORPoint3D(r*Math.Cos(beta),r+r*Math.Sin(beta),0.0);
							C3 = new OBDENORPoint3D(r*Math.Cos(alpha),r+r*Math.Sin(alpha),0.0);
							C4 = new OBDENORPoint3D(C2.X + hl*Math.Cos(s), C2.Y + hl*Math.Sin(s), 0.0);

							P2 = M3Basic.daizhx(P1,SP,MP,1,C2);
							P3 = M3Basic.daizhx(P1,SP,MP,1,C3);
							P4 = M3Basic.daizhx(P1,SP,MP,1,C4);
							// P1 is stored only for a positive ExtendLength. Otherwise the arc
							// below starts from the last element's end point, which is
							// iPntLoopCnt-3 after the three adds.
							if(endingFigure.ExtendLength>0.0)
							{
								member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P1.X,P1.Y,P1.Z));
								member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt, iPntLoopCnt-1, iPntLoopCnt));
							}
							// The arc runs from the previous point through P3 to P2, then the tail
							// runs P2-P4, so the chain ends at the tail's end.
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P3.X,P3.Y,P3.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P2.X,P2.Y,P2.Z));
							member.BaseFigure.BasePoints.Add(new VnRefPoint(++iPntLoopCnt,P4.X,P4.Y,P4.Z));
							member.BaseFigure.Elements.Add(new VnArc(++iElemLoopCnt,iPntLoopCnt-3,iPntLoopCnt-2,iPntLoopCnt-1));
							member.BaseFigure.Elements.Add(new VnLine(++iElemLoopCnt,iPntLoopCnt-1,iPntLoopCnt));
						}
					}
				}
			}
		}
	}
}

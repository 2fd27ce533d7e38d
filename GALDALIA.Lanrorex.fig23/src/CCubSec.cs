/*
 * Extends the C3Pline point list with a second polyline cPLnX and per-point C2Polygon arrays,
 * cC2Pn and an optional cC2PnDu. Each constructor taking p1 and both SetSecData overloads load the
 * base points first, because Pnum, which sizes both arrays, reflects those points. With Pnum of 1
 * or less, cPLnX is emptied and both arrays are left null. Otherwise p2 goes into cPLnX and the
 * first Pnum elements of c2 (and d2) are copied, so each must hold at least Pnum entries.
 */
namespace GALDALIA.Lanrorex.fig23
{
public class CCubSec : C3Pline
{
    protected C3Pline cPLnX = new C3Pline();
    protected C2Polygon[] cC2Pn;
    protected C2Polygon[] cC2PnDu;
    /// <summary>
    /// These six values are zeroed by every constructor and SetSecData except the copy constructor,
    /// the only place that carries values over.
    /// </summary>
    protected double m_dSlng;
    protected double m_dSrad;
    protected int m_nSVcut;
    protected double m_dElng;
    protected double m_dErad;
    protected int m_nEVcut;
    public CCubSec()
    {
        m_dSlng = 0; m_dSrad = 0; m_nSVcut = 0; m_dElng = 0; m_dErad = 0; m_nEVcut = 0;
    }
    /// <summary>
    /// Arrays are sized by this object's Pnum, taken from sec's points, and stay null where sec's
    /// are. The loop reads sec's arrays up to Pnum, so each must have at least that many entries.
    /// </summary>
    public CCubSec(CCubSec sec) : base(sec.GetData())
    {
        cPLnX.SetData(sec.cPLnX);
        if (sec.cC2Pn != null) cC2Pn = new C2Polygon[Pnum];
        else cC2Pn = null;
        if (sec.cC2PnDu != null) cC2PnDu = new C2Polygon[Pnum];
        else cC2PnDu = null;
        for (int i = 0; i < Pnum; i++)
        {
            if (cC2Pn != null) cC2Pn[i] = sec.cC2Pn[i];
            if (cC2PnDu != null) cC2PnDu[i] = sec.cC2PnDu[i];
        }
        m_dSlng = sec.m_dSlng; m_dSrad = sec.m_dSrad; m_nSVcut = sec.m_nSVcut;
        m_dElng = sec.m_dElng; m_dErad = sec.m_dErad; m_nEVcut = sec.m_nEVcut;
    }
    public CCubSec(C3Pline p1, C3Pline p2, C2Polygon[] c2) : base(p1)
    {
        cC2PnDu = null;
        m_dSlng = 0; m_dSrad = 0; m_nSVcut = 0; m_dElng = 0; m_dErad = 0; m_nEVcut = 0;
        if (Pnum <= 1)
        {
            cPLnX.SetData(new C3zahyo[0]);
            cC2Pn = null;
            return;
        }
        cPLnX.SetData(p2);
        cC2Pn = new C2Polygon[Pnum];
        for (int i = 0; i < Pnum; i++)
        {
            cC2Pn[i] = c2[i];
        }
        cC2PnDu = null;
    }
    public CCubSec(C3Pline p1, C3Pline p2, C2Polygon[] c2, C2Polygon[] d2) : base(p1)
    {
        cC2PnDu = null;
        m_dSlng = 0; m_dSrad = 0; m_nSVcut = 0; m_dElng = 0; m_dErad = 0; m_nEVcut = 0;
        if (Pnum <= 1)
        {
            cPLnX.SetData(new C3zahyo[0]);
            cC2Pn = null;
            return;
        }
        cPLnX.SetData(p2);
        cC2Pn = new C2Polygon[Pnum];
        cC2PnDu = new C2Polygon[Pnum];
        for (int i = 0; i < Pnum; i++)
        {
            cC2Pn[i] = c2[i];
            cC2PnDu[i] = d2[i];
        }
    }
    public void SetSecData(C3Pline p1, C3Pline p2, C2Polygon[] c2)
    {
        m_dSlng = 0; m_dSrad = 0; m_nSVcut = 0; m_dElng = 0; m_dErad = 0; m_nEVcut = 0;
        SetData(p1);
        if (Pnum <= 1)
        {
            cPLnX.SetData(new C3zahyo[0]);
            cC2Pn = null;
            cC2PnDu = null;
            return;
        }
        cPLnX.SetData(p2);
        cC2Pn = new C2Polygon[Pnum];
        for (int i = 0; i < Pnum; i++)
        {
            cC2Pn[i] = c2[i];
        }
        cC2PnDu = null;
    }
    public void SetSecData(C3Pline p1, C3Pline p2, C2Polygon[] c2, C2Polygon[] d2)
    {
        cC2PnDu = null;
        m_dSlng = 0; m_dSrad = 0; m_nSVcut = 0; m_dElng = 0; m_dErad = 0; m_nEVcut = 0;
        SetData(p1);
        if (Pnum <= 1)
        {
            cPLnX.SetData(new C3zahyo[0]);
            cC2Pn = null;
            return;
        }
        cPLnX.SetData(p2);
        cC2Pn = new C2Polygon[Pnum];
        cC2PnDu = new C2Polygon[Pnum];
        for (int i = 0; i < Pnum; i++)
        {
            cC2Pn[i] = c2[i];
            cC2PnDu[i] = d2[i];
        }
    }
}
}

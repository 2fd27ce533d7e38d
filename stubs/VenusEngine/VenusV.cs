// Stand-in for the native Venus engine's global state structures (namespace VenusV in the engine's
// headers) that VenusViewer's Bridge_Library reads and writes. Plain static fields: what is written is
// what is read back.
namespace VenusV
{
    /// <summary>2点間計測の表示設定</summary>
    internal static class VI_MEASURING_2DIST_DATA
    {
        internal static int nParallelMode;
        internal static int bShowDis;
        internal static int bShowVer;
        internal static int bShowExtDis;
        internal static int bShowAgl1;
        internal static int bShowAgl2;
    }

    /// <summary>角度計測の表示設定</summary>
    internal static class VI_MEASURING_ANGLE_DATA
    {
        internal static int bDispTextXY;
        internal static int bShowAgl1;
        internal static int bShowAgl2;
    }

    /// <summary>ルート線（ウォークスルー）の状態。線・空間なしは -1。</summary>
    internal static class VI_RouteLine
    {
        internal static int vaSpaceId = -1;
        internal static int vaLineId = -1;
        internal static double vaTotalLength;
        internal static int nyViewLine = -1;
        internal static int ViewLine;
    }

    /// <summary>平面図のシステムデータ。グリッドなしは -1。</summary>
    internal static class VI_PlanSystemData
    {
        internal static int GridId = -1;
        internal static int dimFlag;
    }

    /// <summary>処理中断の問い合わせフラグ</summary>
    internal static class VI_InqCancel { internal static int faFlg; }
    internal static class VI_InqHold { internal static int faFlg; }
    internal static class VI_InqPause { internal static int faFlg; }
    internal static class VI_InqUpdateUnitRate { internal static int faFlg; }
}

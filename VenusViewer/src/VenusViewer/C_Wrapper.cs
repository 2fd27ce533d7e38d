/*
 * Integer-coded enumerations for projection mode, Windows virtual-key codes, modification bits,
 * yes/no and object kinds; several members are aliases that share an existing value.
 */
namespace VenusViewer
{
    public enum VVL_VIEWPROJECT
    {
        PERSPECT = 0, PARALLEL,
        // 呼び出し側（ビューワ）の別名
        PERSPECTIVE = PERSPECT, ORTHO = PARALLEL
    };


    public enum VVL_VK_KEY
    {
        SHIFT = 0x10, CONTROL = 0x11
    };


    public enum VVL_VI_MOD
    {
        POS_R = 0x0010, ANGLE = 0x0004, SCALE = 0x0002,
        // 呼び出し側（ビューワ）の別名：ローカルベクトル（サイズ）と回転
        ENTY_LOCAL_VEC = SCALE, ENTY_REV_VEC = ANGLE
    };

    public enum VVL_YESNO
    {
        /// <summary>
        /// _NO is -1 rather than 0, so a default-initialized value matches neither member.
        /// </summary>
        _YES = 1, _NO = -1
    }


    public enum VVL_VI_OBJECT_TYPE
    {
        /// <summary>
        /// Numbering starts at 1 and increments, so BILLBOARD_OBJ is 20 and 0 names no type.
        /// </summary>
        FACE = 1,
        TFACE,
        BASIC_OBJ,
        PARTS_OBJ,
        SPREAD_OBJ,
        COMB_OBJ,
        POLG_OBJ,
        PRIM_OBJ,
        CYL_OBJ,
        CONE_OBJ,
        REDUCER_OBJ,
        FLANGE_OBJ,
        TEE_OBJ,
        SPHERE_OBJ,
        ELBOW_OBJ,
        RECTBOX_OBJ,
        TRIMESH_OBJ,
        EXTRUSION_OBJ,
        LINES_OBJ,
        BILLBOARD_OBJ
    };
}

// Stand-in for the native Venus engine's parts objects (a placed model: a model file drawn at a
// position, scaled and turned). The engine draws nothing: it keeps each parts object's model, base
// size, position, scale and turn, under a scene entry, so that they read back.
using VenusEngine;

/// <summary>A parts object: base size (m), reference point (the foot of the model), scale, turn (degrees about X, Y, Z).</summary>
internal sealed class PartsObject
{
    internal string Model;
    internal double Width, Height, Depth;
    internal DPOINT3 Pos;
    internal DVECT3 Scale = new DVECT3 { u = 1, v = 1, n = 1 };
    internal DVECT3 Rot;
}

internal partial class Module1
{
    /// <summary>Makes a parts object of the model under the parent entry; its entry id.</summary>
    internal static int VI_CreatePartsObj(int nParentId, string sModel, double dWidth, double dHeight, double dDepth, DPOINT3 tPos)
    {
        int nEntyId = VenusStore.Create(nParentId, (int)VenusViewer.VVL_ENTYTYPE.GEOM, 0, 0, sModel);
        VenusStore.Keep("parts/" + nEntyId, new PartsObject { Model = sModel, Width = dWidth, Height = dHeight, Depth = dDepth, Pos = tPos });
        return nEntyId;
    }

    /// <summary>The parts object of an entry (null: none, or its entry was deleted).</summary>
    internal static PartsObject VI_GetPartsObj(int nEntyId)
    {
        return VenusStore.Get(nEntyId) == null ? null : VenusStore.Recall("parts/" + nEntyId) as PartsObject;
    }

    /// <summary>The box of an entry's parts object as min x, y, z, max x, y, z (null: no parts object).</summary>
    internal static double[] VI_GetPartsObjBox(int nEntyId)
    {
        PartsObject clParts = VI_GetPartsObj(nEntyId);
        if (clParts == null) return null;
        DBOX3 t = VI_GetPartsObjBox(clParts);
        return new[] { t.dMinX, t.dMinY, t.dMinZ, t.dMaxX, t.dMaxY, t.dMaxZ };
    }

    /// <summary>
    /// The box the parts object takes: its scaled base size turned about Y, standing on its
    /// reference point.
    /// </summary>
    internal static DBOX3 VI_GetPartsObjBox(PartsObject clParts)
    {
        double dW = clParts.Width * clParts.Scale.u, dH = clParts.Height * clParts.Scale.v, dD = clParts.Depth * clParts.Scale.n;
        double c = System.Math.Abs(System.Math.Cos(Rad(clParts.Rot.v))), s = System.Math.Abs(System.Math.Sin(Rad(clParts.Rot.v)));
        double dX = (dW * c + dD * s) / 2, dZ = (dW * s + dD * c) / 2;
        return new DBOX3 { dMinX = clParts.Pos.x - dX, dMinY = clParts.Pos.y, dMinZ = clParts.Pos.z - dZ,
                           dMaxX = clParts.Pos.x + dX, dMaxY = clParts.Pos.y + dH, dMaxZ = clParts.Pos.z + dZ };
    }
}

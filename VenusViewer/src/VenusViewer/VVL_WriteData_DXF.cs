/*
 * Holds the DXF writer's export scale and its dispose pattern. Construction runs Init, which calls
 * Init_a, and SetParam copies a caller's scale into Module1.g_dWriteDxfScale for later writes to
 * read.
 */
namespace VenusViewer;

using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public partial class VVL_WriteData_DXF : IDisposable {
    private VVL_WriteData_DXF() {
        this.Init();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        // A call with true runs OnDisposing and stops; only a call with false reaches
        // OnFinalizing.
        if (disposing) {
            this.OnDisposing();
            return;
        }
        this.OnFinalizing();
    }

    private void OnDisposing() {
    }

    private void OnFinalizing() {
    }

    private void Init() {
        this.Init_a();
    }

    private void Term_a() {
    }

    /// <summary>
    /// A null pointer leaves the stored export scale unchanged; the call still returns 0.
    /// </summary>
    public static unsafe int SetParam(double* pScale) {
        if (pScale != null) {
            Module1.g_dWriteDxfScale = *pScale;
        }
        return 0;
    }

    public void Dispose() {
        this.Dispose(true);
        // Suppressing finalization after cleanup keeps the runtime from finalizing an object
        // already disposed.
        GC.SuppressFinalize(this);
    }
}

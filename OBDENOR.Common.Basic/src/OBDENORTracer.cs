/*
 * Holds one process-wide TraceSource named by traceName, which is created lazily on the first
 * GetInstance call and handed out through Trace. Its switch and listeners come from the
 * application's configuration for that source name.
 */
using System.Diagnostics;

namespace OBDENOR.Common.Basic
{
    /// <summary>
    /// トレースを管理するクラス（シングルトン）
    /// </summary>
    public class OBDENORTracer
    {
        #region ■ 定数宣言

        /// <summary>
        /// トレース名
        /// </summary>
        private const string traceName = "OBDENORTraceSource";

        #endregion

        #region ■ フィールド宣言

        /// <summary>
        /// トレースオブジェクト
        /// </summary>
        private TraceSource trace;

        /// <summary>
        /// このクラスを参照変数
        /// </summary>
        private static OBDENORTracer thisObject = null;

        #endregion

        #region ■ プロパティ宣言

        /// <summary>
        /// トレースオブジェクトを取得します
        /// </summary>
        /// <value>トレースオブジェクト</value>
        public TraceSource Trace
        {
            get
            {
                return trace;
            }
        }

        #endregion

        #region ■ コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private OBDENORTracer()
        {
            // Because the source is created by name here, the configuration for that name is
            // applied once, when the single instance is built.
            trace = new TraceSource(traceName);
        }

        #endregion

        #region ■ メソッド宣言

        /// <summary>
        /// このインスタンスを取得します
        /// </summary>
        /// <returns>このクラスのオブジェクト</returns>
        public static OBDENORTracer GetInstance()
        {
            // The instance is created on the first call and reused afterwards, so every caller
            // writes to the same TraceSource.
            if (thisObject == null) thisObject = new OBDENORTracer();

            return thisObject;
        }

        #endregion
    }
}

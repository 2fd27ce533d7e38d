using System;
using System.Runtime . InteropServices ;
using System.Runtime . CompilerServices ;
using System.Runtime . ExceptionServices ;
using System.Xml.Serialization ;
using VenusViewer ;
using Microsoft . Win32 ;

namespace Bridge_Library
    {
    /// <summary>
    /// Holds one process-wide status-text callback in a static field; each registration replaces
    /// the previous one, and with none registered, CallBack does nothing and still returns 0.
    /// </summary>
    public class BL_CallBack_FormControl_MainFrame_SetStatusText : IDisposable
        {
        #pragma warning disable 1591
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode" )]
        private static BL_Delegate_CallBack_FormControl_MainFrame_SetStatusText m_CallBack;
        #pragma warning restore 1591

        /// <summary>
        /// <para>SetCallBack</para>
        /// </summary>
        /// <param name="vInCallBack">(i  ) コールバック内容</param>
        /// <returns>0 固定</returns>
        public static int SetCallBack( BL_Delegate_CallBack_FormControl_MainFrame_SetStatusText vInCallBack )
            {
            // コールバックを代入
            m_CallBack = vInCallBack;
            return 0;
            }

        /// <summary>
        /// <para>コールバック</para>
        /// </summary>
        /// <param name="vText">(i  ) 表示テキスト</param>
        /// <returns>戻り値</returns>
        public static int CallBack( VVL_AnsiString vText )
            {
            // 内容が入っていれば実行
            if( m_CallBack != null )
                {
                // コールバック
                m_CallBack( vText );
                }

            // The return value is 0 whether or not a callback was registered, so callers cannot
            // tell whether the text was delivered.
            return 0;
            }
        private static BL_Delegate_CallBack_FormControl_MainFrame_SetStatusText vCallBack { get { return m_CallBack; } set { m_CallBack = value;} }


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class BL_CallBack_FormControl_MainFrame_SetStatusText


    /// <summary>
    /// Holds one process-wide callback for hiding the progress window; a later registration
    /// replaces an earlier one.
    /// </summary>
    public class BL_CallBack_FormControl_Wait_Hide : IDisposable
        {
        #pragma warning disable 1591
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode" )]
        private static BL_Delegate_CallBack_FormControl_Wait_Hide m_CallBack;
        #pragma warning restore 1591

        /// <summary>
        /// <para>SetCallBack</para>
        /// </summary>
        /// <param name="vInCallBack">(i  ) コールバック内容</param>
        /// <returns>0 固定</returns>
        public static int SetCallBack( BL_Delegate_CallBack_FormControl_Wait_Hide vInCallBack )
            {
            // コールバックを代入
            m_CallBack = vInCallBack;
            return 0;
            }

        /// <summary>
        /// <para>コールバック</para>
        /// </summary>
        /// <returns>戻り値</returns>
        public static int CallBack( )
            {
            // 内容が入っていれば実行
            if( m_CallBack != null )
                {
                // コールバック
                m_CallBack( );
                }

            return 0;
            }
        private static BL_Delegate_CallBack_FormControl_Wait_Hide vCallBack { get { return m_CallBack; } set { m_CallBack = value;} }


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class BL_CallBack_FormControl_Wait_Hide


    /// <summary>
    /// Holds one process-wide callback for the progress window's main message; a later registration
    /// replaces an earlier one.
    /// </summary>
    public class BL_CallBack_FormControl_Wait_Set_Message : IDisposable
        {
        #pragma warning disable 1591
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode" )]
        private static BL_Delegate_CallBack_FormControl_Wait_Set_Message m_CallBack;
        #pragma warning restore 1591

        /// <summary>
        /// <para>SetCallBack</para>
        /// </summary>
        /// <param name="vInCallBack">(i  ) コールバック内容</param>
        /// <returns>0 固定</returns>
        public static int SetCallBack( BL_Delegate_CallBack_FormControl_Wait_Set_Message vInCallBack )
            {
            // コールバックを代入
            m_CallBack = vInCallBack;
            return 0;
            }

        /// <summary>
        /// <para>コールバック</para>
        /// </summary>
        /// <param name="vText">(i  ) 表示テキスト</param>
        /// <returns>戻り値</returns>
        public static int CallBack( VVL_AnsiString vText )
            {
            // 内容が入っていれば実行
            if( m_CallBack != null )
                {
                // コールバック
                m_CallBack( vText );
                }

            return 0;
            }
        private static BL_Delegate_CallBack_FormControl_Wait_Set_Message vCallBack { get { return m_CallBack; } set { m_CallBack = value;} }


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class BL_CallBack_FormControl_Wait_Set_Message


    /// <summary>
    /// Holds one process-wide callback for the progress window's sub-message; a later registration
    /// replaces an earlier one.
    /// </summary>
    public class BL_CallBack_FormControl_Wait_Set_SubMessage : IDisposable
        {
        #pragma warning disable 1591
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode" )]
        private static BL_Delegate_CallBack_FormControl_Wait_Set_SubMessage m_CallBack;
        #pragma warning restore 1591

        /// <summary>
        /// <para>SetCallBack</para>
        /// </summary>
        /// <param name="vInCallBack">(i  ) コールバック内容</param>
        /// <returns>0 固定</returns>
        public static int SetCallBack( BL_Delegate_CallBack_FormControl_Wait_Set_SubMessage vInCallBack )
            {
            // コールバックを代入
            m_CallBack = vInCallBack;
            return 0;
            }

        /// <summary>
        /// <para>コールバック</para>
        /// </summary>
        /// <param name="vText">(i  ) 表示テキスト</param>
        /// <returns>戻り値</returns>
        public static int CallBack( VVL_AnsiString vText )
            {
            // 内容が入っていれば実行
            if( m_CallBack != null )
                {
                // コールバック
                m_CallBack( vText );
                }

            return 0;
            }
        private static BL_Delegate_CallBack_FormControl_Wait_Set_SubMessage vCallBack { get { return m_CallBack; } set { m_CallBack = value;} }


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class BL_CallBack_FormControl_Wait_Set_SubMessage


    /// <summary>
    /// Holds one process-wide callback for the progress percentage; nPos is passed on unchanged
    /// with no range check.
    /// </summary>
    public class BL_CallBack_FormControl_Wait_Set_Progress : IDisposable
        {
        #pragma warning disable 1591
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode" )]
        private static BL_Delegate_CallBack_FormControl_Wait_Set_Progress m_CallBack;
        #pragma warning restore 1591

        /// <summary>
        /// <para>SetCallBack</para>
        /// </summary>
        /// <param name="vInCallBack">(i  ) コールバック内容</param>
        /// <returns>0 固定</returns>
        public static int SetCallBack( BL_Delegate_CallBack_FormControl_Wait_Set_Progress vInCallBack )
            {
            // コールバックを代入
            m_CallBack = vInCallBack;
            return 0;
            }

        /// <summary>
        /// <para>コールバック</para>
        /// </summary>
        /// <param name="nPos">(i  ) 進捗状況[%]</param>
        /// <returns>戻り値</returns>
        public static int CallBack( int nPos )
            {
            // 内容が入っていれば実行
            if( m_CallBack != null )
                {
                // コールバック
                m_CallBack( nPos );
                }

            return 0;
            }
        private static BL_Delegate_CallBack_FormControl_Wait_Set_Progress vCallBack { get { return m_CallBack; } set { m_CallBack = value;} }


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class BL_CallBack_FormControl_Wait_Set_Progress


    /// <summary>
    /// Holds one process-wide callback for showing the progress window; a later registration
    /// replaces an earlier one.
    /// </summary>
    public class BL_CallBack_FormControl_Wait_Show : IDisposable
        {
        #pragma warning disable 1591
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode" )]
        private static BL_Delegate_CallBack_FormControl_Wait_Show m_CallBack;
        #pragma warning restore 1591

        /// <summary>
        /// <para>SetCallBack</para>
        /// </summary>
        /// <param name="vInCallBack">(i  ) コールバック内容</param>
        /// <returns>0 固定</returns>
        public static int SetCallBack( BL_Delegate_CallBack_FormControl_Wait_Show vInCallBack )
            {
            // コールバックを代入
            m_CallBack = vInCallBack;
            return 0;
            }

        /// <summary>
        /// <para>コールバック</para>
        /// </summary>
        /// <returns>戻り値</returns>
        public static int CallBack( )
            {
            // 内容が入っていれば実行
            if( m_CallBack != null )
                {
                // コールバック
                m_CallBack( );
                }

            return 0;
            }
        private static BL_Delegate_CallBack_FormControl_Wait_Show vCallBack { get { return m_CallBack; } set { m_CallBack = value;} }


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class BL_CallBack_FormControl_Wait_Show


    public class FormControl_MainFrame : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_MainFrame( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_MainFrame


    public class FormControl_Batch : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Batch( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Batch


    public class FormControl_CopyModel : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_CopyModel( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_CopyModel


    public class FormControl_Enty : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Enty( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Enty


    public class FormControl_FullScreen : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_FullScreen( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_FullScreen


    public class FormControl_Help_MoveModel : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Help_MoveModel( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Help_MoveModel


    public class FormControl_Help_VersionInfo : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Help_VersionInfo( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Help_VersionInfo


    public class FormControl_Hit : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Hit( )
            {}

        /// <summary>
        /// <para>出力帳票画像のファイル一覧を取得</para>
        /// </summary>
        /// <param name="nAAImage">(i  ) アンチエイリアス
        ///                          <br>0 : OFF</param>
        /// <param name="nWaitForm">(i  ) 進捗画面表示
        ///                           <br>0 : OFF</param>
        /// <param name="sInFolder">(i  ) 出力画像フォルダ</param>
        public static unsafe void OutPutHitReportImage( int nAAImage , int nWaitForm , AnsiString* sInFolder )
            {
            Module1.DestroyAnsiString( sInFolder );
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Hit


    public class FormControl_Layer : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Layer( )
            {}

        /// <summary>
        /// <para>エンティティツリー上のノード選択</para>
        /// </summary>
        /// <param name="nGrpEntyId">(i  ) グループエンティティID</param>
        public static void Form_SelectTreeItem( int nGrpEntyId )
            {
            return;
            }

        /// <summary>
        /// <para>ツリー画像の変更</para>
        /// </summary>
        /// <param name="nEntyId">(i  ) エンティティID</param>
        /// <param name="nShow">(i  ) 表示ON/OFF
        ///                         <br>0   : OFF</param>
        /// <param name="nClear">(i  ) クリア
        ///                        <br>0   : クリアしない</param>
        public static void Form_ModTreeImage( int nEntyId , int nShow , int nClear )
            {
            return;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Layer


    public class FormControl_Log : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Log( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Log


    public class FormControl_Main : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Main( )
            {}
        /// <summary>
        /// <para>メインフォームを閉じる</para>
        /// </summary>
        public static void Close( )
            {
            }

        /// <summary>
        /// <para>本体と連携するAPI</para>
        /// </summary>
        /// <param name="sVersion">(  o) バージョン情報</param>
        public static unsafe void ControlFunction( AnsiString* sVersion )
            {
            Module1.DestroyAnsiString( sVersion );
            return;
            }

        /// <summary>
        /// <para>ウインドウの現在モードをチェック</para>
        /// </summary>
        /// <param name="pDispMode">(  o) 現在の表示モード</param>
        public static unsafe void GetWindowMode( int* pDispMode )
            {
            return;
            }

        /// <summary>
        /// <para>ファイルをオープンする際の後始末</para>
        /// </summary>
        public static void FileOpen_PostProc( )
            {
            return;
            }

        /// <summary>
        /// <para>ポップアップメニューの有効無効制御を行う</para>
        /// </summary>
        public static void PopMenuShowControl( )
            {
            return;
            }

        /// <summary>
        /// <para>ステータスバーにテキスト表示する処理のコールバック用の関数</para>
        /// </summary>
        /// <param name="sText">(i  ) 表示テキスト</param>
        /// <returns>-1 : エラー終了(処理を継続しない)</returns>
        public static unsafe int SetStatusBarText( AnsiString* sText )
            {
            Module1.DestroyAnsiString( sText );
            // Always returns -1 after releasing the text, which by the documented contract tells
            // the caller not to continue processing.
            return -1;
            }

        /// <summary>
        /// <para>ウィンドウにフォーカスを当てる</para>
        /// </summary>
        public static void SetFocus( )
            {
            return;
            }

        /// <summary>
        /// <para>カーソルを元に戻す</para>
        /// </summary>
        public static void ResetCursor( )
            {
            return;
            }

        /// <summary>
        /// <para>カーソルをデフォルトにする</para>
        /// </summary>
        public static void SetCursor_Default( )
            {
            return;
            }

        /// <summary>
        /// <para>カーソルを待ちカーソルにする</para>
        /// </summary>
        public static void SetCursor_Wait( )
            {
            return;
            }

        /// <summary>
        /// <para>フォームの状態を Apli_Data から更新する</para>
        /// </summary>
        public static void SetCurState( )
            {
            // 現在状態を更新
            Apli_Data.UpdateData_Main( );

            // グリッドを更新
            Apli_Grid.Reset( );

            // 基準点を更新
            Apli_ViewPointMark.RefPoint_Create( );

            return;
            }

        /// <summary>
        /// <para>ファイル格納フォルダを伝える</para>
        /// </summary>
        /// <param name="sPath">(i  ) パス名</param>
        public static unsafe void SetFilePathName( AnsiString* sPath )
            {
            Module1.DestroyAnsiString( sPath );
            return;
            }

        /// <summary>
        /// <para>一括登録中は、操作を抑制する</para>
        /// </summary>
        /// <param name="bON">(i  ) 1 : 抑制</param>
        public static void ShowBatchHold( int bON )
            {
            return;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Main


    public class FormControl_Measure : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Measure( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Measure


    public class FormControl_Setting : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Setting( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Setting


    public class FormControl_PutModel : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_PutModel( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_PutModel


    public class FormControl_View : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_View( )
            {}


        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_View


    /// <summary>
    /// Show, Hide and Set_Progress are no-ops until the host has registered the matching callbacks
    /// through BL_CallBack.
    /// </summary>
    public class FormControl_Wait : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        FormControl_Wait( )
            {}
        /// <summary>
        /// <para>進捗状況画面を表示</para>
        /// </summary>
        public static void Show( )
            {
            // コールバック
            BL_CallBack_FormControl_Wait_Show.CallBack( );
            return;
            }

        /// <summary>
        /// <para>進捗状況画面を非表示</para>
        /// </summary>
        public static void Hide( )
            {
            // コールバック
            BL_CallBack_FormControl_Wait_Hide.CallBack( );
            return;
            }

        /// <summary>
        /// <para>進捗状況画面に進捗状況を表示</para>
        /// </summary>
        /// <param name="nPos">(i  ) 進捗状況[%]</param>
        public static void Set_Progress( int nPos )
            {
            // コールバック
            BL_CallBack_FormControl_Wait_Set_Progress.CallBack( nPos );
            return;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public class FormControl_Wait


    public partial class Apli_AreaZoom : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        Apli_AreaZoom( )
            {
            Init_a( );
            }
        #pragma warning disable 1591
        private void Destruct( )
            {
            }
        private void Init( )
            {
            Init_a( );
            return;
            }
        private void Term_a( )
            {
            return;
            }
        #pragma warning restore 1591
        /// <summary>
        /// <para>フラグを設定</para>
        /// </summary>
        /// <param name="nFlag">(i  ) フラグ
        ///                       <br>0 : OFF</param>
        /// <returns>0 固定</returns>
        public static int SetFlag( int nFlag )
            {
            // Only the low byte of nFlag is tested, so a value such as 0x100 still counts as OFF
            // here and resets avw to 0, even though g_nAreaZoomFlag keeps the full value including the high
            // bits.
            if( (nFlag & 0xFF) == 0x00 )
                Module1.avw = 0x00;
            // g_nAreaZoomFlag is stored unconditionally after the low-byte check, so GetFlag returns exactly
            // what was passed in, not a normalised 0/1.
            Module1.g_nAreaZoomFlag = nFlag;
            return 0;
            }

        /// <summary>
        /// <para>内部情報のフラグを返す</para>
        /// </summary>
        /// <param name="pFlag">(  o) フラグ
        ///                       <br>0 : OFF</param>
        /// <returns>0 固定</returns>
        public static unsafe int GetFlag( int* pFlag )
            {
            *pFlag = Module1.g_nAreaZoomFlag;
            // pFlag must not be null; it is written without a check.
            return 0;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // Destruct runs only on an explicit Dispose call, never from a finalizer path.
            if( disposing )
                {
                Destruct( );
                }
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public partial class Apli_AreaZoom


    public partial class BL_CallBack : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        BL_CallBack( )
            {
            Init_a( );
            }
        #pragma warning disable 1591
        private void Init( )
            {
            Init_a( );
            return;
            }
        private void Term_a( )
            {
            return;
            }
        #pragma warning restore 1591
        /// <summary>
        /// <para>BL_CallBack_FormControl_MainFrame_SetStatusText コールバック登録</para>
        /// </summary>
        /// <param name="vCallBack">(i  ) コールバック内容</param>
        /// <returns>戻り値</returns>
        public static int FormControl_MainFrame_SetStatusText_CallBack( BL_Delegate_CallBack_FormControl_MainFrame_SetStatusText vCallBack )
            {
            // コールバック
            if( vCallBack != null )
                BL_CallBack_FormControl_MainFrame_SetStatusText.SetCallBack( vCallBack );

            // Returns 0 even when vCallBack is null; a null argument leaves any earlier
            // registration in place rather than clearing it.
            return 0;
            }

        /// <summary>
        /// <para>BL_CallBack_FormControl_Wait_Hide コールバック登録</para>
        /// </summary>
        /// <param name="vCallBack">(i  ) コールバック内容</param>
        /// <returns>戻り値</returns>
        public static int FormControl_Wait_Hide( BL_Delegate_CallBack_FormControl_Wait_Hide vCallBack )
            {
            // コールバック
            if( vCallBack != null )
                BL_CallBack_FormControl_Wait_Hide.SetCallBack( vCallBack );

            // Returns 0 even when vCallBack is null; a null argument leaves any earlier
            // registration in place rather than clearing it.
            return 0;
            }

        /// <summary>
        /// <para>BL_CallBack_FormControl_Wait_Set_Message コールバック登録</para>
        /// </summary>
        /// <param name="vCallBack">(i  ) コールバック内容</param>
        /// <returns>戻り値</returns>
        public static int FormControl_Wait_Set_Message( BL_Delegate_CallBack_FormControl_Wait_Set_Message vCallBack )
            {
            // コールバック
            if( vCallBack != null )
                BL_CallBack_FormControl_Wait_Set_Message.SetCallBack( vCallBack );

            // Returns 0 even when vCallBack is null; a null argument leaves any earlier
            // registration in place rather than clearing it.
            return 0;
            }

        /// <summary>
        /// <para>BL_CallBack_FormControl_Wait_Set_SubMessage コールバック登録</para>
        /// </summary>
        /// <param name="vCallBack">(i  ) コールバック内容</param>
        /// <returns>戻り値</returns>
        public static int FormControl_Wait_Set_SubMessage( BL_Delegate_CallBack_FormControl_Wait_Set_SubMessage vCallBack )
            {
            // コールバック
            if( vCallBack != null )
                BL_CallBack_FormControl_Wait_Set_SubMessage.SetCallBack( vCallBack );

            // Returns 0 even when vCallBack is null; a null argument leaves any earlier
            // registration in place rather than clearing it.
            return 0;
            }

        /// <summary>
        /// <para>BL_CallBack_FormControl_Wait_Set_Progress コールバック登録</para>
        /// </summary>
        /// <param name="vCallBack">(i  ) コールバック内容</param>
        /// <returns>戻り値</returns>
        public static int FormControl_Wait_Set_Progress( BL_Delegate_CallBack_FormControl_Wait_Set_Progress vCallBack )
            {
            // コールバック
            if( vCallBack != null )
                BL_CallBack_FormControl_Wait_Set_Progress.SetCallBack( vCallBack );

            // Returns 0 even when vCallBack is null; a null argument leaves any earlier
            // registration in place rather than clearing it.
            return 0;
            }

        /// <summary>
        /// <para>BL_CallBack_FormControl_Wait_Show コールバック登録</para>
        /// </summary>
        /// <param name="vCallBack">(i  ) コールバック内容</param>
        /// <returns>戻り値</returns>
        public static int FormControl_Wait_Show( BL_Delegate_CallBack_FormControl_Wait_Show vCallBack )
            {
            // コールバック
            if( vCallBack != null )
                BL_CallBack_FormControl_Wait_Show.SetCallBack( vCallBack );

            // Returns 0 even when vCallBack is null; a null argument leaves any earlier
            // registration in place rather than clearing it.
            return 0;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            // 解放するリソースはありません
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public partial class BL_CallBack


    public partial class Apli_CopyModel : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        Apli_CopyModel( )
            {
            Init_a( );
            }
        #pragma warning disable 1591
        private void Destruct( )
            {
            }
        private void Init( )
            {
            Init_a( );
            return;
            }
        private void Term_a( )
            {
            return;
            }
        #pragma warning restore 1591
        /// <summary>
        /// <para>モデルコピーの対象形状の親エンティティIDを返す</para>
        /// </summary>
        /// <param name="pParentSpaceId">(  o) 親エンティティID
        /// <br> -1: 取得失敗(選択無し)</param>
        /// <returns>
        /// <br> 0 : 正常終了
        /// <br>-1 : 取得失敗</returns>
        public static unsafe int GetParentSpaceId( int* pParentSpaceId )
            {
            // g_nCopyModelParentSpaceId equal to -1 means nothing is selected; the out value is set to -1 as well so
            // callers that ignore the return code still see the failure.
            if( Module1.g_nCopyModelParentSpaceId == -1 )
                {
                *pParentSpaceId = -1;
                return -1;
                }

            *pParentSpaceId = Module1.g_nCopyModelParentSpaceId;
            return 0;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            if( disposing )
                {
                Destruct( );
                }
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public partial class Apli_CopyModel


    public partial class Apli_Data : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        Apli_Data( )
            {
            Init_a( );
            }
        #pragma warning disable 1591
        private void Destruct( )
            {
            }
        private void Init( )
            {
            Init_a( );
            return;
            }
        private void Term_a( )
            {
            return;
            }
        #pragma warning restore 1591
        /// <summary>
        /// <para>終了処理</para>
        /// </summary>
        /// <returns>正常終了</returns>
        public static int Term( )
            {
            return 0;
            }

        /// <summary>
        /// <para>親スペースIDを返す</para>
        /// </summary>
        /// <param name="pSpaceId">(  o) 親スペースID</param>
        /// <returns>戻り値</returns>
        public static unsafe int GetParentSpaceId( int* pSpaceId )
            {
            *pSpaceId = Module1.g_nDataParentSpaceId;
            // pSpaceId must not be null; it is written without a check.
            return 0;
            }

        /// <summary>
        /// <para>入力データ取得(ファイル形式：旧型xml)</para>
        /// </summary>
        /// <param name="pJobName">(I   ) 工事名称</param>
        /// <param name="pFabName">(I   ) 工場名称</param>
        /// <param name="pJobMark">(I   ) 工事記号</param>
        /// <param name="pBox">(  O) データボックス</param>
        /// <remarks>
        /// <para>pJobName, pFabName, pJobMark, pBox のいずれかが NULL の場合、データを取得しません。</para>
        /// </remarks>
        /// <returns>処理結果</returns>
        public static unsafe int GetData( AnsiString* pJobName , AnsiString* pFabName , AnsiString* pJobMark , DBOX3* pBox )
            {
            // VenusViewerに依頼する
            return VenusViewer.VVL_ReadData_XML_Bridge.GetData( Module1.g_nDataParentSpaceId, pJobName , pFabName , pJobMark , pBox );
            }

        /// <summary>
        /// <para>入力データ取得(ファイル形式：旧型xml)</para>
        /// </summary>
        /// <param name="vJobName">(  O) 工事名称</param>
        /// <param name="vFabName">(  O) 工場名称</param>
        /// <param name="vJobMark">(  O) 工事記号</param>
        /// <param name="vBox">(  O) データボックス</param>
        /// <remarks>
        /// <para>vJobName, vFabName, vJobMark, vBox のいずれかが null の場合、データを取得しません。</para>
        /// </remarks>
        /// <returns>処理結果</returns>
        public static unsafe int GetData( VenusViewer.VVL_AnsiString vJobName , VenusViewer.VVL_AnsiString vFabName , VenusViewer.VVL_AnsiString vJobMark , VenusViewer.VVL_DBOX3 vBox )
            {
            // Each wrapper that is null becomes a null pointer, which the engine treats as "do not
            // fetch this item" according to the remarks above.
            AnsiString* pJobName = null;
            if( vJobName != null ) pJobName = vJobName.pString;
            AnsiString* pFabName = null;
            if( vFabName != null ) pFabName = vFabName.pString;
            AnsiString* pJobMark = null;
            if( vJobMark != null ) pJobMark = vJobMark.pString;
            DBOX3* pBox = null;
            if( vBox != null ) pBox = vBox.pBox;

            // VenusViewerに依頼する
            return VenusViewer.VVL_ReadData_XML_Bridge.GetData( Module1.g_nDataParentSpaceId, pJobName , pFabName , pJobMark , pBox );
            }

        /// <summary>
        /// <para>データ更新</para>
        /// </summary>
        /// <param name="pBox">(i  ) データボックス</param>
        /// <remarks>
        /// <para>引数にNULLは設定不可</para>
        /// </remarks>
        /// <returns>処理結果</returns>
        public static unsafe int ModData( DBOX3* pBox )
            {
            // VenusViewerに依頼する(Jobname,Fabname,Jobmark有無不明だからNULLで渡す)
            return VenusViewer.VVL_ReadData_XML_Bridge.ModData( Module1.g_nDataParentSpaceId, (AnsiString*)0 , (AnsiString*)0 , (AnsiString*)0 , pBox );
            }

        /// <summary>
        /// <para>データ更新</para>
        /// </summary>
        /// <param name="pJobName">(i  ) 工事名称
        ///                          <br> NULL: 工事名称を更新しない</param>
        /// <param name="pFabName">(i  ) 工場名称
        ///                          <br> NULL: 工場名称を更新しない</param>
        /// <param name="pJobMark">(i  ) 工事記号
        ///                          <br> NULL: 工事記号を更新しない</param>
        /// <param name="pBox">(i  ) データボックス</param>
        /// <remarks>
        /// <para>引数pJobName、pFabName、pJobMarkは、NULL指定時更新しない</para>
        /// <para>引数pBoxにNULLは設定不可</para>
        /// </remarks>
        /// <returns>処理結果</returns>
        public static unsafe int ModData( AnsiString* pJobName , AnsiString* pFabName , AnsiString* pJobMark , DBOX3* pBox )
            {
            // VenusViewerに依頼する(Jobname,Fabname,Jobmark有無不明)
            return VenusViewer.VVL_ReadData_XML_Bridge.ModData( Module1.g_nDataParentSpaceId, pJobName , pFabName , pJobMark , pBox );
            }

        /// <summary>
        /// <para>データ更新</para>
        /// </summary>
        /// <param name="vJobName">(i  ) 工事名称
        ///                          <br> null: 工事名称を更新しない</param>
        /// <param name="vFabName">(i  ) 工場名称
        ///                          <br> null: 工場名称を更新しない</param>
        /// <param name="vJobMark">(i  ) 工事記号
        ///                          <br> null: 工事記号を更新しない</param>
        /// <param name="vBox">(i  ) データボックス</param>
        /// <remarks>
        /// <para>引数vJobName、vFabName、vJobMarkは、null指定時更新しない</para>
        /// <para>引数vBoxにnullは設定不可</para>
        /// </remarks>
        /// <returns>処理結果</returns>
        public static unsafe int ModData( VenusViewer.VVL_AnsiString vJobName , VenusViewer.VVL_AnsiString vFabName , VenusViewer.VVL_AnsiString vJobMark , VenusViewer.VVL_DBOX3 vBox )
            {
            // A null name wrapper becomes a null pointer so that the field is left unchanged; vBox
            // must not be null even though a null one is passed through without a check here.
            AnsiString* pJobName = null;
            if( vJobName != null ) pJobName = vJobName.pString;
            AnsiString* pFabName = null;
            if( vFabName != null ) pFabName = vFabName.pString;
            AnsiString* pJobMark = null;
            if( vJobMark != null ) pJobMark = vJobMark.pString;
            DBOX3* pBox = null;
            if( vBox != null ) pBox = vBox.pBox;

            // VenusViewerに依頼する(Jobname,Fabname,Jobmark有無不明)
            return VenusViewer.VVL_ReadData_XML_Bridge.ModData( Module1.g_nDataParentSpaceId, pJobName , pFabName , pJobMark , pBox );
            }

        /// <summary>
        /// <para>ボルト長さ情報集計リスト取得</para>
        /// </summary>
        /// <param name="pBoltList">(  o) TStringListオブジェクト</param>
        /// <returns>0 : 正常終了</returns>
        /// <returns>-999 : StringListオブジェクトがない</returns>
        public static unsafe int GetBoltLens( TStringList* pBoltList )
            {
            // VenusViewerに依頼する
            return VenusViewer.VVL_ReadData_XML_Bridge.GetBoltLens( Module1.g_nDataParentSpaceId, pBoltList );
            }

        /// <summary>
        /// <para>ボルト長さ情報集計リスト取得</para>
        /// </summary>
        /// <param name="vBoltList">(  o) TStringListブリッジオブジェクト</param>
        /// <returns>0 : 正常終了</returns>
        /// <returns>-1 : StringListブリッジオブジェクトがない</returns>
        public static unsafe int GetBoltLens( VenusViewer.VVL_TStringList vBoltList )
            {
            // Unlike the pointer overload, whose documented code for a missing list is -999, this
            // wrapper returns -1 itself when the list object is null.
            if( vBoltList == null ) return -1;
            TStringList* pBoltList = vBoltList.pStringList;

            // VenusViewerに依頼する
            return VenusViewer.VVL_ReadData_XML_Bridge.GetBoltLens( Module1.g_nDataParentSpaceId, pBoltList );
            }

        /// <summary>
        /// <para>ツリーツールからのロケータID取得</para>
        /// </summary>
        /// <param name="nEntyId">(i  ) エンティティID</param>
        /// <param name="vName">(i  ) ロケータ名</param>
        /// <param name="pLocateId">(  o) ロケータID</param>
        /// <returns>0 : 正常終了
        /// <br>-1 : エンティティがない
        /// <br>-2 : ロケータIDが取得できなかった
        /// <br>-3 : 指定エンティティとロケータIDの親が一致しない</returns>
        public static unsafe int GetLocateData( int nEntyId , VenusViewer.VVL_AnsiString vName , int* pLocateId )
            {
            // A null name is passed on as a null pointer; how the pointer overload treats that is
            // decided there.
            AnsiString* pName = null;
            if( vName != null ) pName = vName.pString;

            // 共通のロケータID取得関数に委譲します
            return GetLocateData( nEntyId, pName , pLocateId );
            }

        /// <summary>
        /// <para>コピーツールから利用される点データを取得</para>
        /// </summary>
        /// <param name="nEntyId">(i  ) エンティティID</param>
        /// <param name="vFormerKey">(  o) コピー元のロケータキー</param>
        /// <param name="vFormerName">(  o) コピー元のロケータ名</param>
        /// <param name="vName">(  o) ロケータ名</param>
        /// <param name="vPoint">(  o) コピーツールで使用するコントロールポイント座標</param>
        /// <remarks>
        /// <para>パラメータがnullの場合、値取得しない。</para>
        /// <para>自形状/デフォルト子形状でコピー元がない場合、コピー元情報の戻りの文字列はすべて半角スペースとする。</para>
        /// </remarks>
        /// <returns>0 : 正常終了</returns>
        /// <returns>-1 : GetCopyData()で使うデータリーダーが開いてない。</returns>
        /// <returns>-2 : xmlドキュメントのルート要素の取得失敗。</returns>
        /// <returns>-3 : nEntyIdが0以下。</returns>
        /// <returns>-4 : nEntyIdのxmlデータなし。</returns>
        /// <returns>-5 : nEntyIdのxmlデータが「子形状／デフォルト形状」。</returns>
        public static unsafe int GetCopyData( int nEntyId , VenusViewer.VVL_AnsiString vFormerKey , VenusViewer.VVL_AnsiString vFormerName , VenusViewer.VVL_AnsiString vName , VenusViewer.VVL_DPOINT3 vPoint )
            {
            // Null output wrappers become null pointers, so the corresponding value is not
            // fetched.
            AnsiString* pFormerKey = null;
            if( vFormerKey != null ) pFormerKey = vFormerKey.pString;
            AnsiString* pFormerName = null;
            if( vFormerName != null ) pFormerName = vFormerName.pString;
            AnsiString* pName = null;
            if( vName != null ) pName = vName.pString;
            DPOINT3* pPnt = null;
            if( vPoint != null ) pPnt = vPoint.pPnt;

            // VenusViewerに依頼します
            return GetCopyData( nEntyId , pFormerKey , pFormerName , pName , pPnt );
            }

        /// <summary>
        /// <para>カメラモードの強制変更</para>
        /// </summary>
        /// <param name="vSerch">(i  ) 3Dビュー回転方向</param>
        /// <param name="vFilter">(i  ) 表示, 非表示</param>
        /// <param name="nGrpId">(i  ) グループ番号
        ///                        <br>-1 : 全て表示</param>
        /// <param name="vEntyIds">VenusViewerで使うエンティティIDリスト
        ///                         <br> -1: 条件に一致するIDはなし</param>
        /// <param name="vSetBox">(i  ) 表示範囲(3D視線方向)</param>
        /// <param name="bViewBox">(i  ) 形状判定用
        ///                          <br>1:表示範囲</param>
        /// <param name="vOutBox">(  o) 表示範囲</param>
        /// <remarks>
        /// <para>パラメータがnullの場合、値取得しない。</para>
        /// </remarks>
        /// <returns>0 : 正常終了　</returns>
        /// <returns>-1 : 引数エラー　</returns>
        /// <returns>-2 : ビュー作成失敗　</returns>
        /// <returns>-3 : 一覧リストなし(形状総数 0)</returns>
        public static unsafe int ViewFitControl_Ex( VenusViewer.VVL_TStringList vSerch , VenusViewer.VVL_TStringList vFilter , int nGrpId , VenusViewer.VVL_LONGs vEntyIds , VenusViewer.VVL_DBOX3 vSetBox , int bViewBox , VenusViewer.VVL_DBOX3 vOutBox )
            {
            // Both string lists are required and their absence returns -1, while the ID list and
            // both boxes may be null and are passed on as null pointers.
            if( vSerch == null ) return -1;
            TStringList* pSerch = vSerch.pStringList;
            if( vFilter == null ) return -1;
            TStringList* pFilter = vFilter.pStringList;
            // A null vEntyIds reaches the pointer overload as a null list handle.
            IntArray* hMem = null;
            if( vEntyIds != null ) hMem = vEntyIds.pList;
            DBOX3* pSetBox = null;
            if( vSetBox != null ) pSetBox = vSetBox.pBox;
            DBOX3* pOutBox = null;
            if( vOutBox != null ) pOutBox = vOutBox.pBox;

            // VenusViewerに依頼する
            return ViewFitControl_Ex( pSerch , pFilter , nGrpId , hMem , pSetBox , bViewBox , pOutBox );
            }

        /// <summary>
        /// <para>材質モデル表示状態を復元する。</para>
        /// </summary>
        /// <returns>0 : 正常終了</returns>
        public static unsafe int ResetClearMaterial( )
            {
            // 保存した情報を開放する。
            Module1.EntityParamControl( -1, (int)BL_PARAMCONTROL.RESET_CLEARMAT, -1, 0, 0, null , null , null );

            // 対象をハイライト表示する。
            if( Module1.g_nHighlightEntyId != -1 )
                Apli_Highlight.Set( Module1.g_nHighlightEntyId );

            return 0;
            }

        /// <summary>
        /// <para>ハイライト表示する形状のエンティティIDを取得</para>
        /// </summary>
        /// <param name="pPickId">(  o) ハイライト表示する形状のエンティティID</param>
        /// <returns>正常終了</returns>
        public static unsafe int GetPickInfo( int* pPickId )
            {
            // ハイライト形状 取得
            if( pPickId != null )
                *pPickId = Module1.g_nHighlightEntyId;
            return 0;
            }

        /// <summary>
        /// <para>エンティティ情報の取得・設定</para>
        /// </summary>
        /// <param name="nTopEntyId">(i  ) エンティティID</param>
        /// <param name="nModType">(i  ) 操作コード
        ///                          <br> -1: 何もしない</param>
        /// <param name="nSet">(i  ) 設定値
        ///                      <br> -1   : 初期値</param>
        /// <param name="pGet">(  o) 取得値</param>
        /// <param name="vGets">(  o) グループエンティティIDリスト</param>
        /// <param name="vBox">(  o) 表示領域</param>
        /// <param name="vList">(  o) データリスト</param>
        /// <param name="pData">(  o) 構造体へのポインタ</param>
        /// <remarks>
        /// <para>パラメータがnullの場合、値取得しない。</para>
        /// </remarks>
        /// <returns>処理結果</returns>
        public static unsafe int ParamControl( int nTopEntyId , int nModType , int nSet , int* pGet , VenusViewer.VVL_LONGs vGets , VenusViewer.VVL_DBOX3 vBox , VenusViewer.VVL_TStringList vList , void* pData )
            {
            // Null output wrappers become null pointers, so the corresponding value is not
            // fetched, as the remarks state.
            IntArray* hMem = null;
            if( vGets != null ) hMem = vGets.pList;
            DBOX3* pBox = null;
            if( vBox != null ) pBox = vBox.pBox;
            TStringList* pList = null;
            if( vList != null ) pList = vList.pStringList;

            // VenusViewerに依頼する
            return ParamControl( nTopEntyId , nModType , nSet , pGet , hMem , pBox , pList , pData );
            }

        /// <summary>
        /// <para>3D形状表示エンティティIDリストの取得１(概要モデル含む)</para>
        /// </summary>
        /// <param name="pList">(  o) 描画状態エンティティIDリスト</param>
        /// <returns>戻り値</returns>
        public static unsafe int GetPropertyList( TStringList* pList )
            {
            // This is the same engine call with the same arguments as the wrapper overload below,
            // so both overloads must stay in step.
            return Module1.EntityParamControl( -1, (int)BL_PARAMCONTROL.PROPERTY, -1, 0, 0, null , pList , null );
            }

        /// <summary>
        /// <para>3D形状表示エンティティIDリストの取得１(概要モデル含む)</para>
        /// </summary>
        /// <param name="vList">(  o) 描画状態エンティティIDリスト</param>
        /// <returns>戻り値</returns>
        public static unsafe int GetPropertyList( VenusViewer.VVL_TStringList vList )
            {
            // A null wrapper returns -1 before the engine is called.
            if( vList == null ) return -1;
            TStringList* pList = vList.pStringList;

            return Module1.EntityParamControl( -1, (int)BL_PARAMCONTROL.PROPERTY, -1, 0, 0, null , pList , null );
            }

        /// <summary>
        /// <para>計測モード切り替え</para>
        /// </summary>
        /// <param name="nFlag">(i  ) 計測モードフラグ</param>
        /// <returns>戻り値</returns>
        public static int SetInspectMode( int nFlag )
            {
            Module1.g_nInspectMode = nFlag;
            return 0;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            if( disposing )
                {
                Destruct( );
                }
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public partial class Apli_Data


    public partial class Apli_Debug : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        Apli_Debug( )
            {
            Init_a( );
            }
        #pragma warning disable 1591
        private void Destruct( )
            {
            }
        private void Init( )
            {
            Init_a( );
            return;
            }
        private void Term_a( )
            {
            return;
            }
        #pragma warning restore 1591
        /// <summary>
        /// <para>ダミー</para>
        /// </summary>
        /// <param name="nSpaceId">(i/o) スペースID</param>
        /// <returns>0</returns>
        public static int Initialize( int nSpaceId )
            {
            return 0;
            }

        /// <summary>
        /// <para>ダミー</para>
        /// </summary>
        /// <param name="tPos1">(i  ) 始点</param>
        /// <param name="tPos2">(i  ) 終点</param>
        /// <param name="nR">(i  ) R</param>
        /// <param name="nG">(i  ) G</param>
        /// <param name="nB">(i  ) B</param>
        /// <returns>0</returns>
        public static int CreateLine( DPOINT3 tPos1 , DPOINT3 tPos2 , int nR , int nG , int nB )
            {
            return 0;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            if( disposing )
                {
                Destruct( );
                }
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public partial class Apli_Debug


    public partial class Apli_Grid : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        Apli_Grid( )
            {
            Init_a( );
            }
        #pragma warning disable 1591
        private void Destruct( )
            {
            }
        private void Init( )
            {
            Init_a( );
            return;
            }
        private void Term_a( )
            {
            return;
            }
        #pragma warning restore 1591
        /// <summary>
        /// <para>初期化</para>
        /// </summary>
        /// <param name="nSpaceId">(i  ) スペースのエンティティID</param>
        /// <returns>0 : 受付状態</returns>
        public static int Initialize( int nSpaceId )
            {
            // All four grid line IDs are marked as not created, so SetShow and Mod_YPos skip them
            // until they are assigned; the show flag g_nGridShow is left as it was.
            Module1.g_nGridLineId1 = -1;
            Module1.g_nGridLineId2 = -1;
            Module1.g_nGridLineId3 = -1;
            Module1.g_nGridLineId4 = -1;
            // The space ID is recorded last; the line IDs must already be cleared so stale IDs
            // from an earlier space are never touched.
            Module1.g_nGridSpaceId = nSpaceId;
            return 0; 
            }

        /// <summary>
        /// <para>グリッドの表示状態を返す</para>
        /// </summary>
        /// <param name="pShow">(  o) グリッドの表示状態</param>
        /// <returns>0 固定</returns>
        public static unsafe int GetShow( int* pShow )
            {
            *pShow = Module1.g_nGridShow;
            // pShow must not be null; it is written without a check.
            return 0; 
            }

        /// <summary>
        /// <para>グリッド表示状態を設定。</para>
        /// </summary>
        /// <param name="nShow">(i  ) グリッドの表示状態</param>
        /// <returns>0 固定</returns>
        public static int SetShow( int nShow )
            {
            // -1 leaves the stored state untouched and only re-applies it to the grid lines; any
            // other value is normalised so that only 1 means shown and everything else becomes 0.
            if( nShow != -1 )
                {
                Module1.g_nGridShow = ( nShow == 1 ? ( 1 ) : ( 0 ) );
                }

            // Each of the four line IDs is reset to -1 by Initialize, so only lines that have
            // actually been created (ID above 0) are updated; an ID of 0 is skipped too.
            if( Module1.g_nGridLineId1 > 0 )
                VVL_GeometryData.SetLineShowFlg( Module1.g_nGridLineId1, Module1.g_nGridShow );
            if( Module1.g_nGridLineId2 > 0 )
                VVL_GeometryData.SetLineShowFlg( Module1.g_nGridLineId2, Module1.g_nGridShow );
            if( Module1.g_nGridLineId3 > 0 )
                VVL_GeometryData.SetLineShowFlg( Module1.g_nGridLineId3, Module1.g_nGridShow );
            if( Module1.g_nGridLineId4 > 0 )
                VVL_GeometryData.SetLineShowFlg( Module1.g_nGridLineId4, Module1.g_nGridShow );
            return 0; 
            }

        /// <summary>
        /// <para>Ｙ座標を変更（4通りあり）</para>
        /// </summary>
        /// <param name="fHeight">(i  ) 変更後Ｙ座標</param>
        /// <returns>0 固定</returns>
        public static int Mod_YPos( float fHeight )
            {
            // The same new height is applied to all four grid lines; lines whose ID is still -1 or
            // 0 are skipped, so calling this before the lines exist does nothing.
            if( Module1.g_nGridLineId1 > 0 )
                VVL_GeometryData.ModLinePos_AbsY( Module1.g_nGridLineId1, fHeight );

            if( Module1.g_nGridLineId2 > 0 )
                VVL_GeometryData.ModLinePos_AbsY( Module1.g_nGridLineId2, fHeight );

            if( Module1.g_nGridLineId3 > 0 )
                VVL_GeometryData.ModLinePos_AbsY( Module1.g_nGridLineId3, fHeight );

            if( Module1.g_nGridLineId4 > 0 )
                VVL_GeometryData.ModLinePos_AbsY( Module1.g_nGridLineId4, fHeight );
            return 0; 
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            if( disposing )
                {
                Destruct( );
                }
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public partial class Apli_Grid


    public partial class Apli_Highlight : IDisposable
        {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// <para>このクラスのすべてのstaticメソッドはメモリに配置! </para>
        /// </remarks>
        [System . Diagnostics . CodeAnalysis.SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic" )]
        Apli_Highlight( )
            {
            Init_a( );
            }
        #pragma warning disable 1591
        private void Destruct( )
            {
            }
        private void Init( )
            {
            Init_a( );
            return;
            }
        private void Term_a( )
            {
            return;
            }
        #pragma warning restore 1591
        /// <summary>
        /// <para>ハイライト解除</para>
        /// </summary>
        /// <param name="nEntyId">(i  ) エンティティID
        ///                         <br> -1: ハイライト表示を解除するのみ</param>
        /// <returns>処理結果</returns>
        public static unsafe int Clear( int nEntyId )
            {
            // flag becomes the stored highlight colour only when the colour-change flag g_nHighlightColorFlag is
            // exactly 1; otherwise -1 is passed as the setting value.
            int flag;					// フラグ

            // 強調表示フラグがONの場合は、元の状態にもどす
            if( Module1.g_nHighlightColorFlag == 1 )
                flag = Module1.g_nHighlightColor;
            else
                flag = -1;

            // ハイライト処理
            Apli_Data.ParamControl( nEntyId , (int)BL_PARAMCONTROL.RESET_COL_H , flag , null , (IntArray*)null , null , null , null );	// 色状態設定

            // 強調表示アニメーションのON/OFF状態を設定
            Apli_Data.ParamControl( nEntyId , 14 , -1 , null , (IntArray*)null , null , null , null );

            // ポップメニューの制御
            FormControl_Main.PopMenuShowControl( );

            // Always returns 0; the results of both ParamControl calls are not checked.
            return  0;
            }

        /// <summary>
        /// <para>ハイライト解除</para>
        /// </summary>
        /// <remarks>
        /// <para>処理：Apli_Highlight.Clear( -1 ); と同じ</para>
        /// </remarks>
        /// <returns>戻り値</returns>
        public static int Clear( )
            {
            // ハイライト解除
            return Clear( -1 );
            }

        /// <summary>
        /// <para>ハイライト表示に関する情報を返す
        /// </para>
        /// </summary>
        /// <param name="pTextureFlg">(  o) 強調表示アニメーションの ON/OFF 状態
        ///                             <br>0 : OFF</param>
        /// <param name="pColorFlg">(  o) 強調表示色変更フラグの ON/OFF 状態
        ///                           <br>0 : OFF</param>
        /// <param name="pColor">(  o) 強調表示色データ</param>
        /// <returns>0 : 正常終了</returns>
        public static unsafe int GetInfo( int* pTextureFlg , int* pColorFlg , int* pColor )
            {
            // パラメータが指定された場合は値を設定
            // 強調表示アニメーションの ON/OFF 状態取得
            if( pTextureFlg != null )
                *pTextureFlg = Module1.g_nHighlightTextureFlag;

            // 強調表示色変更フラグの ON/OFF 状態取得
            if( pColorFlg != null )
                *pColorFlg = Module1.g_nHighlightColorFlag;

            // 強調表示色データ取得
            if( pColor != null )
                *pColor = Module1.g_nHighlightColor;
            return 0;
            }

        /// <summary>
        /// <para>Dispose メソッドの実装 (解放部分)</para>
        /// </summary>
        /// <param name="disposing">(i  ) 解放指示</param>
        protected virtual void Dispose( [ MarshalAs( UnmanagedType . U1 ) ] bool disposing )
            {
            if( disposing )
                {
                Destruct( );
                }
            }
        /// <summary>
        /// <para>Dispose - IDisposable インターフェイスの実装. 継承不可.</para>
        /// </summary>
        public void Dispose( )
            {
            Dispose( true );
            // ファイナライザの呼び出しを抑制
            GC.SuppressFinalize( this );
            }
        }//public partial class Apli_Highlight
    }

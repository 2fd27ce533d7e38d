using System;

namespace VenusViewer
{
    /// <summary>   VVL関数：正常/異常    </summary>
    public enum VVL_RC : int
    {
        /// <summary>
        /// WARN is positive, so a check for success must compare with 0 rather than test for a
        /// non-negative value.
        /// </summary>
        NORMAL = 0,
        ERR    = -1,
        WARN   = 1,
        CANCEL = 2,         // 取り消し

        // 呼び出し側（ビューワ）の別名：正常
        OK            = NORMAL,
        SUCCESS       = NORMAL,
        NOERROR       = NORMAL,
        VVL_OK        = NORMAL,
        VV_SUCCESS    = NORMAL,
        VVD_RC_NORMAL = NORMAL,
        // 呼び出し側（ビューワ）の別名：異常
        ERROR              = ERR,
        NG                 = ERR,
        VVL_NG             = ERR,
        VVL_ERR            = ERR,
        RC_ERROR           = ERR,
        VVD_RC_ERR_KERNERL = ERR,
    }

    /// <summary>   属性    </summary>
    public enum VVL_ATTR : int
    {
        UNUSED      = -1,
        /// <summary>
        /// These attribute values are negative so they cannot clash with ordinary non-negative
        /// attribute numbers.
        /// </summary>
        NO_SHOW    = -999,     // 属性なし、表示しない
        DIRECT_ATTR = -500,      // 属性の有無あり (int)VVL_ATTR_Parameterを使用する

    }

    /// <summary>   VVLエラーコード    </summary>
    public enum VVL_CC : int 
    {
        _VD_E_LIMIT_ENTY_MAX       = 261,
        _VG_E_DRIVER_INTERNAL_ERR  = 421,
    }



    /// <summary>   視点操作ボタン    </summary>
    /// VirtualKey
    public enum VVL_BUTTON : int
    {
        LEFT   = 0,      // 左ボタン
        RIGHT  = 1,      // 右ボタン
        CENTER = 2,      // 中ボタン
        WHEEL  = 3,      // ホイール
    }

    /// <summary>     視点操作カーソルキー  </summary>
    /// KeyMove
    public enum VVL_KEY : int
    {
        UP     = 0,      // 上キー
        DOWN   = 1,      // 下キー
        LEFT   = 2,      // 左キー
        RIGHT  = 3,      // 右キー
    }

    /// <summary>   マウス操作状態    </summary>
    /// MouseOn
    public enum VVL_MOUSE : int
    {
        UP          = 0,  // マウスボタン離れた
        DOWN        = 1,  // マウスボタン押下中
        LEFT        = 2,  // 左ドラッグで視点操作
        RIGHT       = 3,  // 右ドラッグで視点操作
        CENTER_UP   = 4,  // センタードラッグで視点操作
        CENTER_DOWN = 5,  // センタードラッグで視点操作
        WHEEL_F     = CENTER_UP,    // ホイール前（拡大）
        WHEEL_B     = CENTER_DOWN,  // ホイール後（縮小）
    }

    /// <summary>    視点モード   </summary>
    /// OneViewPoint
    public enum VVL_VIEWMODE : int
    {
        /// <summary>
        /// Each mode is a distinct integer; the plane names in the comments differ from
        /// VVL_SWITCHCOORD_STATE, so the two enums must not be mapped by name.
        /// </summary>
        SIDE    =  0,       // XZ平面側面図モード         
        FRONT   =  1,       // XY平面正面図モード    
        TOP     =  2,       // YZ平面平面図モード            
        VIEW    =  3,       // 視点変更モード            
        SIDER   =  4,       // 側面正面移動移動
        BACK    =  5,       // 正面裏返し
        DIAGONAL=  6,       // 斜め視点移動移動
        BOTTOM  =  7,       // 下から見上げ移動移動

        // 呼び出し側（ビューワ）の別名
        VVL_VIEWMODE_SIDE      = SIDE,
        VVL_VIEWMODE_FRONT     = FRONT,
        VVL_VIEWMODE_TOP       = TOP,
        VVD_VIEWMODE_TOP       = TOP,
        VVD_VIEWMODE_BOTTOM    = BOTTOM,
        VVL_VIEWMODE_ISOMETRIC = DIAGONAL,
    }

    /// <summary>    座標切替状態   </summary>
    public enum VVL_SWITCHCOORD_STATE : int
    {
        NONE       = 0,     // なし 
        XY         = 1,     // XY平面正面図モード    
        XZ         = 2,     // XZ平面平面図モード            
        YZ         = 3,     // YZ平面側面図モード            
    }

    /// <summary>   再生機能　　　 </summary>
    public enum VVL_FILEOPEN : int
    {
        NEWDATA           = 1,      // データ新規に読込み
        ADDDATA           = 2,      // データを追加読込み
        NEWPLAN           = 3,      // 指定計画の新規作成
        NONDATA           = 4,      // データに読込み
        NEWDATA_NOSHOW    = 5,      // 非表示で新規読込み
        NEWPLAN_NOSHOW    = 6,      // 非表示で指定計画の新規作成
        NEWDATA_SPECIFIC  = 7,      // オブジェクト指定で新規読込み
        ADDDATA_SPECIFIC  = 8,      // オブジェクト指定で追加読込み
    }

    public enum VVL_FLAG : int
    {
        NONE = -1,          // 指定なし（変更しない）
        _OFF = 0,           // 偽
        _ON  = 1,           // 真

        // 呼び出し側（ビューワ）の別名
        OFF            = _OFF,
        VVC_OFF        = _OFF,
        VVL_FLAG_FALSE = _OFF,
        ON             = _ON,
        VVC_ON         = _ON,
        VVL_ON         = _ON,
        VVL_FLAG_TRUE  = _ON,
    }

    public enum VVL_IS : int
    {
        _FALSE = 0,         // 偽 
        _TRUE  = 1,         // 真     

        // 呼び出し側（ビューワ）の別名
        FALSE        = _FALSE,
        OFF          = _FALSE,
        IS_OFF       = _FALSE,
        T_FALSE      = _FALSE,
        VVL_IS_FALSE = _FALSE,
        TRUE         = _TRUE,
        ON           = _TRUE,
        IS_ON        = _TRUE,
        YES          = _TRUE,
        T_TRUE       = _TRUE,
        VVL_TRUE     = _TRUE,
        VVL_IS_TRUE  = _TRUE,
        enumTRUE     = _TRUE,
    }

    /// <summary>   ビューポート（ビューワのメイン画面は 4）    </summary>
    public enum VVL_LISTDATA : int
    {
        VVC_VIEWLIST_7VIEW = 4,     // メインビュー
    }

    /// <summary>   透視投影のビューポート    </summary>
    public enum VVL_PERSPECTIVE : int
    {
        PERSPECTIVE_ON = 4,         // メインビュー
    }

    /// <summary>   描画モード（VVL_DRAWMODE_SURF の面/網目）    </summary>
    public enum VVL_MODE : int
    {
        SOLID     = VVL_DRAWMODE_SURF.FILLAREA,
        WIREFRAME = VVL_DRAWMODE_SURF.WIRE,
    }

    /// <summary>   視体積の頂点（8点）の最小点・最大点    </summary>
    public enum VVL_V3BOX_INDEX : int
    {
        BOX3_MIN = 0,
        BOX3_MAX = 7,
    }

    /// <summary>    ポイント拡張/通常   </summary>
    public enum VVL_POINTSIZE : int
    {
        SMALL   = 1,      // 小
        BASIC   = 2,      // 通常
        MEDIUM  = 3,      // 中
        LARGE   = 4       // 大
    }

    /// <summary> <pre>
    /// 線幅拡張/通常
    /// 単位：ドット
    /// </pre> </summary>
    public enum VVL_LINEWIDTH : int
    {
        THIN = 1,           // 細         
        MID1 = 2,           // 中1        
        MID2 = 3,           // 中2        
        THICK= 4            // 太         
    }

    /// <summary>    文字拡張/通常   </summary>
    public enum VVL_TEXTSIZE : int
    {
        SMALL   = 1,       // 小
        BASIC   = 2,       // 通常
        MEDIUM  = 3,       // 中
        LARGE   = 4        // 大
    }

    /// <summary>  メッセージボックス　タイプ  </summary>
    public enum VVL_MESSAGE : int
    {
        STOP        = 0,    // ×
        QUESTION    = 1,    // ？
        EXCLAMATION = 2,    // ！
        INFORMATION = 3     // ｉ
    }

    /// <summary>     メッセージボックス　戻り値  </summary>
    public enum VVL_MESSAGE_RETURN : int
    {
        OK      = 1,
        CANCEL  = 2,
        /// <summary>
        /// These numbers are 1, 2, 6 and 7, the standard Windows message box result codes, so
        /// results can be compared directly.
        /// </summary>
        YES     = 6,
        NO      = 7
    }

    /// <summary>   エンティティタイプ  </summary>
    public enum VVL_ENTYTYPE : int
    {
        MODEL = 1,      // モデル
        GEOM  = 2,      // ジオメトリ
        GROUP = 3,      // グループ
        REFER = 4,      // 参照系図形 
        EXTREF = 5,     // 文字等
        DISP = 6        // 様状物
    }

    /// <summary>   エンティティ大分類タイプ  </summary>
    public enum VVL_ENTYTYPE_MJR : int
    {
	    POINTS  = 1,        // 点                           
        LINES   = 2,        // 線                           
        SURFS   = 3,        // 面                           
        SOLIDS  = 4,        // 立体                         
        POLYGON = 5,        // ポリゴンメッシュ             
        VOLUME  = 6,        // ボリューム                   
        PIPE    = 7,        // 様状物  
        EDIT    = 8,        // 編集図形     
        GROUP   = 9,        // グループ                     
        MODEL   = 10,       // モデル                       
        IMAGE   = 11        // 画像                         
    }
	
    /// <summary>   エンティティ小分類タイプ（値の意味は大分類ごとの VVL_ENTYTYPE_MNR_* による）  </summary>
    public enum VVL_ENTYTYPE_MNR : int
    {
    }

    /// <summary>   エンティティ小分類タイプ　ボリューム </summary>
    public enum VVL_ENTYTYPE_MNR_VOLUME : int
    {
        SPACE       = 1,    // 空間
        SIMPLE_BLOCK= 2,    // 単純立方体
        SWEEP_BLOCK = 3,    // スイープ立方体                     
        POLYHEDRON  = 4,    // 多面体                             
        CYLINDER    = 5,    // 円柱                               
        SPHERE      = 6,    // 球                                 
        ELBOW       = 7,    // エルボ            
        RECTBOX     = 8,    // 箱型
        TRIMESH     = 9,    // 三角メッシュ
        EXTRUSION   = 10,   //面対称拡張図形
        BILLBOARD   = 11    // 図表示                             
    }
	
	
    /// <summary>    エンティティ小分類タイプ　面  </summary>
    public enum VVL_ENTYTYPE_MNR_POLYGON : int
    {
        UNKNOWN  = -1,       // 不明           
        TRI_POL  = 1,        // 三角ポリゴン         
        PLANE    = 2,        // 面           
        STRIP    = 3,        // 帯                 
    }

    public enum VVL_ENTYTYPE_MNR_LINES : int
    {
        UNKNOWN = -1,       // 不明      
        LINE   = 1,         // 直線ポリゴン         
        CIRCLE = 2,         // 円
        ELLIPSE= 3          // 楕円
    }

    /// <summary>   エンティティ小分類タイプ　編集図形  </summary>
    public enum VVL_ENTYTYPE_MNR_EDIT : int
    {
        HORIZ   = 1,
        VERT    = 2,
        DIST    = 3,
        RADIUS  = 4 ,
        DIAMETER= 5,
        ANGLE   = 6,
        SYMBOL  = 7,
        TEXT    = 8,
        SPRITE  = 9
    }

    /// <summary>   エンティティ小分類タイプ　点  </summary>
    public enum VVL_ENTYTYPE_MNR_POINTS : int
    {
        POINT   = 1,        // 点
        GRID    = 2,        // 格子点
        VERTEX  = 3,        // ノード
    }

    /// <summary>   レイヤタイプ                                   </summary>
    public enum VVL_LAYER : int
    {
        /// <summary>
        /// A negative value selects every layer at once, apart from any single layer number.
        /// </summary>
        ALL          = -2,  // 全レイヤ 
    }

    /// <summary>   終端処理タイプ    </summary>
    /// SetLineEnd
    public enum VVL_CAPTYPE : int
    {
        NONE        = 1,    // なし              
        FLAT        = 2,    // 平面                
        HEMISPHERIC = 3,     // 半円        
        SEMIELLIPTIC= 4      // 半楕円            
     }

    /// <summary>   テクスチャ-座標変化+行列タイプ   </summary>
    public enum VVL_TEXTRUE_CTYPE : int
    {
        NONE    = 0,        // 座標変化なし        
        ST      = 1,        // ST 座標変化         
        VTX     = 2,        // VTX座標変化         
    }

    /// <summary>   テクスチャ-混色タイプ   </summary>
    public enum VVL_TEXTUREBLEND : int
    {
        NO        = 1,      // 混色なし             
        YES       = 2,      // 混色あり             
    }

    public enum VVL_IMAGE_TYPE : int
    {
        JPEG        = 1,        // jpeg
        BITMAP      = 2,        // bmp
        CLIPBOARD   = 3,        // クリップボード
        PNG         = 4,        // pndg
        BITMAP2     = 5,        // 背景用ビットマップ
        PNG_DEF     = 6,        // クリップボード用png
        VVL_IMAGE_TYPE_FILE = 0,    // ファイル（形式は拡張子による）

        // 呼び出し側（ビューワ）の別名
        Jpeg      = JPEG,
        Bitmap    = BITMAP,
        ClipBoard = CLIPBOARD,
        Png       = PNG,
        VVL_IMAGE_TYPE_CLIPBOARD = CLIPBOARD,
    }

    /// <summary>   データ種類                            </summary>
    public enum VVL_DATA_OBJECT_TYPE:int
    {
	    OBJECT    = 0,     //  オブジェクト 
	    ROOT      = 1,     //  ルートオブジェクト       
	    LOCATE    = 2,     //  位置情報オブジェクト        
	    FILE      = 3,     //  データファイルオブジェクト    
	    COPYOBJECT= 4,     //  コピーオブジェクト        
	    UNIT      = 5,     //  単位情報オブジェクト        
	    CAMERA    = 6,     //  カメラオブジェクト        
	    LIGHT     = 7,     //  ライトオブジェクト    
	    GROUP     = 8,     //  グループオブジェクト
	    ANIME     = 9,     //  アニメーションオブジェクト        
	    CONNECT   = 10,    //  連結オブジェクト        
	    VIEW      = 11,    //  ビューオブジェクト
	    ROUTELINE = 12,    //  連結オブジェクト        
	    UNKNOWN   = 13     //  不明トーブジェクト    
    }

    /// <summary>   視点操作タイプ   </summary>
    public enum VVL_BILLBOARD : int      // VVL_SetBillboard
    {
        NONE         = 0,   // 視線方向による回転なし
	    PLANE_XZ     = 1,	// 垂直方向には固定           
	    FACE_TO_FACE = 2	// 正面から見たようにビルボードを回転させる 
    }

    /// <summary>     光源種類   </summary>
    public enum VVL_LIGHT_TYPE : int
    {
        POSITION     = 0,	// 位置光源          
        DIRECTION    = 1	// 平行光源         
    }

    /// <summary>   摩周/平面/実寸図有無    </summary>
    public enum VVL_DIMENSION_PLANE : int
    {
        _3D     = 1,       // 摩周図
        _XY     = 2,       // 平面図XY       
        _YZ     = 3,       // 側面図YZ       
        _XZ     = 4        // 平面図XZ       
    }

    /// <summary>     描画面タイプ  </summary>
    public enum VVL_DRAWMODE_SURF : int
    {
        FILLAREA= 0,   //  部分囲い     
        WIRE    = 1,    //  網目     
        POINT   = 2     //  点     
    }


    public enum VVL_GRADATION_TYPE : int
    {
        None	= 0,
        LtoR	= 1,
        RtoL	= 2,
        TtoB	= 3,
        BtoT	= 4,
        OtoC	= 5,
        CtoO	= 6,
        LTtoRB	= 7,
        RTtoLB	= 8,
        LBtoRT	= 9,
        RBtoLT	= 10,
        LRtoC	= 11,
        TBtoC	= 12,
        LTRBtoC = 13,
        RTLBtoC = 14,
    }

    public enum VVL_LOGFOLDER
    {
        FOLDER_TEMP = 0,
        FOLDER_EXE  = 1,
        FOLDER_USER = 2
    }



    public enum VVL_SYSTEMENVPATH 
    {
        SYSENV_LOG      = 0,
        APPENV_MODEL    = 1,
        APPENV_DFLT_TBL = 2
    }



    /// <summary>
    /// The callback receives raw pointers, so it must be declared unsafe and used only while the
    /// native side keeps the buffer alive.
    /// </summary>
    public unsafe delegate Int32 VVL_Delegate_CallBack_Log(SByte *p, Int32 *pPos);      

    public delegate Int32 VVL_Delegate_CallBack_Basic();



    public enum VVL_ENTYATTR_CHANGE
    {
        /// <summary>
        /// Each flag is a separate bit so changes can be combined; ALL is their union, 0x000F.
        /// </summary>
        COLOR = 0x0001,
        MATERIAL = 0x0002,
        TEXTURE = 0x0004,
        ALPHA = 0x0008,
        ALL = COLOR | MATERIAL | TEXTURE | ALPHA
    }



    public delegate Int32 VVL_Delegate_CallBack_Movie(Int32 nIndex, Int32 nCnt);



    /// <summary>   システム固定値    </summary>
    public enum VVL_SYSTEM_VALUE
    {
        /*** _WARNIG SIZE            ***/
        WARNING_SIZE_MIN = -1000000,
        /// <summary>
        /// Sizes outside the range minus one million to one million fall outside the warning
        /// bounds.
        /// </summary>
        WARNING_SIZE_MAX =  1000000
    }
}

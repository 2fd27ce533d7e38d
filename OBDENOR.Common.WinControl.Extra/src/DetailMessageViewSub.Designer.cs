namespace OBDENOR.Common.WinControl.Extra {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DetailMessageViewSub {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DetailMessageViewSub() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OBDENOR.Common.WinControl.Extra.DetailMessageViewSub", typeof(DetailMessageViewSub).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべてのリソース検索に対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   中止ボタンのローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonAbortText {
            get {
                return ResourceManager.GetString("ButtonAbortText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセルボタンのローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonCancelText {
            get {
                return ResourceManager.GetString("ButtonCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   詳細表示ボタンのローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonDetailText {
            get {
                return ResourceManager.GetString("ButtonDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無視ボタンのローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonIgnoreText {
            get {
                return ResourceManager.GetString("ButtonIgnoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   いいえボタンのローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonNoText {
            get {
                return ResourceManager.GetString("ButtonNoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OKボタンのローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonOKText {
            get {
                return ResourceManager.GetString("ButtonOKText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   再試行ボタンのローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonRetryText {
            get {
                return ResourceManager.GetString("ButtonRetryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はいボタンのローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonYesText {
            get {
                return ResourceManager.GetString("ButtonYesText", resourceCulture);
            }
        }
    }
}

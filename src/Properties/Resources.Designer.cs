namespace CssSpriteManager.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CssSpriteManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべて同じリソース ルックアップに対して、このリソース クラスを使用して、強く型指定された
        ///   リソース検索を上書きします。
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
        
        internal static string MessagesConfirmDeleteImage {
            get {
                return ResourceManager.GetString("MessagesConfirmDeleteImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   現在のファイルへ上書き保存してもよろしいですか？ の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesConfirmSaveChanges {
            get {
                return ResourceManager.GetString("MessagesConfirmSaveChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   削除の確認 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesDeleteConfirmTitle {
            get {
                return ResourceManager.GetString("MessagesDeleteConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像のエクスポートが完了しました。 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesExportedImage {
            get {
                return ResourceManager.GetString("MessagesExportedImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PNG画像ファイル(*.png)|*.png| の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesExportImageFilter {
            get {
                return ResourceManager.GetString("MessagesExportImageFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像のエクスポート の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesExportImageTitle {
            get {
                return ResourceManager.GetString("MessagesExportImageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像のエクスポートに失敗しました。 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesFailedExportedImage {
            get {
                return ResourceManager.GetString("MessagesFailedExportedImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込みに失敗しました。 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesFailedReadPreferences {
            get {
                return ResourceManager.GetString("MessagesFailedReadPreferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前を付けて保存に失敗しました。 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesFailedSavedPreferences {
            get {
                return ResourceManager.GetString("MessagesFailedSavedPreferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   充填率 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesFillingRateTitle {
            get {
                return ResourceManager.GetString("MessagesFillingRateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像名 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesImageNameTitle {
            get {
                return ResourceManager.GetString("MessagesImageNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   画像なし の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesInitialStatusTitle {
            get {
                return ResourceManager.GetString("MessagesInitialStatusTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不正なデータ長さ:  の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesInvalidDataLength {
            get {
                return ResourceManager.GetString("MessagesInvalidDataLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   制御コードが見つかりません:  の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesNoControlCode {
            get {
                return ResourceManager.GetString("MessagesNoControlCode", resourceCulture);
            }
        }
        
        internal static string MessagesNoData {
            get {
                return ResourceManager.GetString("MessagesNoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   制御コードで囲まれていません:  の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesNotEnclosedInControlCode {
            get {
                return ResourceManager.GetString("MessagesNotEnclosedInControlCode", resourceCulture);
            }
        }
        
        internal static string MessagesOpenPrefTitle {
            get {
                return ResourceManager.GetString("MessagesOpenPrefTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   移動量 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesPanelMoveStatusTitle {
            get {
                return ResourceManager.GetString("MessagesPanelMoveStatusTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリファレンスファイル(*.pref)|*.pref| の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesPrefFileFilter {
            get {
                return ResourceManager.GetString("MessagesPrefFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込みエラー の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesReadErrorTitle {
            get {
                return ResourceManager.GetString("MessagesReadErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存確認 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesSaveConfirmTitle {
            get {
                return ResourceManager.GetString("MessagesSaveConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存が完了しました。 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesSavedPreferences {
            get {
                return ResourceManager.GetString("MessagesSavedPreferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前を付けて保存 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesSavePrefTitle {
            get {
                return ResourceManager.GetString("MessagesSavePrefTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切り取り範囲 の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesSizeTitle {
            get {
                return ResourceManager.GetString("MessagesSizeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   書き込みエラー の型のローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessagesWriteErrorTitle {
            get {
                return ResourceManager.GetString("MessagesWriteErrorTitle", resourceCulture);
            }
        }
    }
}

namespace ImageViewer.ClassLib
{
    /// <summary>
    /// 画像ビューアで扱うファイルの種類（設定ファイル IVSetting.set の1行）
    /// </summary>
    public class FileTypeInfo
    {
        /// <summary>
        /// ID（設定ファイルの行順に 1 から）
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 種類の名前（例：JPEG）
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 拡張子（ドットなし、例：jpg）
        /// </summary>
        public string FileExtend { get; set; }

        /// <summary>
        /// 画像ファイルかどうか
        /// </summary>
        public bool ImageFlag { get; set; }
    }
}

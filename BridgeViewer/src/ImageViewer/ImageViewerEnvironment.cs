/*
 * Loads the image viewer's file-type master from a tab-separated settings file into a shared
 * static list, and builds an open-dialog filter string from it. InitializeSettingMaster fills
 * FileTypeList and returns early while the list already holds entries. GetFileFilter only reads
 * that list and yields an empty string until it has been filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

namespace ImageViewer
{
    public static class ImageViewerEnvironment
    {
        /// <summary>
        /// 画像ビューア 画像ファイルタイプ設定情報
        /// </summary>
        public static List<ClassLib.FileTypeInfo> FileTypeList { get; set; }

        /// <summary>
        /// アプリケーション名
        /// </summary>
        public static string ApplicationTitle
        {
            get
            {
                return "画像ビューア";
            }
        }

        /// <summary>
        /// 画像ビューアのファイル情報設定ファイルを読み込み、画像ビューア用のマスタデータとして保持します。
        /// </summary>
        public static void InitializeSettingMaster()
        {
            // An empty list counts as not loaded, so a load that threw after creating the list is
            // retried on the next call.
            if (FileTypeList != null)  // マスタ初期化済みならば処理を抜ける
            {
                if (!FileTypeList.Count.Equals(0))
                {
                    return;
                }
            }
            FileTypeList = new List<ClassLib.FileTypeInfo>();
            Assembly myAssembly = Assembly.GetEntryAssembly();
            string dllPath = Path.GetDirectoryName(myAssembly.Location);
            // The settings file is App_Data\IVSetting.set beside the entry assembly, not in the
            // current directory.
            string typeSettingPath = Path.Combine(dllPath, "App_Data", "IVSetting.set");
            if (!File.Exists(typeSettingPath))
            {
                throw new ClassLib.FMException(string.Format("設定ファイルが見つかりません。\n\n{0}", typeSettingPath));
            }

            string[] lines = File.ReadAllLines(typeSettingPath);
            foreach (var line in lines)
            {
                string[] prm = line.Split('\t');
                // Lines with fewer than two tab-separated fields, such as blank lines, are
                // skipped, and fields after the second are ignored. IDs count up from 1 over
                // accepted lines only.
                if (prm.Length >= 2)
                {
                    var item = new ClassLib.FileTypeInfo();
                    item.ID = FileTypeList.Count + 1;
                    item.TypeName = prm[0];
                    item.FileExtend = prm[1];
                    item.ImageFlag = true;
                    FileTypeList.Add(item);
                }
            }
            if (FileTypeList.Count.Equals(0))
            {
                throw new ClassLib.FMException(string.Format("設定ファイルに画像ファイル情報が設定されていません。"));
            }
        }

        /// <summary>
        /// 画像ビューアのオープンファイルダイアログ用ファイルフィルター文字列を取得します。
        /// </summary>
        /// <returns></returns>
        public static string GetFileFilter()
        {
            if (FileTypeList == null || FileTypeList.Count.Equals(0))
            {
                return string.Empty;
            }
            List<string> filterList = new List<string>();
            // Only entries with ImageFlag set are used. Every entry loaded here has it set, so the
            // filter matters only for lists assigned through the public setter.
            var imgExtends = FileTypeList.Where(p => p.ImageFlag).Select(p => "*." + p.FileExtend).ToList();
            var allExtends = string.Join(";", imgExtends.ToArray());
            // Example: entries JPEG/jpg and PNG/png give
            // 画像ファイル(*.jpg;*.png)|*.jpg;*.png|JPEG(*.jpg)|*.jpg|PNG(*.png)|*.png, with the
            // combined filter first and then one filter per type.
            filterList.Add(string.Format(@"画像ファイル({0})|{0}", allExtends));
            foreach (var item in FileTypeList.Where(p => p.ImageFlag))
            {
                filterList.Add(string.Format(@"{0}(*.{1})|*.{1}", item.TypeName, item.FileExtend));
            }
            return string.Join("|", filterList.ToArray());
        }
    }
}

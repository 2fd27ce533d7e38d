/*
 * Picks a display mode from comma-separated "width,height,depth" entries and applies it to the
 * main view through the bridge. Initialize only runs the form setup, which asks the graphics
 * environment for display information. RadioGroup1Click chooses a target resolution and scans the
 * entries for the best match. Button1Click checks one entry and passes its three numbers by
 * address to ModWindowMode.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Management;

using VenusViewer;
using Bridge_Library;

namespace Viewer
{
    class FormControl_FullScreen
    {
        public static void Initialize()
        {
            //# フォーム初期化は、ディスプレイサイズを取得するために必要
            FormControl_FullScreen_Form_Init();
        }

        //# フォーム初期化
        public static unsafe void FormControl_FullScreen_Form_Init()
        {
            // The mode value is passed by address and the new string list by reference to
            // GetDisplayInfo; the unsafe modifier is needed for the &iDeviceMode pointer.
            int iDeviceMode = 32;
            VVL_TStringList strDispDevList = new VVL_TStringList();
            // C# via Bridge(bridge.dll) -------------------------------------------->
            VenusViewer.VVL_GraphicEnv.GetDisplayInfo(&iDeviceMode, strDispDevList);		//# strDispDevList : VVL_AnsiStringを継承したVVL_TStringListのインスタンス
            // <-------------------------------------------- C# via Bridge(bridge.dll)
        }

        //# メニューから表示
        public static void FormShow()
        {
        }

        //# 解像度表示変更
        public static void RadioGroup1Click()
        {
            int i;
            int index = -1;
            int max = 0;     //# 列数
            int maxDot = 0;
            string target = "";
            string dispDev = "";
            int temp_max = 0;

            // maxDot picks the target: 0 searches for 1024x768, 1 returns without changes, and any
            // other value searches for the primary screen's current size.
            if (maxDot == 0)       //# ドット数が小さい
            {
                index = -1;
                temp_max = 0;
                // Because of the trailing comma, the height must be followed by a field separator,
                // so "1024,768,32" matches but "1024,7680,32" does not.
                target = "1024,768,";
                for (i = 0; i < max; i++)
                {
                    if (dispDev.IndexOf(target) >= 0)
                    {
                        string[] split = dispDev.Split(',');
                        if (split != null)
                        {
                            // Only entries with exactly three fields count, and the third field is
                            // read as the depth.
                            if (split.Length == 3)
                            {
                                int size;
                                if (Int32.TryParse(split[2], out size))
                                {
                                    // Strict greater-than keeps the first of several equal depths,
                                    // and since temp_max starts at 0, a depth of zero or less is
                                    // never chosen; with "1024,768,16" then "1024,768,32", index
                                    // ends on the second entry.
                                    if (size > temp_max)
                                    {
                                        temp_max = size;
                                        index = i;
                                    }
                                }
                            }
                        }
                    }
                }
                if (index >= 0)
                {
                }
            }
            else
            {
                if (maxDot == 1)   //# ドット数が大きい
                {
                    return;
                }
                else                //# デフォルトレベル項目
                {
                    index = -1;
                    temp_max = 0;
                    // This target has no trailing comma, e.g. "1920,1080" for a 1920x1080 primary
                    // screen.
                    target = String.Format("{0},{1}", Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                    for (i = 0; i < max; i++)
                    {
                        if (dispDev.IndexOf(target) >= 0)
                        {
                            string[] split = dispDev.Split(',');
                            if (split != null)
                            {
                                if (split.Length == 3)
                                {
                                    int size;
                                    if (Int32.TryParse(split[2], out size))
                                    {
                                        if (size > temp_max)
                                        {
                                            temp_max = size;
                                            index = i;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (index >= 0)                         
                    {
                    }
                }
            }
        }

        //# フォーム画面切替え
        public static unsafe void Button1Click()
        {
            int index = -1;
            uint width, height, bpp;
            string dispDev = "";

            // A negative index means no entry is selected, so nothing is parsed.
            if (index < 0)
            {
                return;
            }

            // The entry must be "width,height,depth"; any other field count returns.
            string[] split = dispDev.Split(',');
            if (split == null)
            {
                return;
            }
            if (split.Length != 3)
            {
                return;
            }

            // uint.TryParse rejects signs, blanks and non-digits, so a bad field returns before
            // the mode is changed.
            if (uint.TryParse(split[0], out width) == false)
            {
                return;
            }
            if (uint.TryParse(split[1], out height) == false)
            {
                return;
            }
            if (uint.TryParse(split[2], out bpp) == false)
            {
                return;
            }

            // Zero in any field also returns; only after this check are the three values passed by
            // address to ModWindowMode.
            if (width == 0 || height == 0 || bpp == 0)
            {
                return;
            }

            // C# via Bridge(bridge.dll) -------------------------------------------->
            FormControl_MainView.ModWindowMode(&width, &height, &bpp);
            // <-------------------------------------------- C# via Bridge(bridge.dll)
        }
    }
}

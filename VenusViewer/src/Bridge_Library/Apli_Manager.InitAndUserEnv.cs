/*
 * Adds members to several partial classes, most of which only get an empty Init_a.
 * Apli_Reference_Env turns a file path into its folder and saves and loads user settings as
 * "name=value" lines in UserEnv.txt under the user's application data folder. The array of setting
 * names sets their order: the first five map by index to sx_nUserSetting, and the last two to the
 * file and image paths. Apli_RouteLine and Apli_SerchTable read route and member names from Vns,
 * and Apli_Sprite keeps a shared list of marks in VenusStore under "sprites".
 */
using System;
using VenusEngine;

namespace Bridge_Library
{
    partial class Apli_Manager
    {
        private void Init_a()
        {
        }
    }
    partial class Apli_Measuring_2Dis
    {
        private void Init_a()
        {
        }

        public static unsafe int ReCreate(int nParentId, DPOINT3 tV1st, DPOINT3 tV2nd, DPOINT3 tV3rd, DLINE3 tV1stLine, DLINE3 tV2ndLine, int nPick1st, int nPick2nd, int nSnapMode_1st, int nSnapMode_2nd, double dRadius1, double dRadius2)
        {
            return 0;
        }

        public static unsafe void Show()
        {
        }
    }
    partial class Apli_Measuring_Angle
    {
        private void Init_a()
        {
        }

        public static unsafe int ReCreate(int nParentId, DPOINT3* pIntPos1, DPOINT3* pFaceVtx1, DPOINT3* pFaceVtx2, DPOINT3* pFaceVtx3, DLINE3* pLinePos, DPOINT3 tV1st, DPOINT3 tV2nd, DPOINT3 tV3rd, DLINE3 tLine, DVECT3 tIntVec, double dAngle, int nPick1st, int nPick2nd, int nSnap)
        {
            return 0;
        }

        public static unsafe void Show()
        {
        }
    }
    partial class Apli_Plan
    {
        private void Init_a()
        {
        }

        public static unsafe int Initialize()
        {
            return 0;
        }
    }
    partial class Apli_PropertyText
    {
        private void Init_a()
        {
        }
    }
    partial class Apli_Read_Batch
    {
        private void Init_a()
        {
        }

    }
    partial class Apli_Reference_Env
    {
        /// <summary> ファイルパスをそのフォルダのパスにする </summary>
        public static unsafe int GetFolderPath(AnsiString* pFolderPath)
        {
            // The same buffer is read and then overwritten, so the caller passes a file path and
            // gets back its folder; for example "C:\a\b.txt" becomes "C:\a".
            string sPath = Module1.AnsiText(pFolderPath);
            // A null or empty path returns -1 and leaves the buffer unchanged.
            if (string.IsNullOrEmpty(sPath)) return -1;
            Module1.SetAnsiText(pFolderPath, System.IO.Path.GetDirectoryName(sPath));
            return 0;
        }


        private void Init_a()
        {
        }

        /// <summary>
        /// The order is relied on by UserEnv_Save and UserEnv_Load: indices 0–4 are integer
        /// settings, 5 is the file path and 6 the image path.
        /// </summary>
        private static readonly string[] sx_sUserSettingName = { "EnvSave", "MouseHelp", "TextSize", "LineSize", "SnapColor", "FilePath", "ImagePath" };

        /// <summary> ユーザ設定ファイル：ユーザのアプリケーションデータのフォルダの AXEL3D/UserEnv.txt </summary>
        private static string UserEnvPath
        {
            get { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AXEL3D", "UserEnv.txt"); }
        }

        /// <summary> ユーザ設定をユーザ設定ファイルへ書く（1 行に「項目=値」） </summary>
        public static unsafe void UserEnv_Save()
        {
            string[] a = new string[sx_sUserSettingName.Length];
            for (int i = 0; i < a.Length; i++)
                a[i] = sx_sUserSettingName[i] + "=" + (i < 5 ? sx_nUserSetting[i].ToString() : i == 5 ? sx_sFilePath : sx_sImagePath);
            // The folder is created first because File.WriteAllLines does not create missing
            // folders; the whole file is then overwritten.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(UserEnvPath));
            System.IO.File.WriteAllLines(UserEnvPath, a);
        }

        /// <summary> ユーザ設定ファイルを読む（ファイルが無ければ初期値のまま） </summary>
        internal static void UserEnv_Load()
        {
            if (!System.IO.File.Exists(UserEnvPath)) return;
            foreach (string s in System.IO.File.ReadAllLines(UserEnvPath))
            {
                // The line is split at its first '=' only, so a path containing '=' keeps it;
                // lines without '=' or with an unknown name get -1 and are ignored.
                int n = s.IndexOf('='), i = n < 0 ? -1 : Array.IndexOf(sx_sUserSettingName, s.Substring(0, n));
                // int.TryParse writes 0 when the text is not a number, so a bad value such as
                // "LineSize=x" sets that setting to 0.
                if (i >= 0 && i < 5) int.TryParse(s.Substring(n + 1), out sx_nUserSetting[i]);
                if (i == 5) sx_sFilePath = s.Substring(n + 1);
                if (i == 6) sx_sImagePath = s.Substring(n + 1);
            }
        }
    }
    partial class Apli_RouteLine
    {
        /// <summary> ルート線の名称一覧（読み込んだデータが無ければ -1） </summary>
        public static unsafe int Get(TStringList* pList)
        {
            // Returns -1 when no model is loaded or no list is given; otherwise route names are
            // appended in the order Vns.Routes gives.
            if (Vns.Model == null || pList == null) return -1;
            foreach (int n in Vns.Routes()) Module1.StringListAdd(pList, Vns.Route(n).Name);
            return 0;
        }

        private void Init_a()
        {
        }
    }
    partial class Apli_SerchTable
    {
        private void Init_a()
        {
        }

        /// <summary> 部材 ID（エンティティ ID）から名称 </summary>
        public static unsafe int SerchNameFromMemberId(int nMemberId, AnsiString* pName)
        {
            // The member id is looked up as an entity id, and an id that is not a member returns
            // -1 with the name left unwritten.
            VnsMember m = Vns.Member(nMemberId);
            if (m == null) return -1;
            Module1.SetAnsiText(pName, m.Name);
            return 0;
        }
    }
    partial class Apli_Sprite
    {
        /// <summary> 確認マーク（種類・位置・マーク表示・長さの文字表示・長さ）をエンジンに預ける（描画はエンジン） </summary>
        public static unsafe int Create(int nType, DPOINT3 tWrdPos, int bShowSprite, int bShowText, int nLength)
        {
            // Each mark is seven doubles: type, x, y, z, sprite flag, text flag, length.
            Sprites().Add(new double[] { nType, tWrdPos.x, tWrdPos.y, tWrdPos.z, bShowSprite, bShowText, nLength });
            return 0;
        }

        internal static System.Collections.Generic.List<double[]> Sprites()
        {
            System.Collections.Generic.List<double[]> a = VenusStore.Recall("sprites") as System.Collections.Generic.List<double[]>;
            // The list is made and stored on first use, so later calls add to the same stored
            // list.
            if (a == null) VenusStore.Keep("sprites", a = new System.Collections.Generic.List<double[]>());
            return a;
        }

        private void Init_a()
        {
        }
    }
    partial class Apli_SystemData
    {
        private void Init_a()
        {
        }
    }
    partial class Apli_ViewManager
    {
        private void Init_a()
        {
        }
    }
    partial class Apli_ViewPointMark
    {
        private void Init_a()
        {
        }

        public static unsafe void RefPoint_Create()
        {
        }
    }
}

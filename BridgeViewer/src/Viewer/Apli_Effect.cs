/*
 * Manages a single sprite entity that plays a short fade-and-grow effect at a screen point. Init
 * records the parent space ID and calls ReCreate, which loads the effect image as a texture,
 * creates a hidden sprite and stores its entity ID. Show centres the sprite, then redraws it frame
 * by frame while lowering alpha and raising scale, and hides it at the end. Clear deletes the
 * entity. Every entry point checks the stored entity ID, so nothing happens if no sprite was
 * created.
 */
using VenusViewer;
using System.IO;
using System.Diagnostics;

namespace Viewer
{
    class Apli_Effect
    {
        /// <summary>
        /// Stays -1 until Init runs; ReCreate does nothing while it is -1.
        /// </summary>
        static private int sx_iParentSpaceId = -1;
        /// <summary>
        /// A value above 0 means a live sprite entity; -1 means none.
        /// </summary>
        static int sx_iEntyId;

        /// <summary>
        /// 初期処理
        /// </summary>
        public static unsafe void Init()
        {
            int iSapceId;
            // The ID read here becomes the parent space for the sprite created in ReCreate.
            Bridge_Library.Apli_SystemData.GetId(&iSapceId);

            sx_iEntyId = -1;
            sx_iParentSpaceId = iSapceId;

            ReCreate();            
        }

        /// <summary>
        /// クリア処理
        /// </summary>
        public static void Clear()
        {
            // Deletes the sprite and resets the ID so that later Show or NoShow calls do nothing.
            if (sx_iEntyId > 0)
            {
                VVL_Entity.DelEntity(sx_iEntyId);
                sx_iEntyId = -1;
            }
        }

        /// <summary>
        /// 非表示
        /// </summary>
        public static void NoShow()
        {
            if (sx_iEntyId > 0)
                VVL_Entity.NoShow(sx_iEntyId, 1);
        }

        /// <summary>
        /// 表示処理
        /// </summary>
        /// <param name="iX">X座標</param>
        /// <param name="iY">Y座標</param>
        public static unsafe void Show(int iX, int iY)
        {
            // Returns at once when ReCreate could not build the sprite, for example when the image
            // file is missing.
            if (sx_iEntyId <= 0) return;

            int iAlpha;
            int iCnt;
            double dWidth, dHeight;
            double dCnt;
            VVL_DPOINT3 pt = new VVL_DPOINT3();
            Stopwatch sw = new Stopwatch();

            // Reads the sprite's base width and height; they are used to centre each frame and are
            // written back after the animation.
            VVL_GeometryData.GetSprite(sx_iEntyId, null, null, null, null, null, null, &dWidth, &dHeight, null, null);

            iAlpha = 255;
            // Offsets by half the size so the sprite's centre, not its corner, lands on (iX, iY).
            pt.x = iX - dWidth * 0.5;
            pt.y = iY - dHeight * 0.5;
            VVL_GeometryData.ModSprite(sx_iEntyId, null, null, null, &iAlpha, VVL_FLAG.NONE, null, null, pt, null);

            if (sx_iEntyId > 0)
                VVL_Entity.Show(sx_iEntyId, 1);

            // The first frame runs with 20 steps; after it is timed, the count is reset to fit
            // about 750 ms.
            iCnt = 20;
            
            for (int i = 0; i <= iCnt; i++)
            {
                if(i == 0)
                    sw.Start();

                // With 30 steps, frame 15 gives 15/30 = 0.5, so alpha = 255 - 127.5 = 127 after
                // truncation, and the scale set below becomes 1.25.
                dCnt = (double) i / (double)iCnt;

                iAlpha = (int) (255.0 - (255.0 * dCnt * 1.0));

                if (iAlpha < 0)
                    iAlpha = 0;

                if (iAlpha > 255)
                    iAlpha = 255;

                // Scale runs from 1.0 to 1.5. The offset is half the scaled size, so the sprite
                // stays centred on (iX, iY).
                dCnt = 1.0 + i * 0.5 / iCnt;

                pt.x = iX - dWidth * dCnt * 0.5;
                pt.y = iY - dHeight * dCnt * 0.5;

                VVL_GeometryData.ModSprite(sx_iEntyId, null, null, null, &iAlpha, VVL_FLAG.NONE, null, null, pt, null);
                VVL_GeometryData.ModSprite(sx_iEntyId, dCnt);

                // Redraws the view inside the loop so each step is drawn before the next change;
                // the method blocks until the animation ends.
                Apli_View.Redraw();

                if(i == 0)
                {
                    sw.Stop();

                    // For example, if the first frame takes 25 ms, iCnt becomes 30, so the
                    // remaining frames take about 750 ms in total; the cap keeps it at 100 frames
                    // or fewer.
                    iCnt = (int)(750 / sw.Elapsed.TotalMilliseconds);
                    
                    if(iCnt > 100)
                        iCnt = 100;
                }
            }

            // Passes the width and height read at the start back to the sprite after the scaling
            // frames.
            VVL_GeometryData.ModSprite(sx_iEntyId, null, null, null, null, VVL_FLAG.NONE, &dWidth, &dHeight, null, null);

            // Leaves the sprite hidden, ready for the next Show call.
            NoShow();
            Apli_View.Redraw();
        }

        /// <summary>
        /// エフェクト画像の再構築
        /// </summary>
        public static unsafe void ReCreate()
        {
            int iTexture;
            int iParid;
            int iEntyId;
            int iImageWidth;
            int iImageHeight;
            double dImageWidth, dImageHeight;
            VVL_DPOINT3 pt = new VVL_DPOINT3();
            VVL_AnsiString clName = new VVL_AnsiString();
            VVL_AnsiString clFilePath = new VVL_AnsiString();
            string sPath;

            if (sx_iParentSpaceId == -1)
                return;

            // Removes any earlier sprite first, so repeated calls keep only one entity.
            Clear();

            // Starting position only; Show always moves the sprite before displaying it.
            pt.x = 100.0;
            pt.y = 100.0;
            pt.z = 0.0;

            // No sprite is created when the plan's effect image file is missing, and the entity ID
            // stays -1 after Clear.
            sPath = Apli_Plan.GetPlanFile(Apli_Plan.FILE_TYPE.EffectImage);

            if (!File.Exists(sPath))
                return;

            clFilePath.sString = sPath;

            // The pixel size of the image is used as both the texture size and the sprite's width
            // and height.
            VVL_Image.GetImageSize(clFilePath, &iImageWidth, &iImageHeight);

            dImageWidth = iImageWidth;
            dImageHeight = iImageHeight;

            clName.sString = "EffectImage";

            VVL_Texture.AddTexture(10, clName, (uint)iImageWidth, (uint)iImageHeight, -1.0, -1.0, clFilePath, 1000, &iTexture);

            // A texture ID of -1 means the texture could not be added, so no sprite is created.
            if (iTexture == -1)
                return;

            clName.sString = "Effect";

            iParid = VVL_GeometryData.CreateSprite(sx_iParentSpaceId, clName, iTexture, VVL_FLAG.NONE, pt, null, dImageWidth, dImageHeight, 1.0, 0.0, null, &iEntyId);

            // The entity ID is kept only when the create call reports OK; otherwise it stays -1
            // and Show does nothing.
            if (iParid == (int)VVL_RC.OK)
                sx_iEntyId = iEntyId;

            // The sprite is created hidden and is shown only during Show.
            NoShow();
        }
    }
}

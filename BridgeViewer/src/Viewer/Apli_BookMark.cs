/*
 * Saves the bookmark entries held by Apli_LogData to an XML file and restores them from one. Save
 * walks the ListView rows, takes each row's int Tag as a log entry id, and writes a BookMark root
 * element. Under it, a Header holds the application version and a Body holds one Data element per
 * entry, each with a name attribute and optional child sections for view point, show settings,
 * measurement, memo, position and box clip. A section is written only when the matching
 * Apli_LogData getter reports Success. Load clears Apli_LogData, streams the file with
 * XmlTextReader, creates a new bookmark log group for each Data element, and hands each known
 * child element to a reader method that parses its attributes and stores them through Apli_LogData
 * setters. Element and attribute names come from the private enums through ToString on both sides,
 * so renaming an enum member changes the file format for Save and Load alike.
 */
using Bridge_Library;
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using VenusViewer;

namespace Viewer
{
    /// <summary>
    /// ブックマーク機能クラス
    /// </summary>
    internal class Apli_BookMark
    {
        #region Save

        /// <summary>
        /// ブックマーク情報を保存する
        /// </summary>
        /// <param name="sPath">保存パス</param>
        /// <param name="clListView">保存対象</param>
        /// <returns>結果</returns>
        public static bool Save(string sPath, ListView clListView)
        {
            // A null list view returns false at once, before the writer is created, so no file is
            // created or overwritten and no message box is shown.
            if (clListView == null)
            {
                return false;
            }

            // Exceptions from opening the file, from the writer or from the Apli_LogData calls
            // inside the section writers all reach the catch below. The catch shows one warning
            // and returns false; whatever was written before the exception may remain in the file.
            try
            {
                // The writer creates or overwrites the file at sPath and encodes it as UTF-8.
                // Leaving the using block disposes it, which closes the file even when an
                // exception leaves the block early.
                using (XmlTextWriter clWriter = new XmlTextWriter(sPath, Encoding.GetEncoding("utf-8")))
                {
                    // Indentation only changes the layout of the file. Load reacts only to element
                    // starts, the end tags it waits for, attributes and memo text, so whitespace
                    // nodes between elements are skipped.
                    clWriter.Formatting = Formatting.Indented;

                    // ドキュメント開始
                    clWriter.WriteStartDocument();
                    // 「ブックマークデータ」タグ開始
                    clWriter.WriteStartElement(Key.BookMark.ToString());

                    // 「ブックマークデータ」->「ブックマークデータヘッダ」タグ
                    {
                        // 「ブックマークデータヘッダ」タグ開始
                        clWriter.WriteStartElement(Key.Header.ToString());

                        // The version header is written inside Header before Body starts, so in
                        // the file the Info element always comes before every Data element.
                        WriteData_Header(clWriter);

                        // 「ブックマークデータヘッダ」タグ終了
                        clWriter.WriteEndElement();
                    }

                    // 「ブックマークデータボディ」タグ開始
                    clWriter.WriteStartElement(Key.Body.ToString());

                    // 「ブックマークデータリスト」毎にループ
                    foreach (ListViewItem clItem in clListView.Items)
                    {
                        // Rows whose Tag is not a boxed int are skipped, so rows added to the list
                        // without a log entry id never reach the file.
                        if ((clItem.Tag == null) || !(clItem.Tag is int))
                        {
                            continue;
                        }

                        // The Tag value is the Apli_LogData entry id that every getter below takes
                        // as its key.
                        int iEntyId = (int)clItem.Tag;
                        // A Tag of -1 is skipped as well. For example, rows tagged 4, -1 and 7
                        // produce two Data elements, for entries 4 and 7, in list order.
                        if (iEntyId == -1)
                        {
                            continue;
                        }

                        // 「ブックマークデータアイテム」タグ開始
                        clWriter.WriteStartElement(Key.Data.ToString());

                        // WriteData_Data writes nothing when the entry lookup fails or the entry
                        // is not of bookmark type. The Data element is still closed below in that
                        // case, and Load reads such an empty element back as a bookmark with the
                        // default name and no sections.
                        WriteData_Data(clWriter, iEntyId);

                        // 「ブックマークデータアイテム」タグ終了
                        clWriter.WriteEndElement();
                    }

                    // 「ブックマークデータボディ」タグ終了
                    clWriter.WriteEndElement();

                    // 「ブックマークデータ」タグ終了
                    clWriter.WriteEndElement();

                    // ドキュメント終了
                    clWriter.WriteEndDocument();
                    clWriter.Flush();
                    clWriter.Close();
                }

                // 保存に成功しました。
                MessageBox.Show("ブックマークを保存しました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // ブックマークの保存に失敗しました。{0}
                MessageBox.Show(string.Format("ブックマークの保存に失敗しました。\n{0}", ex.Message), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The warning has already been shown to the user here, so callers only need to act
                // on the false result.
                return false;
            }

            // Reached only after the closing tags were written, the file was closed and the
            // success message was shown.
            return true;
        }

        /// <summary>
        /// ブックマーク情報 ヘッダを書き込み
        /// </summary>
        /// <param name="clWriter">対象のXmlTextWriter</param>
        private static void WriteData_Header(XmlTextWriter clWriter)
        {
            // バージョン情報取得
            int major = 0;
            // All four parts start at zero and are filled by GetVersionValue through out
            // parameters.
            int minor = 0;
            int macro = 0;
            int bit = 0;
            // GetVersionValue fills the four numeric version parts, which are written to the
            // header below.
            Apli_Manager.GetVersionValue(out major, out minor, out macro, out bit);

            // 「ブックマークデータヘッダ」->「アプリケーション情報」タグ
            {
                // 「アプリケーション情報」タグ開始
                clWriter.WriteStartElement(Key.Info.ToString());
                clWriter.WriteAttributeString(KeyInfoParam.version.ToString(), string.Format("{0}.{1}.{2}.{3}", major, minor, macro, bit));

                // 「アプリケーション情報」タグ終了
                clWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// ブックマーク情報 データを書き込み
        /// </summary>
        /// <param name="clWriter">対象のXmlTextWriter</param>
        /// <param name="iEntyId">エントリーID</param>
        private static void WriteData_Data(XmlTextWriter clWriter, int iEntyId)
        {
            // iResult holds the status of the most recent Apli_LogData call, and e_Result.Success
            // is 0.
            int iResult = -1;

            // 名前
            {
                int iId = 0;
                VVL_AnsiString clName = new VVL_AnsiString();
                // GetLogData fills the entry's name and returns its log type id through iId. A
                // failing lookup ends the method before any attribute or section is written for
                // this Data element.
                iResult = Apli_LogData.GetLogData(iEntyId, clName, out iId);
                if (iResult != (int)e_Result.Success)
                {
                    return;
                }
                // Only entries whose type equals e_Logtype.BookMark (value 2) get a name and
                // sections; entries of any other type return here and leave the element empty.
                if (iId != (int)e_Logtype.BookMark)
                {
                    return;
                }
                // The name has to be written here, while the Data start tag is still open, because
                // XmlTextWriter accepts attributes only before a child element starts. The section
                // writers below start child elements, so calling them first would make this call
                // throw.
                clWriter.WriteAttributeString(KeyDataParam.name.ToString(), clName.sString);
            }

            // 視線情報
            WriteData_Data_ViewPoint(clWriter, iEntyId);

            // 表示情報
            WriteData_Data_Show(clWriter, iEntyId);

            // 寸法情報
            WriteData_Data_Measure(clWriter, iEntyId);

            // メモ情報
            WriteData_Data_Memo(clWriter, iEntyId);

            // 位置情報
            WriteData_Data_Pos(clWriter, iEntyId);

            // ボックス情報
            WriteData_Data_BoxClip(clWriter, iEntyId);
        }

        /// <summary>
        /// ブックマーク情報 データ 視点情報を書き込み
        /// </summary>
        /// <param name="clWriter">対象のXmlTextWriter</param>
        /// <param name="iEntyId">エントリーID</param>
        private static void WriteData_Data_ViewPoint(XmlTextWriter clWriter, int iEntyId)
        {
            // Each section writer checks its getter's status on its own, so a missing section does
            // not stop the later ones from being written.
            int iResult = -1;

            // 視線情報
            VVL_DPOINT3 clVector = new VVL_DPOINT3();
            VVL_DPOINT3 clRpoint = new VVL_DPOINT3();
            VVL_DVECT3 clUpvec = new VVL_DVECT3();
            int iInvers = 0;
            // GetViewPointData fills the view vector, the reference point and the up vector
            // through the passed containers, and the inversion flag through the out parameter.
            // Without Success no ViewPoint element is written, and Load then finds none for this
            // entry.
            iResult = Apli_LogData.GetViewPointData(iEntyId, clVector, clRpoint, clUpvec, out iInvers);
            if (iResult == (int)e_Result.Success)
            {
                // 「ブックマークデータアイテム」->「視点情報」タグ
                {
                    // 「視点情報」タグ開始
                    clWriter.WriteStartElement(KeyData.ViewPoint.ToString());

                    // Each value gets its own attribute named after a KeyDataViewPointParam
                    // member. Load requires all ten attributes, so dropping one here makes Load
                    // report the view point of this bookmark as failed.
                    clWriter.WriteAttributeString(KeyDataViewPointParam.inversion.ToString(), iInvers.ToString());
                    // Doubles are formatted with the current culture's ToString, and Load parses
                    // them back with Double.TryParse under the current culture.
                    clWriter.WriteAttributeString(KeyDataViewPointParam.vx.ToString(), clVector.x.ToString());
                    clWriter.WriteAttributeString(KeyDataViewPointParam.vy.ToString(), clVector.y.ToString());
                    clWriter.WriteAttributeString(KeyDataViewPointParam.vz.ToString(), clVector.z.ToString());
                    clWriter.WriteAttributeString(KeyDataViewPointParam.rx.ToString(), clRpoint.x.ToString());
                    clWriter.WriteAttributeString(KeyDataViewPointParam.ry.ToString(), clRpoint.y.ToString());
                    clWriter.WriteAttributeString(KeyDataViewPointParam.rz.ToString(), clRpoint.z.ToString());
                    clWriter.WriteAttributeString(KeyDataViewPointParam.uu.ToString(), clUpvec.u.ToString());
                    clWriter.WriteAttributeString(KeyDataViewPointParam.uv.ToString(), clUpvec.v.ToString());
                    clWriter.WriteAttributeString(KeyDataViewPointParam.un.ToString(), clUpvec.n.ToString());

                    // 「視点情報」タグ終了
                    clWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// ブックマーク情報 データ 表示情報を書き込み
        /// </summary>
        /// <param name="clWriter">対象のXmlTextWriter</param>
        /// <param name="iEntyId">エントリーID</param>
        private static void WriteData_Data_Show(XmlTextWriter clWriter, int iEntyId)
        {
            int iResult = -1;

            // 編集情報
            iResult = Apli_LogData.GetEditData(iEntyId);
            // The single-argument GetEditData call is used as a presence check; only when it
            // reports Success are the four arrays fetched and a Show element written.
            if (iResult == (int)e_Result.Success)
            {
                VVL_LONGs clMemberIds = new VVL_LONGs();
                VVL_LONGs clShows = new VVL_LONGs();
                VVL_LONGs clMats = new VVL_LONGs();
                VVL_LONGs clCols = new VVL_LONGs();

                int iLocate = -1;
                // The arrays are filled in parallel, with index i describing the same member in
                // each: member id, show switch, translucency switch and shading switch.
                iResult = Apli_LogData.GetEditData(iEntyId, out iLocate, clMemberIds, clShows, clMats, clCols);
                if (iResult == (int)e_Result.Success)
                {
                    // 「ブックマークデータアイテム」->「表示情報」タグ
                    {
                        // 「制限条件」タグ開始
                        clWriter.WriteStartElement(KeyData.Show.ToString());

                        // One Item element is written per member id, and the same index is read
                        // from clShows, clMats and clCols, which relies on the four arrays having
                        // the same length.
                        for (uint i = 0; i < clMemberIds.nCount; i++)
                        {
                            VVL_AnsiString clName = new VVL_AnsiString();
                            // The member id is turned into a name for the route attribute. Load
                            // uses that name, not the numeric id, to find the member again.
                            iResult = Apli_SerchTable.SerchNameFromMemberId(clMemberIds.Get(i), clName);
                            if (iResult != (int)e_Result.Success)
                            {
                                // When no name is found the route is written empty, and Load turns
                                // an empty route into member id -1, the value its code treats as
                                // the whole model.
                                clName.sString = "";
                            }

                            // 「制限条件」->「制限条件アイテム」タグ
                            {
                                // 「制限条件アイテム」タグ開始
                                clWriter.WriteStartElement(KeyDataShow.Item.ToString());

                                // The member attribute is written, but Load only checks that it is
                                // present and rebuilds the id from route.
                                clWriter.WriteAttributeString(KeyDataShowParam.member.ToString(), clMemberIds.Get(i).ToString());
                                clWriter.WriteAttributeString(KeyDataShowParam.route.ToString(), clName.sString);
                                clWriter.WriteAttributeString(KeyDataShowParam.show.ToString(), clShows.Get(i).ToString());
                                clWriter.WriteAttributeString(KeyDataShowParam.mat.ToString(), clMats.Get(i).ToString());
                                clWriter.WriteAttributeString(KeyDataShowParam.col.ToString(), clCols.Get(i).ToString());

                                // 「制限条件アイテム」タグ終了
                                clWriter.WriteEndElement();
                            }
                        }


                        // 「制限条件」タグ終了
                        clWriter.WriteEndElement();
                    }
                }
            }

            // 表示情報
            iResult = Apli_LogData.GetLocateEditData(iEntyId);
            if (iResult == (int)e_Result.Success)
            {
                VVL_LONGs clMemberIds = new VVL_LONGs();
                VVL_LONGs clShows = new VVL_LONGs();
                VVL_LONGs clMats = new VVL_LONGs();
                VVL_LONGs clCols = new VVL_LONGs();

                int iLocate = -1;
                iResult = Apli_LogData.GetLocateEditData(iEntyId, out iLocate, clMemberIds, clShows, clMats, clCols);
            }
        }

        /// <summary>
        /// ブックマーク情報 データ 寸法情報を書き込み
        /// </summary>
        /// <param name="clWriter">対象のXmlTextWriter</param>
        /// <param name="iEntyId">エントリーID</param>
        private static void WriteData_Data_Measure(XmlTextWriter clWriter, int iEntyId)
        {
            int iResult = -1;

            // 測定情報
            int iMeasureType = 0;
            int iSnap1 = 0;
            int iSnap2 = 0;
            VVL_LONGs clPickIds = new VVL_LONGs();
            VVL_DPOINT3s clSnapPoints = new VVL_DPOINT3s();
            VVL_DLINE3s clSnapLines = new VVL_DLINE3s();
            VVL_DVECT3s clSnapVectors = new VVL_DVECT3s();
            VVL_DOUBLEs clDists = new VVL_DOUBLEs();
            double dAngle = 0;
            double dRadius1 = 0;
            double dRadius2 = 0;
            // GetMeasureData returns the measure type, the two snap types, the angle and the two
            // radii through out parameters, and fills the five lists through the passed
            // containers. Without Success no Measure element is written.
            iResult = Apli_LogData.GetMeasureData(iEntyId, out iMeasureType, out iSnap1, out iSnap2,
                clPickIds, clSnapPoints, clSnapLines, clSnapVectors, clDists, out dAngle, out dRadius1, out dRadius2);
            if (iResult == (int)e_Result.Success)
            {
                // 「ブックマークデータアイテム」->「寸法情報」タグ
                {
                    // 「寸法情報」タグ開始
                    clWriter.WriteStartElement(KeyData.Measure.ToString());

                    // All eleven attributes are written even when a list is empty, because Load
                    // rejects a Measure element that lacks any one of them.
                    clWriter.WriteAttributeString(KeyDataMeasureParam.type.ToString(), iMeasureType.ToString());
                    clWriter.WriteAttributeString(KeyDataMeasureParam.snap1.ToString(), iSnap1.ToString());
                    clWriter.WriteAttributeString(KeyDataMeasureParam.snap2.ToString(), iSnap2.ToString());
                    clWriter.WriteAttributeString(KeyDataMeasureParam.angle.ToString(), dAngle.ToString());
                    clWriter.WriteAttributeString(KeyDataMeasureParam.radius1.ToString(), dRadius1.ToString());
                    clWriter.WriteAttributeString(KeyDataMeasureParam.radius2.ToString(), dRadius2.ToString());

                    // ピック一覧
                    {
                        // Pick ids are joined with commas. For example, ids 3, 8 and 12 give
                        // picklist="3,8,12", and no ids give an empty string, which Load reads
                        // back as an empty list because it removes empty entries.
                        List<string> clList = new List<string>();
                        for (uint i = 0; i < clPickIds.nCount; i++)
                        {
                            clList.Add(clPickIds.Get(i).ToString());
                        }
                        clWriter.WriteAttributeString(KeyDataMeasureParam.picklist.ToString(), string.Join(",", clList));
                    }

                    // スナップ点一覧
                    {
                        List<string> clList = new List<string>();
                        // A single point instance serves as the buffer that Get fills for each
                        // index before its values are formatted.
                        VVL_DPOINT3 clSnapPoint = new VVL_DPOINT3();
                        for (uint i = 0; i < clSnapPoints.nCount; i++)
                        {
                            clSnapPoints.Get(i, clSnapPoint);
                            // Each point becomes x/y/z, and points are separated by commas. For
                            // example, (1, 2, 3) and (4, 5, 6) give "1/2/3,4/5/6".
                            clList.Add(string.Format("{0}/{1}/{2}", clSnapPoint.x, clSnapPoint.y, clSnapPoint.z));
                        }
                        clWriter.WriteAttributeString(KeyDataMeasureParam.pntlist.ToString(), string.Join(",", clList));
                    }

                    // スナップ線分 一覧
                    {
                        List<string> clList = new List<string>();
                        VVL_DLINE3 clSnapLine = new VVL_DLINE3();
                        for (uint i = 0; i < clSnapLines.nCount; i++)
                        {
                            clSnapLines.Get(i, clSnapLine);
                            // A line is written as six slash-separated values, the start point
                            // followed by the end point. Load skips any entry that does not split
                            // into exactly six parts.
                            clList.Add(string.Format("{0}/{1}/{2}/{3}/{4}/{5}", clSnapLine.x1, clSnapLine.y1, clSnapLine.z1, clSnapLine.x2, clSnapLine.y2, clSnapLine.z2));
                        }
                        clWriter.WriteAttributeString(KeyDataMeasureParam.linelist.ToString(), string.Join(",", clList));
                    }

                    // スナップベクトル 一覧
                    {
                        List<string> clList = new List<string>();
                        VVL_DVECT3 clSnapVector = new VVL_DVECT3();
                        for (uint i = 0; i < clSnapVectors.nCount; i++)
                        {
                            clSnapVectors.Get(i, clSnapVector);
                            // Vectors use the same three-part layout as points, in u/v/n order,
                            // and Load expects exactly three parts for each entry.
                            clList.Add(string.Format("{0}/{1}/{2}", clSnapVector.u, clSnapVector.v, clSnapVector.n));
                        }
                        clWriter.WriteAttributeString(KeyDataMeasureParam.veclist.ToString(), string.Join(",", clList));
                    }

                    // 距離値 一覧
                    {
                        List<string> clList = new List<string>();
                        for (uint i = 0; i < clDists.nCount; i++)
                        {
                            // Distances are joined with commas like the pick ids, and Load also
                            // drops empty entries for this list.
                            clList.Add(clDists.Get(i).ToString());
                        }
                        clWriter.WriteAttributeString(KeyDataMeasureParam.dislist.ToString(), string.Join(",", clList));
                    }

                    // 「寸法情報」タグ終了
                    clWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// ブックマーク情報 データ メモ情報を書き込み
        /// </summary>
        /// <param name="clWriter">対象のXmlTextWriter</param>
        /// <param name="iEntyId">エントリーID</param>
        private static void WriteData_Data_Memo(XmlTextWriter clWriter, int iEntyId)
        {
            int iResult = -1;

            // メモ情報
            VVL_AnsiString clMemo = new VVL_AnsiString();
            // GetMemoData fills the memo text; without Success no Memo element is written for the
            // entry.
            iResult = Apli_LogData.GetMemoData(iEntyId, clMemo);
            if (iResult == (int)e_Result.Success)
            {
                // 「ブックマークデータアイテム」->「メモ情報」タグ
                {
                    // 「メモ情報」タグ開始
                    clWriter.WriteStartElement(KeyData.Memo.ToString());
                    // The memo goes in as element text, so the writer escapes characters such as <
                    // and & and the reader returns them unescaped.
                    clWriter.WriteString(clMemo.sString);
                    // 「メモ情報」タグ終了
                    clWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// ブックマーク情報 データ 位置情報を書き込み
        /// </summary>
        /// <param name="clWriter">対象のXmlTextWriter</param>
        /// <param name="iEntyId">エントリーID</param>
        private static void WriteData_Data_Pos(XmlTextWriter clWriter, int iEntyId)
        {
            int iResult = -1;

            // 位置情報
            int iPosShow = 0;
            VVL_DPOINT3 clPos = new VVL_DPOINT3();
            VVL_DVECT3 clVec = new VVL_DVECT3();
            // GetPosData returns the show flag through an out parameter and fills a point and a
            // vector; the Pos element is written only on Success.
            iResult = Apli_LogData.GetPosData(iEntyId, out iPosShow, clPos, clVec);
            if (iResult == (int)e_Result.Success)
            {
                // 「ブックマークデータアイテム」->「位置情報」タグ
                {
                    // 「位置情報」タグ開始
                    clWriter.WriteStartElement(KeyData.Pos.ToString());

                    // Load requires all seven attributes, the integer flag and six doubles, before
                    // it stores the position.
                    clWriter.WriteAttributeString(KeyDataPosParam.show.ToString(), iPosShow.ToString());
                    clWriter.WriteAttributeString(KeyDataPosParam.x.ToString(), clPos.x.ToString());
                    clWriter.WriteAttributeString(KeyDataPosParam.y.ToString(), clPos.y.ToString());
                    clWriter.WriteAttributeString(KeyDataPosParam.z.ToString(), clPos.z.ToString());
                    clWriter.WriteAttributeString(KeyDataPosParam.u.ToString(), clVec.u.ToString());
                    clWriter.WriteAttributeString(KeyDataPosParam.v.ToString(), clVec.v.ToString());
                    clWriter.WriteAttributeString(KeyDataPosParam.n.ToString(), clVec.n.ToString());

                    // 「位置情報」タグ終了
                    clWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// ブックマーク情報 データ ボックス情報を書き込み
        /// </summary>
        /// <param name="clWriter">対象のXmlTextWriter</param>
        /// <param name="iEntyId">エントリーID</param>
        private static void WriteData_Data_BoxClip(XmlTextWriter clWriter, int iEntyId)
        {
            int iResult = -1;

            // ボックス情報
            VVL_DPOINT3 clOrigin = new VVL_DPOINT3();
            VVL_DVECT3 clVector = new VVL_DVECT3();
            // GetBoxClipInfo takes the vector before the origin, and SetBoxClipInfo in Load uses
            // the same argument order.
            iResult = Apli_LogData.GetBoxClipInfo(iEntyId, clVector, clOrigin);
            if (iResult == (int)e_Result.Success)
            {
                // 「ブックマークデータアイテム」->「ボックス情報」タグ
                {
                    // 「ボックス情報」タグ開始
                    clWriter.WriteStartElement(KeyData.BoxClip.ToString());

                    // The origin attributes come first in the file, but Load assigns values by
                    // attribute name, so the order of attributes in the file does not matter.
                    clWriter.WriteAttributeString(KeyDataBoxClipParam.x.ToString(), clOrigin.x.ToString());
                    clWriter.WriteAttributeString(KeyDataBoxClipParam.y.ToString(), clOrigin.y.ToString());
                    clWriter.WriteAttributeString(KeyDataBoxClipParam.z.ToString(), clOrigin.z.ToString());
                    clWriter.WriteAttributeString(KeyDataBoxClipParam.u.ToString(), clVector.u.ToString());
                    clWriter.WriteAttributeString(KeyDataBoxClipParam.v.ToString(), clVector.v.ToString());
                    clWriter.WriteAttributeString(KeyDataBoxClipParam.n.ToString(), clVector.n.ToString());

                    // 「ボックス情報」タグ終了
                    clWriter.WriteEndElement();
                }
            }
        }

        #endregion Save

        #region Load

        /// <summary>
        /// ブックマーク情報を読み込む
        /// </summary>
        /// <param name="sPath">ファイルパス</param>
        /// <param name="clListView">読み込み対象</param>
        /// <returns>結果</returns>
        public static bool Load(string sPath, ListView clListView)
        {
            // Error lines are added for sections that could not be read, and warning lines for
            // route names that match no member. The reader methods fill both lists through ref
            // parameters, and the lists are shown together at the end.
            List<string> sErrLog = new List<string>();
            List<string> sWarnLog = new List<string>();
            // A null list view returns false before Apli_LogData is cleared or the file is
            // touched; the list view itself is not read after this check.
            if (clListView == null)
            {
                return false;
            }

            // ブックマーク管理情報クリア
            Apli_LogData.Clear();

            // Apli_LogData has already been cleared here, so the entries that existed before the
            // call are gone even when the file cannot be opened or parsed.
            try
            {
                // XmlTextReader streams the file node by node. A missing file or malformed XML
                // throws, sometimes partway through, and the catch below reports it.
                using (XmlTextReader clReader = new XmlTextReader(sPath))
                {
                    // With no resolver, references to external resources, such as an external DTD,
                    // are not fetched while reading.
                    clReader.XmlResolver = null;
                    while (clReader.Read())
                    {
                        // 「ブックマークデータ」を取得
                        Key eKey = Key.BookMark;
                        // Only element start nodes whose local name exactly matches a Key member
                        // are handled. Enum.TryParse is case-sensitive here, so for example an
                        // element named "data" is skipped like any other unknown node.
                        if (!(clReader.NodeType == XmlNodeType.Element && Enum.TryParse(clReader.LocalName, out eKey)))
                        {
                            continue;
                        }

                        // BookMark, Header and Body fall to the default case and do nothing. The
                        // loop keeps reading and so reaches their children, which is how Info and
                        // Data are found.
                        switch (eKey)
                        {
                            case Key.Info:
                                {
                                    // Info attributes are visited, but the version value does not
                                    // change how the rest of the file is read.
                                    ReadData_Header_Info(clReader);
                                }
                                break;
                            case Key.Data:
                                {
                                    // ReadData_Body_Data reads the Data element up to its end tag,
                                    // so when this loop resumes it continues with the node after
                                    // that element.
                                    ReadData_Body_Data(clReader, ref sErrLog, ref sWarnLog);
                                }
                                break;
                            default:
                                {
                                }
                                break;
                        }
                    }
                    clReader.Close();
                }

                // Errors take precedence over warnings: when any section failed, the warning list
                // is not shown at all.
                if (sErrLog.Count > 0)
                {
                    // At most ten lines are shown. For example, 13 errors keep the first 10 and
                    // gain one ellipsis line, giving 11 lines in the message.
                    if (sErrLog.Count > 10)
                    {
                        sErrLog.RemoveRange(10, sErrLog.Count - 10);
                        sErrLog.Add("…(省略)");
                    }
                    string sMsg = string.Join("\n", sErrLog);

                    // ブックマークの読み込みに失敗しました。{0}
                    MessageBox.Show(string.Format("ブックマークの読み込みに失敗しました。\n{0}", sMsg), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                else if (sWarnLog.Count > 0)
                {
                    // Warnings are trimmed the same way but shown together with the loaded text,
                    // because an unmatched member only leaves that item's member id at its default
                    // and does not fail the section.
                    if (sWarnLog.Count > 10)
                    {
                        sWarnLog.RemoveRange(10, sWarnLog.Count - 10);
                        sWarnLog.Add("…(省略)");
                    }
                    string sMsg = string.Join("\n", sWarnLog);

                    // ブックマークを読み込みました。{0}
                    MessageBox.Show(string.Format("ブックマークを読み込みました。\n{0}", sMsg), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // ブックマークを読み込みました。
                    MessageBox.Show("ブックマークを読み込みました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // ブックマークの読み込みに失敗しました。{0}
                MessageBox.Show(string.Format("ブックマークの読み込みに失敗しました。\n{0}", ex.Message), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Exceptions end here, including the parse exceptions thrown inside the measure
                // list reader. Entries created by CreateLogGroup before the exception stay in
                // Apli_LogData.
                return false;
            }
            // True is returned even when error lines were shown, so only a null list view or an
            // exception gives false.
            return true;
        }

        /// <summary>
        /// ブックマーク情報 ヘッダ情報を読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        private static void ReadData_Header_Info(XmlTextReader clReader)
        {
            // Attributes are visited in document order, and names that do not match a KeyInfoParam
            // member are skipped.
            if (clReader.HasAttributes)
            {
                // MoveToNextAttribute leaves the reader on an attribute, and the caller's next
                // Read moves on to the following node.
                while (clReader.MoveToNextAttribute())
                {
                    KeyInfoParam eParam = KeyInfoParam.version;
                    if (!Enum.TryParse(clReader.Name, out eParam))
                    {
                        continue;
                    }
                    switch (eParam)
                    {
                        // バージョン
                        case KeyInfoParam.version:
                            {
                                // The version text is only placed in a local; no check is made
                                // against the running version.
                                string sValue = clReader.Value;
                                // バージョンが異なる場合はエラーとしない
                            }
                            break;
                        default:
                            {
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// ブックマーク情報 ボディ情報を読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        private static void ReadData_Body_Data(XmlTextReader clReader, ref List<string> sErrLog, ref List<string> sWarnLog)
        {
            // iResult receives the status of CreateLogGroup.
            int iResult = -1;
            // iEntyId stays -1 until CreateLogGroup assigns the id of the newly created entry.
            int iEntyId = -1;
            string sName = "";

            // The attributes are read first because they are only reachable while the reader is on
            // the Data start tag, before any Read moves into the element.
            if (clReader.HasAttributes)
            {
                while (clReader.MoveToNextAttribute())
                {
                    KeyDataParam eParam = KeyDataParam.name;
                    if (!Enum.TryParse(clReader.Name, out eParam))
                    {
                        continue;
                    }
                    switch (eParam)
                    {
                        // 名前
                        case KeyDataParam.name:
                            {
                                sName = clReader.Value;
                            }
                            break;
                        default:
                            {
                            }
                            break;
                    }
                }
            }

            // A missing or empty name falls back to the default bookmark label, so every entry
            // created here has a non-empty name.
            if (sName == "")
            {
                // ブックマーク
                sName = "ブックマーク";
            }

            // ログ情報生成
            VVL_AnsiString clName = new VVL_AnsiString();
            clName.sString = sName;
            // A new bookmark log group is created for each Data element, with -1 as the third
            // argument, and its id comes back through iEntyId. If creation fails the sections are
            // not read here, and the outer loop steps over them because their names are not Key
            // members.
            iResult = Apli_LogData.CreateLogGroup((int)e_Logtype.BookMark, clName, -1, out iEntyId);
            if (iResult != (int)e_Result.Success)
            {
                return;
            }

            // MoveToElement returns from the last attribute to the Data start tag, because
            // IsEmptyElement only gives the answer for the element when the reader is on its start
            // tag.
            clReader.MoveToElement();
            // An empty Data element yields a bookmark with a name and no sections, and it has no
            // end tag, so the loop below must not run.
            if (clReader.IsEmptyElement)
            {
                return;
            }

            // The loop reads until the Data end tag. Text, whitespace, end tags of sections and
            // unknown elements are skipped, and each known section start is handed to its reader.
            while (clReader.Read())
            {
                // 「ブックマークデータアイテム」の終了で終了
                if (clReader.NodeType == XmlNodeType.EndElement &&
                    clReader.LocalName == Key.Data.ToString())
                {
                    break;
                }

                // 「ブックマークデータアイテム」の配下を取得
                KeyData eKey = KeyData.ViewPoint;
                // Only element starts named after a KeyData member are dispatched. The Item
                // elements inside Show are consumed by the Show reader before this loop can see
                // them.
                if (!(clReader.NodeType == XmlNodeType.Element && Enum.TryParse(clReader.LocalName, out eKey)))
                {
                    continue;
                }

                bool bResult = false;
                // Each failed section adds one error line prefixed with the bookmark name. The
                // loop then continues, so the later sections of the same bookmark are still read
                // and stored.
                switch (eKey)
                {
                    case KeyData.ViewPoint:
                        {
                            // The view point reader looks only at attributes and does not move
                            // past the element, so the next Read here continues with whatever
                            // follows the ViewPoint start tag.
                            bResult = ReadData_Body_Data_ViewPoint(clReader, iEntyId);
                            if (!bResult)
                            {
                                sErrLog.Add(string.Format("{0} 視点情報が正常に取得できませんでした。", sName));
                            }
                        }
                        break;
                    case KeyData.Show:
                        {
                            // The Show reader can add warnings for unmatched route names even when
                            // it returns true; those warnings are shown only if no error line
                            // exists.
                            bResult = ReadData_Body_Data_Show(clReader, iEntyId, ref sWarnLog);
                            if (!bResult)
                            {
                                sErrLog.Add(string.Format("{0} 表示情報が正常に取得できませんでした。", sName));
                            }
                        }
                        break;
                    case KeyData.Measure:
                        {
                            // Measure list values that do not parse throw instead of returning
                            // false, so they are not turned into an error line here.
                            bResult = ReadData_Body_Data_Measure(clReader, iEntyId);
                            if (!bResult)
                            {
                                sErrLog.Add(string.Format("{0} 寸法情報が正常に取得できませんでした。", sName));
                            }
                        }
                        break;
                    case KeyData.Memo:
                        {
                            // The memo reader may stop at the first text node, and the Memo end
                            // tag that follows is skipped by this loop because it is not the Data
                            // end tag.
                            bResult = ReadData_Body_Data_Memo(clReader, iEntyId);
                            if (!bResult)
                            {
                                sErrLog.Add(string.Format("{0} メモ情報が正常に取得できませんでした。", sName));
                            }
                        }
                        break;
                    case KeyData.Pos:
                        {
                            // The position reader stores its values only when all seven attributes
                            // parsed, so a partly valid Pos element changes nothing.
                            bResult = ReadData_Body_Data_Pos(clReader, iEntyId);
                            if (!bResult)
                            {
                                sErrLog.Add(string.Format("{0} 位置情報が正常に取得できませんでした。", sName));
                            }
                        }
                        break;
                    case KeyData.BoxClip:
                        {
                            // The box clip reader follows the same all-or-nothing rule as the
                            // other attribute readers.
                            bResult = ReadData_Body_Data_BoxClip(clReader, iEntyId);
                            if (!bResult)
                            {
                                sErrLog.Add(string.Format("{0} ボックス情報が正常に取得できませんでした。", sName));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// ブックマーク情報 ボディ情報 視点情報を読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        /// <param name="iEntyId">エントリーID</param>
        private static bool ReadData_Body_Data_ViewPoint(XmlTextReader clReader, int iEntyId)
        {
            // iResult receives the status of SetViewPointData.
            int iResult = -1;

            int iInversion = 0;
            // bExistFlags holds one flag per KeyDataViewPointParam member, indexed by the enum's
            // integer value. This works because the members are numbered 0 to 9 in declaration
            // order.
            List<bool> bExistFlags = new List<bool>();
            VVL_DPOINT3 clVector = new VVL_DPOINT3();
            VVL_DPOINT3 clRpoint = new VVL_DPOINT3();
            VVL_DVECT3 clUpvec = new VVL_DVECT3();

            // Ten flags are added, one for each name returned by Enum.GetNames, all starting as
            // false.
            for (int i = 0; i < Enum.GetNames(typeof(KeyDataViewPointParam)).Length; i++)
            {
                bExistFlags.Add(false);
            }

            // An element with no attributes skips to the final false, which the caller reports as
            // a view point error.
            if (clReader.HasAttributes)
            {
                while (clReader.MoveToNextAttribute())
                {
                    KeyDataViewPointParam eParam = KeyDataViewPointParam.inversion;
                    // Unknown attribute names are ignored and set no flag, so extra attributes in
                    // the file do not fail the section.
                    if (!Enum.TryParse(clReader.Name, out eParam))
                    {
                        continue;
                    }
                    switch (eParam)
                    {
                        case KeyDataViewPointParam.inversion:
                            {
                                int iValue = 0;
                                // A value that does not parse ends the whole section with false.
                                // Nothing has been stored yet at that point, so values that parsed
                                // before it are discarded as well.
                                if (!Int32.TryParse(clReader.Value, out iValue))
                                {
                                    return false;
                                }
                                iInversion = iValue;
                            }
                            break;
                        case KeyDataViewPointParam.vx:
                            {
                                double dValue = 0;
                                // The doubles are parsed under the current culture, matching how
                                // Save formatted them.
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.x = dValue;
                            }
                            break;
                        case KeyDataViewPointParam.vy:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.y = dValue;
                            }
                            break;
                        case KeyDataViewPointParam.vz:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.z = dValue;
                            }
                            break;
                        case KeyDataViewPointParam.rx:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clRpoint.x = dValue;
                            }
                            break;
                        case KeyDataViewPointParam.ry:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clRpoint.y = dValue;
                            }
                            break;
                        case KeyDataViewPointParam.rz:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clRpoint.z = dValue;
                            }
                            break;
                        case KeyDataViewPointParam.uu:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clUpvec.u = dValue;
                            }
                            break;
                        case KeyDataViewPointParam.uv:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clUpvec.v = dValue;
                            }
                            break;
                        case KeyDataViewPointParam.un:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clUpvec.n = dValue;
                            }
                            break;
                        default:
                            {
                                // Reached only for a parsed value outside the listed members.
                                return false;
                            }
                    }

                    // The flag is set only after the value parsed, so a flag is true exactly when
                    // its attribute was present and valid.
                    bExistFlags[(int)eParam] = true;
                }

                // Data is stored only when all ten flags are set. For example, an element missing
                // un leaves one false flag, and the method returns false without calling the
                // setter.
                if (!bExistFlags.Contains(false))   //足りないタグがなければOK
                {
                    // ログ情報の視点情報を設定
                    iResult = Apli_LogData.SetViewPointData(iEntyId, clVector, clRpoint, clUpvec, iInversion);
                    // A setter failure is reported by the caller in the same way as a missing or
                    // malformed attribute.
                    if (iResult != (int)e_Result.Success)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ブックマーク情報 ボディ情報 表示情報を読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        /// <param name="iEntyId">エントリーID</param>
        private static bool ReadData_Body_Data_Show(XmlTextReader clReader, int iEntyId, ref List<string> sWarnLog)
        {
            // iResult receives the status of SetEditData.
            int iResult = -1;

            // The four lists are filled together, one entry per accepted Item, so index i refers
            // to the same member in each list, as SetEditData expects.
            VVL_LONGs clMemberIds = new VVL_LONGs();
            VVL_LONGs clShows = new VVL_LONGs();
            VVL_LONGs clMats = new VVL_LONGs();
            VVL_LONGs clCols = new VVL_LONGs();
            // An empty Show element has no items and no end tag, so it returns false at once, and
            // the caller reports it as a show error.
            if (clReader.IsEmptyElement)
            {
                return false;
            }
            // The loop reads until the Show end tag. Each Item's attributes are read while the
            // reader stays on that Item, and the next Read moves past it.
            while (clReader.Read())
            {
                // 「表示情報」の終了で終了
                if (clReader.NodeType == XmlNodeType.EndElement &&
                    clReader.LocalName == KeyData.Show.ToString())
                {
                    break;
                }

                // 「表示情報」の配下を取得
                KeyDataShow eKey = KeyDataShow.Item;
                if (!(clReader.NodeType == XmlNodeType.Element && Enum.TryParse(clReader.LocalName, out eKey)))
                {
                    continue;
                }

                switch (eKey)
                {
                    case KeyDataShow.Item:
                        {
                            int iMemberId = 0;
                            int iShow = 0;
                            int iMat = 0;
                            int iCol = 0;
                            // A rejected Item is dropped here without an error line; only the
                            // count of accepted items decides the result below.
                            if (ReadData_Body_Data_ShowItem(clReader, iEntyId, out iMemberId, out iShow, out iMat, out iCol, ref sWarnLog))
                            {
                                clMemberIds.Add(iMemberId);
                                clShows.Add(iShow);
                                clMats.Add(iMat);
                                clCols.Add(iCol);
                            }
                        }
                        break;
                }
            }

            // With no accepted items nothing is stored and false is returned, so a Show element
            // whose items all failed is reported as an error.
            if (clMemberIds.nCount > 0)
            {
                // ログ情報の制限条件を設定
                iResult = Apli_LogData.SetEditData(iEntyId, clMemberIds, clShows, clMats, clCols);
                // On success all accepted items are stored in one call, replacing nothing else on
                // the entry that this reader knows of.
                if (iResult != (int)e_Result.Success)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// ブックマーク情報 ボディ情報 表示情報 表示情報アイテムを読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        /// <param name="iEntyId">エントリーID</param>
        private static bool ReadData_Body_Data_ShowItem(XmlTextReader clReader, int iEntyId, out int iMemberId, out int iShow, out int iMat, out int iCol, ref List<string> sWarnLog)
        {
            // iResult receives the status of the member name lookup.
            int iResult = -1;

            List<bool> bExistFlags = new List<bool>();
            VVL_AnsiString clName = new VVL_AnsiString();

            // The out values are set to zero first so every return path leaves them assigned. The
            // caller uses them only when true is returned.
            iMemberId = 0;
            iShow = 0;
            iMat = 0;
            iCol = 0;

            // Five flags are added, one per KeyDataShowParam member, indexed by the enum values 0
            // to 4.
            for (int i = 0; i < Enum.GetNames(typeof(KeyDataShowParam)).Length; i++)
            {
                bExistFlags.Add(false);
            }

            if (clReader.HasAttributes)
            {
                while (clReader.MoveToNextAttribute())
                {
                    KeyDataShowParam eParam = KeyDataShowParam.member;
                    if (!Enum.TryParse(clReader.Name, out eParam))
                    {
                        continue;
                    }
                    switch (eParam)
                    {
                        // The member attribute's value is not read; its presence alone counts
                        // toward the five required attributes.
                        case KeyDataShowParam.member:
                            {
                            }
                            break;
                        case KeyDataShowParam.route:
                            {
                                // An empty route gives -1, which is also what Save writes when it
                                // found no name for a member id.
                                if (clReader.Value == "")
                                {
                                    // 全体
                                    iMemberId = -1;
                                }
                                else
                                {
                                    // 部材ID取得
                                    clName.sString = clReader.Value;
                                    int iId = 0;
                                    // The route name is looked up in the current model to get the
                                    // member id, so ids always come from the model and never from
                                    // the file.
                                    iResult = Apli_SerchTable.SerchMemberIdFromName(clName, out iId);
                                    // After a failed lookup iMemberId stays 0, and the item is
                                    // still accepted when all five attributes are present.
                                    if (iResult != (int)e_Result.Success)
                                    {
                                        //警告に格納
                                        string sWarn = string.Format("{0} 対象の部材が見つかりませんでした。", clName.sString);
                                        // Each distinct missing name is warned about once, even if
                                        // several items or bookmarks in the file use the same
                                        // name.
                                        if (!sWarnLog.Contains(sWarn))
                                        {
                                            sWarnLog.Add(sWarn);
                                        }
                                    }
                                    else
                                    {
                                        iMemberId = iId;
                                    }
                                }
                            }
                            break;
                        case KeyDataShowParam.show:
                            {
                                int iValue = 0;
                                // show, mat and col must parse as integers; a non-integer rejects
                                // only this item, and the Show reader goes on with the next one.
                                if (!Int32.TryParse(clReader.Value, out iValue))
                                {
                                    return false;
                                }
                                iShow = iValue;
                            }
                            break;
                        case KeyDataShowParam.mat:
                            {
                                int iValue = 0;
                                if (!Int32.TryParse(clReader.Value, out iValue))
                                {
                                    return false;
                                }
                                iMat = iValue;
                            }
                            break;
                        case KeyDataShowParam.col:
                            {
                                int iValue = 0;
                                if (!Int32.TryParse(clReader.Value, out iValue))
                                {
                                    return false;
                                }
                                iCol = iValue;
                            }
                            break;
                        default:
                            {
                                return false;
                            }
                    }

                    // Only attributes that passed their case are marked as seen, so a rejected
                    // value never counts as present.
                    bExistFlags[(int)eParam] = true;
                }

                // True is returned only when all five attributes were seen. For example, an item
                // without col returns false and is left out of the lists.
                if (!bExistFlags.Contains(false))   //足りないタグがなければOK
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ブックマーク情報 ボディ情報 寸法情報を読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        /// <param name="iEntyId">エントリーID</param>
        private static bool ReadData_Body_Data_Measure(XmlTextReader clReader, int iEntyId)
        {
            // iResult receives the status of SetMeasureData.
            int iResult = -1;

            List<bool> bExistFlags = new List<bool>();

            int iMeasureType = 0;
            int iSnap1 = 0;
            int iSnap2 = 0;
            double dAngle = 0;
            double dRadius1 = 0;
            double dRadius2 = 0;
            VVL_LONGs clPickIds = new VVL_LONGs();
            VVL_DPOINT3s clSnapPoints = new VVL_DPOINT3s();
            VVL_DLINE3s clSnapLines = new VVL_DLINE3s();
            VVL_DVECT3s clSnapVectors = new VVL_DVECT3s();
            VVL_DOUBLEs clDists = new VVL_DOUBLEs();
            // One line, one point and one vector buffer are refilled for each parsed entry and
            // added to their list after each fill.
            VVL_DLINE3 clLine3 = new VVL_DLINE3();
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();

            // Eleven flags are added, one per KeyDataMeasureParam member, in the same order as the
            // enum values.
            for (int i = 0; i < Enum.GetNames(typeof(KeyDataMeasureParam)).Length; i++)
            {
                bExistFlags.Add(false);
            }

            if (clReader.HasAttributes)
            {
                while (clReader.MoveToNextAttribute())
                {
                    KeyDataMeasureParam eParam = KeyDataMeasureParam.type;
                    if (!Enum.TryParse(clReader.Name, out eParam))
                    {
                        continue;
                    }
                    switch (eParam)
                    {
                        case KeyDataMeasureParam.type:
                            {
                                int iValue = 0;
                                // The six scalar attributes use TryParse, so a malformed value
                                // returns false and becomes a measure error line rather than an
                                // exception.
                                if (!Int32.TryParse(clReader.Value, out iValue))
                                {
                                    return false;
                                }
                                iMeasureType = iValue;
                            }
                            break;
                        case KeyDataMeasureParam.snap1:
                            {
                                int iValue = 0;
                                if (!Int32.TryParse(clReader.Value, out iValue))
                                {
                                    return false;
                                }
                                iSnap1 = iValue;
                            }
                            break;
                        case KeyDataMeasureParam.snap2:
                            {
                                int iValue = 0;
                                if (!Int32.TryParse(clReader.Value, out iValue))
                                {
                                    return false;
                                }
                                iSnap2 = iValue;
                            }
                            break;
                        case KeyDataMeasureParam.angle:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                dAngle = dValue;
                            }
                            break;
                        case KeyDataMeasureParam.radius1:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                dRadius1 = dValue;
                            }
                            break;
                        case KeyDataMeasureParam.radius2:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                dRadius2 = dValue;
                            }
                            break;
                        case KeyDataMeasureParam.picklist:
                            {
                                // Int32.Parse throws on a malformed entry. That exception
                                // is not caught here and propagates to Load's catch, which aborts
                                // the whole load instead of logging a per-section error.
                                string[] sValues = clReader.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string value in sValues)
                                {
                                    clPickIds.Add(Int32.Parse(value));
                                }
                            }
                            break;
                        case KeyDataMeasureParam.pntlist:
                            {
                                // Unlike picklist, empty entries are kept. An empty attribute
                                // gives one empty entry that splits into a single part and is
                                // skipped, so the list stays empty. Entries with a part count
                                // other than three are skipped, while a part that is not a number
                                // makes Double.Parse throw into Load's catch.
                                string[] sValues = clReader.Value.Split(',');
                                foreach (string value in sValues)
                                {
                                    string[] values = value.Split('/');
                                    if (values.Length != 3)
                                    {
                                        continue;
                                    }
                                    // For example, "1/2/3,4/5/6" adds the points (1, 2, 3) and (4,
                                    // 5, 6) in that order.
                                    clPoint3.x = Double.Parse(values[0]);
                                    clPoint3.y = Double.Parse(values[1]);
                                    clPoint3.z = Double.Parse(values[2]);
                                    clSnapPoints.Add(clPoint3);
                                }
                            }
                            break;
                        case KeyDataMeasureParam.linelist:
                            {
                                string[] sValues = clReader.Value.Split(',');
                                foreach (string value in sValues)
                                {
                                    string[] values = value.Split('/');
                                    // Each line needs six parts, the start x, y, z followed by the
                                    // end x, y, z. For example, "0/0/0/1/0/0" gives a line from
                                    // the origin along x.
                                    if (values.Length != 6)
                                    {
                                        continue;
                                    }
                                    clLine3.x1 = Double.Parse(values[0]); 
                                    clLine3.y1 = Double.Parse(values[1]);
                                    clLine3.z1 = Double.Parse(values[2]);
                                    clLine3.x2 = Double.Parse(values[3]);
                                    clLine3.y2 = Double.Parse(values[4]);
                                    clLine3.z2 = Double.Parse(values[5]);
                                    clSnapLines.Add(clLine3);
                                }
                            }
                            break;
                        case KeyDataMeasureParam.veclist:
                            {
                                string[] sValues = clReader.Value.Split(',');
                                foreach (string value in sValues)
                                {
                                    string[] values = value.Split('/');
                                    // Vectors need three parts in u, v, n order and follow the
                                    // same skipping and throwing rules as points.
                                    if (values.Length != 3)
                                    {
                                        continue;
                                    }
                                    clVect3.u = Double.Parse(values[0]);
                                    clVect3.v = Double.Parse(values[1]);
                                    clVect3.n = Double.Parse(values[2]);
                                    clSnapVectors.Add(clVect3);
                                }
                            }
                            break;
                        case KeyDataMeasureParam.dislist:
                            {
                                // Distances drop empty entries like pick ids, and any entry that
                                // is not a number throws from Double.Parse.
                                string[] sValues = clReader.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string value in sValues)
                                {
                                    clDists.Add(Double.Parse(value));
                                }
                            }
                            break;
                        default:
                            {
                                return false;
                            }
                    }
                    // The flag is set even when a list attribute produced no entries, because an
                    // empty list is a valid value.
                    bExistFlags[(int)eParam] = true;
                }

                // All eleven attributes must be present before SetMeasureData is called; the list
                // contents themselves may be empty.
                if (!bExistFlags.Contains(false))   //足りないタグがなければOK
                {
                    // ログ情報の寸法情報を設定
                    iResult = Apli_LogData.SetMeasureData(iEntyId, iMeasureType, iSnap1, iSnap2, 
                        clPickIds, clSnapPoints, clSnapLines, clSnapVectors, clDists, dAngle, dRadius1, dRadius2);
                    if (iResult != (int)e_Result.Success)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ブックマーク情報 ボディ情報 メモ情報を読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        /// <param name="iEntyId">エントリーID</param>
        private static bool ReadData_Body_Data_Memo(XmlTextReader clReader, int iEntyId)
        {
            // iResult receives the status of ModMemoData.
            int iResult = -1;
            // Only the first text node is used. An empty memo is saved as an empty element and is
            // read back as an empty memo; any other Memo element without text returns false, which
            // Load reports as an error.
            if (clReader.IsEmptyElement)
            {
                iResult = Apli_LogData.ModMemoData(iEntyId, new VVL_AnsiString());
                return iResult == (int)e_Result.Success;
            }
            // The loop reads until the Memo end tag. After the first Text node is stored the
            // method returns at once, and the caller's loop skips the rest of the element.
            while (clReader.Read())
            {
                // 「メモ情報」の終了で終了
                if (clReader.NodeType == XmlNodeType.EndElement &&
                    clReader.LocalName == KeyData.Memo.ToString())
                {
                    break;
                }

                // 「メモ情報」の配下を取得
                if (clReader.NodeType == XmlNodeType.Text)
                {
                    VVL_AnsiString clMemo = new VVL_AnsiString();
                    // The reader returns the text with escapes such as &lt; and &amp; already
                    // turned back into characters.
                    clMemo.sString = clReader.Value;

                    // ログ情報のメモ情報を設定
                    iResult = Apli_LogData.ModMemoData(iEntyId, clMemo);
                    if (iResult != (int)e_Result.Success)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ブックマーク情報 ボディ情報 位置情報を読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        /// <param name="iEntyId">エントリーID</param>
        private static bool ReadData_Body_Data_Pos(XmlTextReader clReader, int iEntyId)
        {
            // iResult receives the status of ModPosData.
            int iResult = -1;

            List<bool> bExistFlags = new List<bool>();

            int iPosShow = 0;
            // x, y and z are stored in clVector and u, v and n in clRpoint, matching the argument
            // order of ModPosData below.
            VVL_DPOINT3 clVector = new VVL_DPOINT3();
            VVL_DVECT3 clRpoint = new VVL_DVECT3();

            // Seven flags are added, one per KeyDataPosParam member, indexed by enum value.
            for (int i = 0; i < Enum.GetNames(typeof(KeyDataPosParam)).Length; i++)
            {
                bExistFlags.Add(false);
            }

            if (clReader.HasAttributes)
            {
                while (clReader.MoveToNextAttribute())
                {
                    KeyDataPosParam eParam = KeyDataPosParam.show;
                    if (!Enum.TryParse(clReader.Name, out eParam))
                    {
                        continue;
                    }
                    switch (eParam)
                    {
                        case KeyDataPosParam.show:
                            {
                                int iValue = 0;
                                // The show flag must parse as an integer, and the remaining six
                                // values must parse as doubles.
                                if (!Int32.TryParse(clReader.Value, out iValue))
                                {
                                    return false;
                                }
                                iPosShow = iValue;
                            }
                            break;
                        case KeyDataPosParam.x:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.x = dValue;
                            }
                            break;
                        case KeyDataPosParam.y:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.y = dValue;
                            }
                            break;
                        case KeyDataPosParam.z:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.z = dValue;
                            }
                            break;
                        case KeyDataPosParam.u:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clRpoint.u = dValue;
                            }
                            break;
                        case KeyDataPosParam.v:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clRpoint.v = dValue;
                            }
                            break;
                        case KeyDataPosParam.n:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clRpoint.n = dValue;
                            }
                            break;
                        default:
                            {
                                return false;
                            }
                    }
                    // Marks the attribute as present only after its value parsed.
                    bExistFlags[(int)eParam] = true;
                }

                // All seven attributes must be present before the position is stored; otherwise
                // false is returned and nothing changes.
                if (!bExistFlags.Contains(false))   //足りないタグがなければOK
                {
                    // ログ情報の位置情報を設定
                    iResult = Apli_LogData.ModPosData(iEntyId, ref iPosShow, clVector, clRpoint);
                    if (iResult != (int)e_Result.Success)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ブックマーク情報 ボディ情報 ボックス情報を読み込み
        /// </summary>
        /// <param name="clReader">対象リーダー</param>
        /// <param name="iEntyId">エントリーID</param>
        private static bool ReadData_Body_Data_BoxClip(XmlTextReader clReader, int iEntyId)
        {
            // iResult receives the status of SetBoxClipInfo.
            int iResult = -1;

            List<bool> bExistFlags = new List<bool>();

            // The origin collects x, y and z, and the vector collects u, v and n.
            VVL_DPOINT3 clOrigin = new VVL_DPOINT3();
            VVL_DVECT3 clVector = new VVL_DVECT3();

            // Six flags are added, one per KeyDataBoxClipParam member, indexed by enum value.
            for (int i = 0; i < Enum.GetNames(typeof(KeyDataBoxClipParam)).Length; i++)
            {
                bExistFlags.Add(false);
            }

            if (clReader.HasAttributes)
            {
                while (clReader.MoveToNextAttribute())
                {
                    KeyDataBoxClipParam eParam = KeyDataBoxClipParam.x;
                    if (!Enum.TryParse(clReader.Name, out eParam))
                    {
                        continue;
                    }
                    switch (eParam)
                    {
                        case KeyDataBoxClipParam.x:
                            {
                                double dValue = 0;
                                // Each of the six values must parse as a double under the current
                                // culture; the first failure ends the section with false.
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clOrigin.x = dValue;
                            }
                            break;
                        case KeyDataBoxClipParam.y:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clOrigin.y = dValue;
                            }
                            break;
                        case KeyDataBoxClipParam.z:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clOrigin.z = dValue;
                            }
                            break;
                        case KeyDataBoxClipParam.u:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.u = dValue;
                            }
                            break;
                        case KeyDataBoxClipParam.v:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.v = dValue;
                            }
                            break;
                        case KeyDataBoxClipParam.n:
                            {
                                double dValue = 0;
                                if (!Double.TryParse(clReader.Value, out dValue))
                                {
                                    return false;
                                }
                                clVector.n = dValue;
                            }
                            break;
                        default:
                            {
                                return false;
                            }
                    }
                    // Marks the attribute as present only after its value parsed.
                    bExistFlags[(int)eParam] = true;
                }

                // All six attributes must be present before the box is stored, and a partly valid
                // element stores nothing.
                if (!bExistFlags.Contains(false))   //足りないタグがなければOK
                {
                    // ログ情報のボックス情報を設定
                    iResult = Apli_LogData.SetBoxClipInfo(iEntyId, clVector, clOrigin);
                    if (iResult != (int)e_Result.Success)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        #endregion Load

        /// <summary>
        /// 各キー
        /// </summary>
        private enum Key
        {
            /// <summary>
            /// ブックマーク情報
            /// </summary>
            BookMark,
            /// <summary>
            /// ブックマーク情報 ヘッダ
            /// </summary>
            Header,
            /// <summary>
            /// ブックマーク情報 ボディ
            /// </summary>
            Body,
            /// <summary>
            /// ブックマーク情報 ヘッダ アプリ情報
            /// </summary>
            Info,
            /// <summary>
            /// ブックマーク情報 ボディ データ
            /// </summary>
            Data,
        }

        /// <summary>
        /// ブックマーク情報ヘッダのキー
        /// </summary>
        private enum KeyInfoParam
        {
            /// <summary>
            /// バージョン
            /// </summary>
            version,
        }

        /// <summary>
        /// ブックマーク情報ボディのデータのキー
        /// </summary>
        private enum KeyDataParam
        {
            /// <summary>
            /// 名前
            /// </summary>
            name,
        }

        /// <summary>
        /// ブックマーク情報ボディのデータのキー
        /// </summary>
        private enum KeyData
        {
            /// <summary>
            /// 視点情報
            /// </summary>
            ViewPoint,
            /// <summary>
            /// 表示情報
            /// </summary>
            Show,
            /// <summary>
            /// 寸法情報
            /// </summary>
            Measure,
            /// <summary>
            /// メモ情報
            /// </summary>
            Memo,
            /// <summary>
            /// 位置情報
            /// </summary>
            Pos,
            /// <summary>
            /// ボックス情報
            /// </summary>
            BoxClip,
        }

        /// <summary>
        /// ブックマーク情報ボディのデータ 視点情報のキー
        /// </summary>
        private enum KeyDataViewPointParam
        {
            /// <summary>
            /// 透視図
            /// </summary>
            inversion,
            /// <summary>
            /// 視線ベクトル X
            /// </summary>
            vx,
            /// <summary>
            /// 視線ベクトル Y
            /// </summary>
            vy,
            /// <summary>
            /// 視線ベクトル Z
            /// </summary>
            vz,
            /// <summary>
            /// 視点 X
            /// </summary>
            rx,
            /// <summary>
            /// 視点 Y
            /// </summary>
            ry,
            /// <summary>
            /// 視点 Z
            /// </summary>
            rz,
            /// <summary>
            /// 画面上方ベクトル X
            /// </summary>
            uu,
            /// <summary>
            /// 画面上方ベクトル Y
            /// </summary>
            uv,
            /// <summary>
            /// 画面上方ベクトル Z
            /// </summary>
            un,
        }

        /// <summary>
        /// ブックマーク情報ボディのデータ 表示情報のキー
        /// </summary>
        private enum KeyDataShow
        {
            /// <summary>
            /// 表示情報 一覧
            /// </summary>
            Item,
        }

        /// <summary>
        /// ブックマーク情報ボディのデータ 表示情報のキー
        /// </summary>
        private enum KeyDataShowParam
        {
            /// <summary>
            /// 部材ID
            /// </summary>
            member,
            /// <summary>
            /// 路線名
            /// </summary>
            route,
            /// <summary>
            /// 表示スイッチ
            /// </summary>
            show,
            /// <summary>
            /// 半透明スイッチ
            /// </summary>
            mat,
            /// <summary>
            /// 濃淡スイッチ
            /// </summary>
            col,
        }

        /// <summary>
        /// ブックマーク情報ボディのデータ 寸法情報のキー
        /// </summary>
        private enum KeyDataMeasureParam
        {
            /// <summary>
            /// 計測タイプ
            /// </summary>
            type,
            /// <summary>
            /// 始点スナップタイプ
            /// </summary>
            snap1,
            /// <summary>
            /// 終点スナップタイプ
            /// </summary>
            snap2,
            /// <summary>
            /// 角度
            /// </summary>
            angle,
            /// <summary>
            /// 半径
            /// </summary>
            radius1,
            /// <summary>
            /// 半径
            /// </summary>
            radius2,
            /// <summary>
            /// ピックリスト
            /// </summary>
            picklist,
            /// <summary>
            /// スナップ点リスト
            /// </summary>
            pntlist,
            /// <summary>
            /// スナップ線分リスト
            /// </summary>
            linelist,
            /// <summary>
            /// スナップベクトルリスト
            /// </summary>
            veclist,
            /// <summary>
            /// 距離値リスト
            /// </summary>
            dislist,
        }

        /// <summary>
        /// ブックマーク情報ボディのデータ 位置情報のキー
        /// </summary>
        private enum KeyDataPosParam
        {
            /// <summary>
            /// 有効フラグ
            /// </summary>
            show,
            /// <summary>
            /// 中心点座標X
            /// </summary>
            x,
            /// <summary>
            /// 中心点座標Y
            /// </summary>
            y,
            /// <summary>
            /// 中心点座標Z
            /// </summary>
            z,
            /// <summary>
            /// 中心点ベクトルU
            /// </summary>
            u,
            /// <summary>
            /// 中心点ベクトルV
            /// </summary>
            v,
            /// <summary>
            /// 中心点ベクトルN
            /// </summary>
            n,
        }

        /// <summary>
        /// ブックマーク情報ボディのデータ ボックス情報のキー
        /// </summary>
        private enum KeyDataBoxClipParam
        {
            /// <summary>
            /// 原点 X
            /// </summary>
            x,
            /// <summary>
            /// 原点 Y
            /// </summary>
            y,
            /// <summary>
            /// 原点 Z
            /// </summary>
            z,
            /// <summary>
            /// 方向ベクトル U
            /// </summary>
            u,
            /// <summary>
            /// 方向ベクトル V
            /// </summary>
            v,
            /// <summary>
            /// 方向ベクトル N
            /// </summary>
            n,
        }
    }

    /// <summary>
    /// Apli_LogData の処理結果
    /// </summary>
    enum e_Result
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        Success = 0,
    }

    /// <summary>
    /// ログデータの種別（FormControl_Log の LOGDATA_TYPE_GROUP と同じ値）
    /// </summary>
    enum e_Logtype
    {
        /// <summary>
        /// ブックマーク
        /// </summary>
        BookMark = 2,
    }
}

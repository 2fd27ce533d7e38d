/*
 * Converts the members of a model into a DXF drawing and checks the layer settings that drawing
 * will use. CheckError runs CheckLayer, which gathers the layers of members in the output area and
 * reports layers named "0" or one name carrying several colours; Output does not call it, so a
 * caller runs it separately. Output sets a viewport from the XY extent of all members. It then
 * sends each member in the output area, by type, to mesh or outline builders and adds 3D face or
 * line entities under a layer chosen for that member, with bar and PC members first turned into a
 * wire and then a solid pipe. After the loop the collected layers become the layer table, the
 * model is saved to the configured path, and progress steps and the names of failed members are
 * reported back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Venus.Entity;

using OBDENOR.Common.Mathematics;
using OBDENOR.Common.MeshCreator;
using OBDENOR.Common.DXF.Model;
using OBDENOR.Common.Entity.Extra;

namespace OBDENOR.MM3D.Control{
	/// <summary>
	/// DXF出力用コントロールクラスです。
	/// </summary>
	public class M3DxfOutputControl : M3OutputControl
	{
		// [public] コンストラクタ // 
		//*********************************************************************
		/// <summary>
        /// すべての引数を設定しない空のコントロールを初期化します。
		/// </summary>
		//*********************************************************************
        public M3DxfOutputControl()
        {
        }

        //*********************************************************************
        /// <summary>
        /// 実行前チェック
        /// </summary>
        /// <param name="inputData">モデルデータ</param>
        /// <returns>エラーメッセージ（警告）</returns>
        //*********************************************************************
        public override string[] CheckError( M3InputData inputData ){
            // Only the layer rules are checked before export.
            return this.CheckLayer( inputData );
        }

        //*********************************************************************
        /// <summary>
        /// レイヤーチェック
        /// 以下の条件に合致しないレイヤーが出力対象であった場合はエラーとして返す
        /// ・レイヤー名0の禁止
        /// ・同一レイヤー名で色が異なる場合の禁止
        /// </summary>
        /// <param name="inputData">モデルデータ</param>
        /// <returns>エラーメッセージ（警告）</returns>
        //*********************************************************************
        private string[] CheckLayer( M3InputData inputData ) {
            // Resolves the active layer group and set with the same calls that Output makes, so
            // the check and the export look layers up against one configuration.
            M3LayerGroup outputLayerGroup = this.GetActiveLayerGroup( inputData.LayerData );
            M3LayerSet outputLayerSet = this.GetActiveLayerSet( outputLayerGroup );

            // 使用されるレイヤーを求める
            List<M3Layer> layers = new List<M3Layer>();
            // Walks every member, but only those listed by full name in the output area reach the
            // layer lookup, and for the five typed branches below only those with a base figure.
            foreach ( MdMemberBase member in inputData.Members ) {
                // Only members inside the output area are checked, the same filter that Output
                // uses.
                if ( !inputData.OutputAreaData.OutputMemberFullNames.Contains( member.FullName ) ) {
                    continue;
                }

                // プレート
                if( member is MdMember ) {
                    // The cast is needed only to reach this type's BaseFigure; the same null test
                    // repeats for each member type below.
                    MdMember        mdMember        = (MdMember)member;

                    // Members without a base figure are skipped, so they cannot raise layer
                    // errors. Types not listed here, such as free members, are not skipped and
                    // still have their layer looked up.
                    if( mdMember.BaseFigure == null ) {
                        continue;
                    }
                 
                // パイプ
                } else if( member is MdPipeMember ) {
                    // Pipe, bar, PC and concrete members follow the plate rule: a null base figure
                    // skips the member here, while Output applies stricter tests such as non-empty
                    // base points or elements.
                    MdPipeMember    mdPipeMember    = (MdPipeMember)member;

                    if( mdPipeMember.BaseFigure == null ) {
                        continue;
                    }

                // BH
                } else if( member is MdBarMember ) {
                    MdBarMember     mdBarMember     = (MdBarMember)member;

                    if( mdBarMember.BaseFigure == null ) {
                        continue;
                    }

                // PC
                } else if( member is MdPcMember ) {
                    MdPcMember      mdPcMember      = (MdPcMember)member;

                    if( mdPcMember.BaseFigure == null ) {
                        continue;
                    }

                // RC
                } else if( member is MdConcMember ) {
                    MdConcMember    mdConcMember    = (MdConcMember)member;

                    if( mdConcMember.BaseFigure == null ) {
                        continue;
                    }

                } 

                // GetMemberLayer is used for every type here, including concrete and free members,
                // for which Output calls GetMemberLayerDxf instead.
                M3Layer layer = this.GetMemberLayer( member, outputLayerGroup, outputLayerSet );

                // A null layer is ignored. Contains runs first, so nulls reach it but are never
                // added.
                if( !layers.Contains( layer ) && layer != null ) {
                    // Keeping the list free of repeats means each layer contributes its value once
                    // to the messages built below, however many members share it.
                    layers.Add( layer );
                }
            }

            // ・レイヤー名0の禁止
            // ・同一レイヤー名で色が異なる場合の禁止
            Dictionary<string, int> layerColors = new Dictionary<string, int>();
            // Holds the LayerValue of every layer whose name is exactly "0"; string.Equals is
            // ordinal and case-sensitive, so names such as " 0" or "00" are not caught.
            List<string> layerNameFors0 = new List<string>();
            // Holds each layer name found with more than one colour, once per name.
            List<string> errLayerNames = new List<string>();
            // Maps each conflicting layer name to the values of all layers sharing that name; it
            // is filled only in the second pass.
            Dictionary<string, List<string>> layerValues = new Dictionary<string, List<string>>();
            int color;

            //レイヤー名をチェック
            foreach ( M3Layer layer in layers ) {
                // レイヤー名0はエラー
                if (layer.LayerName.Equals("0")) {
                    // The layer value is collected, not the name, so the message can point to
                    // which setting uses the forbidden name "0".
                    layerNameFors0.Add(layer.LayerValue);
                }

                // キャッシュディクショナリに同じレイヤー名は存在するか
                if ( layerColors.ContainsKey( layer.LayerName ) ) {

                    // 存在するレイヤーの色は的を得ているか
                    color = layerColors[ layer.LayerName ];
                    // The colour is always compared against the first colour registered for this
                    // name. Each conflicting name is listed only once.
                    if ( !color.Equals( layer.ColorNumber ) && !errLayerNames.Contains( layer.LayerName ) ) {
                        errLayerNames.Add( layer.LayerName );
                    }
                }

                // キャッシュディクショナリにレイヤー名を登録
                if ( !layerColors.ContainsKey( layer.LayerName ) ) {
                    // The first colour for a name is fixed here and never replaced. For example,
                    // three layers named A with colours 1, 3, 1 register 1, flag A at the second
                    // layer, and the third adds nothing.
                    layerColors.Add( layer.LayerName, layer.ColorNumber );
                }
            }

            //キャッシュディクショナリからエラーレイヤーの値を取得
            foreach ( M3Layer layer in layers ) {
                // This second pass lists every layer under a conflicting name, including those
                // whose colour matches the first one; in the example above all three values for A
                // are listed.
                if ( errLayerNames.Contains( layer.LayerName ) ) {
                    // キャッシュディクショナリにキーレイヤー名を登録
                    if ( !layerValues.ContainsKey( layer.LayerName ) ) {
                        layerValues.Add( layer.LayerName, new List<string>() );
                    }
                    // Values stay in list order, which is the order in which members first brought
                    // each layer in.
                    layerValues[ layer.LayerName ].Add( layer.LayerValue );
                }
            }

            // エラーレイヤーをエラーメッセージに変換出力
            StringBuilder summary = new StringBuilder();
            // The short summary and the detailed message are built in parallel.
            StringBuilder detail = new StringBuilder();
            List< string > values;

            // レイヤー名0
            if ( !layerNameFors0.Count.Equals( 0 ) ) {
                // Summary line for the "0" case; the detail text below gets a heading, a line
                // break and a full-width indent before the comma-separated values.
                summary.Append( "・使用できないレイヤー名 0 が設定されています。" );
                detail.Append( "■以下の箇所で使用できないレイヤー名 0 が設定されています。" );
                detail.Append( Environment.NewLine ).Append( "　　" );
                foreach ( string lyaerLName0 in layerNameFors0 ) {
                    // IndexOf finds the first match, so a repeated value gets no separator before
                    // it after its first appearance.
                    if ( !layerNameFors0.IndexOf(lyaerLName0).Equals(0) ) {
                        detail.Append( ", " );
                    }
                    detail.Append( lyaerLName0 );
                }
            }
            
            // 同一レイヤー名で色違い
            if ( !layerValues.Count.Equals( 0 ) ) {
                // A line break separates the two sections only when both are present.
                if ( !layerNameFors0.Count.Equals( 0 ) ) {
                    summary.Append( Environment.NewLine ); 
                    detail.Append( Environment.NewLine );
                }
                // The colour-conflict summary is two lines, the problem and then the request to
                // use one colour per name, and the detail heading repeats the same request.
                summary.Append( "・同一レイヤー名に対して複数の色が設定されています。" ).Append( Environment.NewLine ).Append( "　同一レイヤー名の色は1つに統一してください。" );
                detail.Append( "■以下の箇所で、同一レイヤー名に対して複数の色が設定されています。" ).Append( Environment.NewLine ).Append( "　同一レイヤー名の色は1つに統一してください。" );
                // Each conflicting name gets its own indented line holding the name followed by
                // its comma-separated layer values.
                foreach ( KeyValuePair<string, List< string >> pair3 in layerValues ) {
                    values = pair3.Value;

                    detail.Append( Environment.NewLine ).Append( "　・レイヤー名 " ).Append( pair3.Key ).Append( " ： " );
                    foreach ( string value in values ) {
                        // Same first-index test as for the "0" list, so only the first entry of
                        // each name's list goes without a leading comma.
                        if ( !values.IndexOf(value).Equals(0) ) {
                            detail.Append( ", " );
                        }
                        detail.Append( value );
                    }
                }
            }

            // [0] is the short summary and [1] is the detailed list. Both are empty when no
            // problem was found.
            return new string[] { summary.ToString(), detail.ToString() };
        }

        //*********************************************************************
        /// <summary>
        /// 出力
        /// </summary>
        /// <param name="inputData">モデルデータ</param>
        /// <returns>結果</returns>
        //*********************************************************************
        public override string[] Output( M3InputData inputData ) {
            // Counts progress steps sent so far; it rises once for the viewport, once per member
            // whether exported or not, and once each for the layer table and the save.
            int pCount              = 0;
            // One progress step per member plus 10 spare steps. The spare steps cover the
            // viewport, layer and save stages, and the loop at the end uses up whatever is left.
            int processMaximum      = ( inputData.Members.Count ) + 10;

            // These options are read once and applied to every member; the output type chooses
            // faces or lines for all types, while the bolt and rectangular-hole settings are used
            // only in the plate branch.
            M3OutputType                outputType          = inputData.DxfOutputData.OutputType;
            // When this is Empty no bolt lines are written for any plate.
            M3BoltOutputType            boltOutputType      = inputData.DxfOutputData.BoltOutputType;
            // Only the RectHole value changes which bolt holes get lines; any other value keeps
            // every hole of the group.
            M3RectHoleOutputType        rectHoleOutputType  = inputData.DxfOutputData.RectHoleOutputType;

            // プログレス設定
            this.SetProcessProgress( "", "", 0, processMaximum, ProcessProgressType.Start );

            // 出力レイヤーを取得
            M3LayerGroup    outputLayerGroup    = this.GetActiveLayerGroup( inputData.LayerData );
            // Every member's layer in the loop below is resolved against this group and set.
            M3LayerSet      outputLayerSet      = this.GetActiveLayerSet( outputLayerGroup );

            // DXFモデルを作成
            DXFModel dxfModel = new DXFModel();

            // ビューポートを作成
            OBDENORCoord2D[]    crdZentai   = GetCircumscribedRectangleXY( inputData.Members.ToArray() );
            // Elements 1 and 3 of the rectangle are taken as the lower-left and upper-right
            // corners.
            DXFVPort        dxfVPort    = this.CreateDXFVPort( crdZentai[1], crdZentai[3] );

            // ビューポートを追加
            dxfModel.TablesSection.VPortTable.Viewports.Add( dxfVPort );

            // プログレス設定
            this.SetProcessProgress( "", "", ++pCount, processMaximum, ProcessProgressType.Change );

            // 使用レイヤー
            List<M3Layer>   layers      = new List<M3Layer>();

            // メモリ開放用カウンタ
            int             mCount      = 0;

            // エラー部材
            List<string>    errorMember = new List<string>();

            // ■模型変換
            foreach ( MdMemberBase member in inputData.Members ) {
                // Members outside the output area still advance the progress, so each member uses
                // exactly one of the per-member steps counted in processMaximum.
                if ( !inputData.OutputAreaData.OutputMemberFullNames.Contains( member.FullName ) ) {
                    // プログレス設定
                    this.SetProcessProgress( "", "", ++pCount, processMaximum, ProcessProgressType.Change );
                    continue;
                }

                // メモリ開放
                mCount++;
                // A collection is forced once every 100 exported members, to limit memory held by
                // the meshes built in the loop.
                if ( mCount.Equals( 100 ) ) {
                    System.GC.Collect();
                    mCount = 0;
                }
                
                // プレート
                if( member is MdMember ) {
                    MdMember mdMember = (MdMember)member;

                    // Plates need a base figure with at least one mesh; a plate failing this test
                    // writes nothing and is not listed as an error, though its progress step still
                    // counts after the type branches.
                    if( mdMember.BaseFigure != null && !mdMember.BaseFigure.Meshes.Count.Equals( 0 ) ) {
                      
                    // Any exception while exporting this member is caught, and only the member's
                    // name is recorded. Entities already added to dxfModel for this member before
                    // the failure stay in the file.
                    try {
                        // 出力レイヤーを取得
                        M3Layer outputLayer = this.GetMemberLayer( mdMember, outputLayerGroup, outputLayerSet );
                        // newLayer is a separate instance, so renaming it below leaves the layer
                        // returned by GetMemberLayer as it was.
                        M3Layer newLayer = new M3Layer( outputLayer.LayerName, outputLayer.LayerValue, outputLayer.ColorNumber );
                        // The DXF layer is named after the layer value, not the layer name. When
                        // IsLayerNameCheck is off, each member instead gets its own layer named
                        // from its path, with '\' changed to '_' (e.g. "A\B" becomes "A_B").
                        newLayer.LayerName = outputLayer.LayerValue;

                        // 出力命名を決定
                        string outputFileName;
                        // Plates that have a connect name use it for the per-member layer name, so
                        // connected plates end up sharing one layer.
                        if ( !mdMember.ConnectFullName.Equals( string.Empty ) ) {
                            // The connect name is used only for this layer name; the error list in
                            // the catch still records the plate's FullName.
                            outputFileName = mdMember.ConnectFullName.Replace( "\\", "_" );
                        } else {
                            outputFileName = mdMember.FullName.Replace( "\\", "_" );
                        }
                    
                        // レイヤー名を決定
                        if ( !inputData.DxfOutputData.IsLayerNameCheck ) {
                            // With IsLayerNameCheck on, the layer keeps the setting's LayerValue
                            // as its name, and every member using that setting shares one DXF
                            // layer.
                            newLayer.LayerName = outputFileName;
                        }

                        // This duplicate test uses M3Layer equality. CreateDXFLayers later drops
                        // repeated names again and keeps the first colour it sees.
                        if ( !layers.Contains( newLayer ) ) {
                            layers.Add( newLayer );
                        }

                        // 模型
                        if ( outputType.Equals( M3OutputType.MoldFace ) || outputType.Equals( M3OutputType.FrontBackFace ) || outputType.Equals( M3OutputType.AllFace ) ) {
                            // メッシュ作成
                            McMesh3D[] meshes = this.CreateMeshesOfMember( mdMember, outputType, boltOutputType, rectHoleOutputType );

                            // Each mesh becomes one 3D face; CreateMeshesOfMember receives the
                            // output, bolt and hole options, so which faces and holes appear is
                            // decided there.
                            foreach ( McMesh3D mesh in meshes ) {
                                // Faces carry the layer name and DXFCommon's default colour
                                // number; the layer's own colour is written once in the layer
                                // table after the loop.
                                DXF3DFace dxf3DFace = this.CreateDXF3DFace( mesh, newLayer.LayerName );

                                // DXFに追加
                                dxfModel.EntitiesSection.Entities.Add( dxf3DFace );                              
                            }

                        // アウトライン
                        } else if ( outputType.Equals( M3OutputType.MoldLine ) || outputType.Equals( M3OutputType.FrontBackLine ) || outputType.Equals( M3OutputType.AllLine ) ) {
                            // アウトライン作成
                            McLine3D[] lines = this.CreateOutLinesOfMember( mdMember, outputType, boltOutputType, rectHoleOutputType );

                            // Lines come from CreateOutLinesOfMember with the same three options.
                            // If the output type is neither a face nor a line type, neither branch
                            // runs and only bolt lines, if any, are written for the plate.
                            foreach ( McLine3D line in lines ) {
                                DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName ); 
 
                                // DXFに追加
                                dxfModel.EntitiesSection.Entities.Add( dxfLine );                          
                            }                       
                        }
                      
                        // ボルト線をいれる
                        if ( !boltOutputType.Equals( M3BoltOutputType.Empty ) ) {
                            // Bolt lines are written in both face and line modes, for the selected
                            // holes of every bolt group on the plate.
                            foreach ( MdBoltGroup boltGroup in mdMember.BoltGroups ) {
                                // Front, back and mold points are indexed by PointID. Each hole's
                                // CenterPointID must exist in all three sets, otherwise the lookup
                                // below throws and the whole plate is reported as failed. A
                                // repeated PointID within one set also throws on Add.
                                Dictionary<int, MdPoint> basePoints = new Dictionary<int, MdPoint>();
                                foreach ( MdPoint point in boltGroup.FrontPoints ) {
                                    basePoints.Add( point.PointID, point );
                                }
                                Dictionary<int, MdPoint> meshMainPoints = new Dictionary<int, MdPoint>();
                                foreach ( MdPoint point in boltGroup.BackPoints ) {
                                    meshMainPoints.Add( point.PointID, point );
                                }
                                Dictionary<int, MdPoint> meshSubPoints = new Dictionary<int, MdPoint>();
                                foreach ( MdPoint point in boltGroup.MoldPoints ) {
                                    meshSubPoints.Add( point.PointID, point );
                                }

                                // Without the RectHole setting this list is the group's own holes,
                                // so every hole gets bolt lines.
                                List<MdBoltHole> boltHoles = boltGroup.BoltHoles;

                                // 矩形
                                if ( rectHoleOutputType.Equals( M3RectHoleOutputType.RectHole ) ) {
                                    // 分割ボルト孔群
                                    MdBoltHole[][] divBoltHolesGroup = this.GetDivideBoltHoles( boltGroup );

                                    // In RectHole mode the list is rebuilt from the divided groups
                                    // instead of taken from the bolt group.
                                    boltHoles = new List<MdBoltHole>();

                                    foreach ( MdBoltHole[] divBoltHoles in divBoltHolesGroup ) {
                                        // 矩形孔
                                        if ( divBoltHoles.Length.Equals( 1 ) ) {
                                            // Only groups of exactly one hole are kept. For
                                            // example, groups [h1], [h2, h3] and [h4] leave h1 and
                                            // h4, and h2 and h3 get no bolt lines here.
                                            boltHoles.Add( divBoltHoles[0] );
                                        }
                                    }
                                }

                                foreach ( MdBoltHole hole in boltHoles ) {
                                    // The three coordinates are passed in the order front, back,
                                    // mold, all taken at the hole's CenterPointID.
                                    OBDENORCoord3D[]    coords  = new OBDENORCoord3D[] {    basePoints[hole.CenterPointID].ToOBDENORCoord3D(), 
                                                                                    meshMainPoints[hole.CenterPointID].ToOBDENORCoord3D(),
                                                                                    meshSubPoints[hole.CenterPointID].ToOBDENORCoord3D() 
                                                                               };

                                    // 線を作成
                                    McLine3D[]  lines           = this.CreateBoltHoleLines( coords, hole.Diameter, outputType, boltOutputType, inputData.DxfOutputData.BoltLineShiftLength );

                                    // Each line from CreateBoltHoleLines, built from the hole
                                    // diameter, both output types and BoltLineShiftLength, goes on
                                    // the plate's layer.
                                    foreach ( McLine3D line in lines ) {
                                        // Bolt lines always use colour 7 instead of the default
                                        // colour, whatever the layer colour is.
                                        DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName, 7 ); 

                                        // DXFに追加
                                        dxfModel.EntitiesSection.Entities.Add( dxfLine );  
                                    }
                                }
                            }
                        }

                    } catch {
                        // エラー発生部材
                        errorMember.Add( mdMember.FullName );
                    }

                    }

                // パイプ
                } else if( member is MdPipeMember ) {
                    MdPipeMember mdPipeMember = (MdPipeMember)member;

                    // Pipes with no base points, no elements, or an outside diameter below 0.01
                    // are skipped silently; they are not reported as errors.
                    if( mdPipeMember.BaseFigure != null
                        && !mdPipeMember.BaseFigure.BasePoints.Count.Equals( 0 )
                        && !mdPipeMember.BaseFigure.Elements.Count.Equals( 0 )
                        && !( mdPipeMember.BaseFigure.OutsideDiameter < 0.01 ) ) {
                
                    // Same layer and naming steps as for plates, except that pipes have no connect
                    // name and always use their own full name for the per-member layer.
                    try {
                        // 出力レイヤーを取得
                        M3Layer outputLayer = this.GetMemberLayer( mdPipeMember, outputLayerGroup, outputLayerSet );
                        M3Layer newLayer = new M3Layer( outputLayer.LayerName, outputLayer.LayerValue, outputLayer.ColorNumber );
                        // Naming the layer after LayerValue means two settings that share a value
                        // but differ in LayerName end up as one DXF layer, since CreateDXFLayers
                        // merges by name.
                        newLayer.LayerName = outputLayer.LayerValue;

                        // 出力命名を決定
                        string outputFileName = mdPipeMember.FullName.Replace( "\\", "_" );

                        // レイヤー名を決定
                        if ( !inputData.DxfOutputData.IsLayerNameCheck ) {
                            newLayer.LayerName = outputFileName;
                        }

                        if ( !layers.Contains( newLayer ) ) {
                            layers.Add( newLayer );
                        }

                        // メッシュ作成
                        McMesh3D[] meshes = this.CreateMeshesOfPipeMember( mdPipeMember );

                        // アウトライン
                        if ( outputType.Equals( M3OutputType.MoldLine ) || outputType.Equals( M3OutputType.FrontBackLine ) || outputType.Equals( M3OutputType.AllLine ) ) {
                            // In line mode the pipe is still meshed first, and edges of those
                            // meshes are filtered rather than outlines being built separately.
                            foreach ( McMesh3D mesh in meshes ) {
                                // The mask test passes whenever the FaceOutwardLine bit is set,
                                // even if other bits are set too; lines without it are not
                                // written.
                                foreach ( McLine3D line in mesh.Lines ) {
                                    // パイプ稜線のみ出力
                                    if ( ( line.LineType & McLineTypes.FaceOutwardLine ).Equals( McLineTypes.FaceOutwardLine ) ) {
                                        // Pipe lines use the default colour number, not the colour
                                        // 7 given to bolt lines.
                                        DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName );

                                        // DXFに追加
                                        dxfModel.EntitiesSection.Entities.Add( dxfLine );  
                                    }
                                }
                            }

                        // 模型
                        } else if ( outputType.Equals( M3OutputType.MoldFace ) || outputType.Equals( M3OutputType.FrontBackFace ) || outputType.Equals( M3OutputType.AllFace ) ) {
                            // In face mode every mesh of the pipe becomes one 3D face, with no
                            // line filtering.
                            foreach ( McMesh3D mesh in meshes ) {
                                DXF3DFace dxf3DFace = this.CreateDXF3DFace( mesh, newLayer.LayerName );

                                // DXFに追加
                                dxfModel.EntitiesSection.Entities.Add( dxf3DFace );                              
                            }                       
                        }

                    } catch {
                        // エラー発生部材
                        errorMember.Add( mdPipeMember.FullName );
                    }

                    }

                // BH
                } else if( member is MdBarMember ) {
                    // The bar's base figure and both end shapes are read before the tests because
                    // the end shapes feed the wire conversion below.
                    MdBarMember     mdBarMember     = (MdBarMember)member;
                    MdBarBaseFigure mdBarBaseFigure = mdBarMember.BaseFigure;
                    MdBarEdgeType   endingFigure    = mdBarMember.EndingFigure;
                    MdBarEdgeType   beginningFigure = mdBarMember.BeginningFigure;

                    // Bars need base points and elements but, unlike pipes, have no minimum
                    // outside diameter test.
                    if( mdBarBaseFigure != null
                        && !mdBarBaseFigure.BasePoints.Count.Equals( 0 )
                        && !mdBarBaseFigure.Elements.Count.Equals( 0 ) ) {
                
                    try {
                        // 径
                        double diameter = mdBarBaseFigure.OutsideDiameter;

                        // 出力レイヤーを取得
                        M3Layer outputLayer = this.GetMemberLayer( mdBarMember, outputLayerGroup, outputLayerSet );
                        
                        // Only the bar branch stands in an empty layer when none is found. The
                        // other branches dereference outputLayer directly, and a missing layer
                        // ends up in the catch.
                        if ( outputLayer == null ) {
                            outputLayer = new M3Layer();
                        }

                        M3Layer newLayer = new M3Layer( outputLayer.LayerName, outputLayer.LayerValue, outputLayer.ColorNumber );
                        newLayer.LayerName = outputLayer.LayerValue;

                        // 出力命名を決定
                        string outputFileName = mdBarMember.FullName.Replace( "\\", "_" );

                        // レイヤー名を決定
                        if ( !inputData.DxfOutputData.IsLayerNameCheck ) {
                            // With IsLayerNameCheck off the DXF layer is named from the bar's full
                            // name, while its colour still comes from the setting's ColorNumber.
                            newLayer.LayerName = outputFileName;
                        }

                        if ( !layers.Contains( newLayer ) ) {
                            layers.Add( newLayer );
                        }

                        // 色
                        int colorNumber = 7;
                        if ( outputLayer != null ) {
                            colorNumber = outputLayer.ColorNumber;
                        }
                        // The layer colour becomes a Color only for the intermediate wire; the DXF
                        // entities written below take the default colour number from CreateDXFLine
                        // or CreateDXF3DFace.
                        Color dColor = DXFCommon.ConvertColor( colorNumber );

                        // 面付を作成
                        string id = "M" + 1;
                        // A new M3VenusOutputControl and a new wire are created for each bar, so
                        // no wire state carries over from one bar to the next, even though every
                        // wire gets the id "M1".
                        M3VenusOutputControl design = new M3VenusOutputControl();
                        VnWireMember wire = new VnWireMember( id, mdBarMember.FullName, dColor );
                        // Member properties are attached to the wire first; addWireBase then fills
                        // the wire's base figure from the bar and its end shapes.
                        design.AddProperties( wire, mdBarMember.Properties.ToArray() );
                        // The bar, with its beginning and end shapes, is turned into a wire here.
                        // Its base points and elements are then copied into a solid pipe (inside
                        // diameter 0) for meshing.
                        design.addWireBase( 0, wire, mdBarBaseFigure, beginningFigure, endingFigure );

                        // パイプ部材に変換
                        MdPipeMember mdPipe = new MdPipeMember();

                        mdPipe.BaseFigure.OutsideDiameter = diameter;
                        mdPipe.BaseFigure.InsideDiameter = 0.0;

                        // Points are copied in the wire's order, keeping each wire PointID and its
                        // X, Y and Z.
                        for ( int i = 0; i < wire.BaseFigure.BasePoints.Count; i++ ) {
                            VnRefPoint vnCoord = wire.BaseFigure.BasePoints[i];
                            MdPoint mdCoord = new MdPoint( vnCoord.PointID, vnCoord.X, vnCoord.Y, vnCoord.Z );
                            mdPipe.BaseFigure.BasePoints.Add( mdCoord );
                        }

                        // Element IDs assume the wire points come in path order. A line uses the
                        // points (n, n+1) and moves on by one; an arc uses (n, n+1, n+2) and moves
                        // on by two. For example, line, arc, line gives Line(1,2), Arc(2,3,4),
                        // Line(4,5).
                        int elementID = 1;
                        for ( int i = 0; i < wire.BaseFigure.Elements.Count; i++ ) {
                            VnElement ele = wire.BaseFigure.Elements[i];

                            // Any element that is not a VnLine is treated as an arc and takes
                            // three point IDs.
                            if ( ele is VnLine ) {
                                mdPipe.BaseFigure.Elements.Add( new MdLine( elementID, elementID + 1 ) );
                                elementID++;
                            } else {
                                mdPipe.BaseFigure.Elements.Add( new MdArc( elementID, elementID + 1, elementID + 2 ) );
                                // Advancing by two makes an arc's last point the start point of
                                // the next element.
                                elementID += 2;
                            }
                        }



                        // アウトライン
                        if ( outputType.Equals( M3OutputType.MoldLine ) || outputType.Equals( M3OutputType.FrontBackLine ) || outputType.Equals( M3OutputType.AllLine ) ) {
                            // メッシュ作成
                            McMesh3D[] mBars = this.CreateMeshesOfBarMember( mdPipe );

                            // In line mode the converted pipe is meshed by CreateMeshesOfBarMember
                            // and every line of every mesh is written, without the FaceOutwardLine
                            // filter used for real pipes.
                            foreach ( McMesh3D mBar in mBars ) {
                                foreach ( McLine3D line in mBar.Lines ) {
                                    DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName ); 
 
                                    // DXFに追加
                                    dxfModel.EntitiesSection.Entities.Add( dxfLine );                               
                                }
                            }

                        // 模型
                        } else {
                            // メッシュ作成
                            McMesh3D[] meshes = this.CreateMeshesOfPipeMember( mdPipe );

                            // アウトライン
                            if ( outputType.Equals( M3OutputType.MoldLine ) || outputType.Equals( M3OutputType.FrontBackLine ) || outputType.Equals( M3OutputType.AllLine ) ) {
                                foreach ( McMesh3D mesh in meshes ) {
                                    foreach ( McLine3D line in mesh.Lines ) {
                                        // パイプ稜線のみ出力
                                        if ( ( line.LineType & McLineTypes.FaceOutwardLine ).Equals( McLineTypes.FaceOutwardLine ) ) {
                                            DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName ); 

                                            // DXFに追加
                                            dxfModel.EntitiesSection.Entities.Add( dxfLine );  
                                        }
                                    }
                                }

                            // 模型
                            } else if ( outputType.Equals( M3OutputType.MoldFace ) || outputType.Equals( M3OutputType.FrontBackFace ) || outputType.Equals( M3OutputType.AllFace ) ) {
                                // Only the face types write anything in this branch; any other
                                // output type writes nothing for the bar.
                                foreach ( McMesh3D mesh in meshes ) {
                                    DXF3DFace dxf3DFace = this.CreateDXF3DFace( mesh, newLayer.LayerName );

                                    // DXFに追加
                                    dxfModel.EntitiesSection.Entities.Add( dxf3DFace );                              
                                }                       
                            }
                        }

                    } catch {
                        // エラー発生部材
                        errorMember.Add( mdBarMember.FullName );
                    }

                    }

                // PC
                } else if( member is MdPcMember ) {
                    // PC members go through the same wire-to-pipe conversion as bars, with their
                    // own base figure and default end shapes.
                    MdPcMember      mdPcMember      = (MdPcMember)member;
                    MdBarBaseFigure mdBaseFigure    = mdPcMember.BaseFigure;
                    // PC members have no edge shapes of their own, so default ones are passed to
                    // addWireBase.
                    MdBarEdgeType   endingFigure    = new MdBarEdgeType();
                    MdBarEdgeType   beginningFigure = new MdBarEdgeType();

                    if( mdBaseFigure != null
                        && !mdBaseFigure.BasePoints.Count.Equals( 0 )
                        && !mdBaseFigure.Elements.Count.Equals( 0 ) ) {
                
                    try {
                        // 径
                        double diameter = mdBaseFigure.OutsideDiameter;

                        // 出力レイヤーを取得
                        M3Layer outputLayer = this.GetMemberLayer( mdPcMember, outputLayerGroup, outputLayerSet );
                        M3Layer newLayer = new M3Layer( outputLayer.LayerName, outputLayer.LayerValue, outputLayer.ColorNumber );
                        newLayer.LayerName = outputLayer.LayerValue;
                        
                        // 出力命名を決定
                        string outputFileName = mdPcMember.FullName.Replace( "\\", "_" );

                        // レイヤー名を決定
                        if ( !inputData.DxfOutputData.IsLayerNameCheck ) {
                            newLayer.LayerName = outputFileName;
                        }

                        if ( !layers.Contains( newLayer ) ) {
                            layers.Add( newLayer );
                        }

                        // 色
                        int colorNumber = 7;
                        if ( outputLayer != null ) {
                            colorNumber = outputLayer.ColorNumber;
                        }
                        Color dColor = DXFCommon.ConvertColor( colorNumber );

                        // 面付を作成
                        string id = "M" + 1;
                        M3VenusOutputControl design = new M3VenusOutputControl();
                        VnWireMember wire = new VnWireMember( id, mdPcMember.FullName, dColor );
                        design.AddProperties( wire, mdPcMember.Properties.ToArray() );
                        design.addWireBase( 0, wire, mdBaseFigure, beginningFigure, endingFigure );

                        // パイプ部材に変換
                        MdPipeMember mdPipe = new MdPipeMember();

                        // As for bars, the outside diameter of the base figure is kept and the
                        // inside diameter is set to 0.
                        mdPipe.BaseFigure.OutsideDiameter = diameter;
                        mdPipe.BaseFigure.InsideDiameter = 0.0;

                        for ( int i = 0; i < wire.BaseFigure.BasePoints.Count; i++ ) {
                            VnRefPoint vnCoord = wire.BaseFigure.BasePoints[i];
                            MdPoint mdCoord = new MdPoint( vnCoord.PointID, vnCoord.X, vnCoord.Y, vnCoord.Z );
                            mdPipe.BaseFigure.BasePoints.Add( mdCoord );
                        }

                        // Numbering restarts at 1 for every member, following the same line and
                        // arc rule as the bar branch.
                        int elementID = 1;
                        for ( int i = 0; i < wire.BaseFigure.Elements.Count; i++ ) {
                            VnElement ele = wire.BaseFigure.Elements[i];

                            if ( ele is VnLine ) {
                                mdPipe.BaseFigure.Elements.Add( new MdLine( elementID, elementID + 1 ) );
                                elementID++;
                            } else {
                                mdPipe.BaseFigure.Elements.Add( new MdArc( elementID, elementID + 1, elementID + 2 ) );
                                elementID += 2;
                            }
                        }

                        // アウトライン
                        if ( outputType.Equals( M3OutputType.MoldLine ) || outputType.Equals( M3OutputType.FrontBackLine ) || outputType.Equals( M3OutputType.AllLine ) ) {
                            // メッシュ作成
                            McMesh3D[] mBars = this.CreateMeshesOfBarMember( mdPipe );

                            // Line mode writes every line of every mesh, as for bars.
                            foreach ( McMesh3D mBar in mBars ) {
                                foreach ( McLine3D line in mBar.Lines ) {
                                    DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName ); 

                                    // DXFに追加
                                    dxfModel.EntitiesSection.Entities.Add( dxfLine );                              
                                }
                            }

                        // 模型
                        } else {
                            // メッシュ作成
                            McMesh3D[] meshes = this.CreateMeshesOfPipeMember( mdPipe );

                            // アウトライン
                            if ( outputType.Equals( M3OutputType.MoldLine ) || outputType.Equals( M3OutputType.FrontBackLine ) || outputType.Equals( M3OutputType.AllLine ) ) {
                                foreach ( McMesh3D mesh in meshes ) {
                                    foreach ( McLine3D line in mesh.Lines ) {
                                        // パイプ稜線のみ出力
                                        if ( ( line.LineType & McLineTypes.FaceOutwardLine ).Equals( McLineTypes.FaceOutwardLine ) ) {
                                            DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName );

                                            // DXFに追加
                                            dxfModel.EntitiesSection.Entities.Add( dxfLine );  
                                        }
                                    }
                                }

                            // 模型
                            } else if ( outputType.Equals( M3OutputType.MoldFace ) || outputType.Equals( M3OutputType.FrontBackFace ) || outputType.Equals( M3OutputType.AllFace ) ) {
                                foreach ( McMesh3D mesh in meshes ) {
                                    DXF3DFace dxf3DFace = this.CreateDXF3DFace( mesh, newLayer.LayerName );

                                    // DXFに追加
                                    dxfModel.EntitiesSection.Entities.Add( dxf3DFace );                              
                                }                       
                            }
                        }

                    } catch {
                        // エラー発生部材
                        errorMember.Add( mdPcMember.FullName );
                    }

                    }

                // RC
                } else if( member is MdConcMember ) {
                    MdConcMember mdConcMember = (MdConcMember)member;

                    // Concrete members need only a non-null base figure; no point or element
                    // counts are tested before meshing.
                    if( mdConcMember.BaseFigure != null ) {
                
                    try {
                        // 出力レイヤーを取得
                        M3Layer outputLayer = this.GetMemberLayerDxf( mdConcMember, outputLayerGroup, outputLayerSet );
                        // Concrete and free members resolve their layer with GetMemberLayerDxf
                        // rather than GetMemberLayer.
                        M3Layer newLayer = new M3Layer( outputLayer.LayerName, outputLayer.LayerValue, outputLayer.ColorNumber );
                        newLayer.LayerName = outputLayer.LayerValue;

                        // 出力命名を決定
                        string outputFileName = mdConcMember.FullName.Replace( "\\", "_" );

                        // レイヤー名を決定
                        if ( !inputData.DxfOutputData.IsLayerNameCheck ) {
                            newLayer.LayerName = outputFileName;
                        }

                        if ( !layers.Contains( newLayer ) ) {
                            layers.Add( newLayer );
                        }

                        // 模型
                        if ( outputType.Equals( M3OutputType.MoldFace ) || outputType.Equals( M3OutputType.FrontBackFace ) || outputType.Equals( M3OutputType.AllFace ) ) {
                            // メッシュ作成
                            McMesh3D[][] meshGroups = this.CreateMeshesOfConcMember( mdConcMember, "" );

                            // CreateMeshesOfConcMember returns groups of meshes, and each mesh in
                            // each group becomes one face.
                            foreach ( McMesh3D[] meshGroup in meshGroups ) {
                                foreach ( McMesh3D mesh in meshGroup ) {
                                    if ( inputData.DxfOutputData.IsXOutCheck ) {
                                        // When IsXOutCheck is set, concrete faces are written with
                                        // reversed winding; every other member type always uses
                                        // the normal winding.
                                        DXF3DFace dxf3DFace = this.CreateDXF3DFaceRev( mesh, newLayer.LayerName );
                                        // DXFに追加
                                        dxfModel.EntitiesSection.Entities.Add( dxf3DFace );  
                                    } else {
                                        DXF3DFace dxf3DFace = this.CreateDXF3DFace( mesh, newLayer.LayerName );
                                        // DXFに追加
                                        dxfModel.EntitiesSection.Entities.Add( dxf3DFace );  
                                    }
                                }
                            }


                        // アウトライン
                        } else if ( outputType.Equals( M3OutputType.MoldLine ) || outputType.Equals( M3OutputType.FrontBackLine ) || outputType.Equals( M3OutputType.AllLine ) ) {
                            // アウトライン作成
                            McLine3D[] lines = this.CreateOutLinesOfConcMember( mdConcMember  );

                            // Outline mode uses CreateOutLinesOfConcMember, which takes none of
                            // the output, bolt or hole options.
                            foreach ( McLine3D line in lines ) {
                                DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName ); 
 
                                // DXFに追加
                                dxfModel.EntitiesSection.Entities.Add( dxfLine );                          
                            }                       
                        }

                    } catch {
                        // エラー発生部材
                        errorMember.Add( mdConcMember.FullName );
                    }

                    }

                // Free
                } else if( member is MdFreeMember ) {
                    MdFreeMember mdFreeMember = (MdFreeMember)member;

                    // Free members follow the concrete path, with a null base figure as the only
                    // skip test.
                    if( mdFreeMember.BaseFigure != null ) {
                
                    try {
                        // 出力レイヤーを取得
                        M3Layer outputLayer = this.GetMemberLayerDxf( mdFreeMember, outputLayerGroup, outputLayerSet );
                        M3Layer newLayer = new M3Layer( outputLayer.LayerName, outputLayer.LayerValue, outputLayer.ColorNumber );
                        newLayer.LayerName = outputLayer.LayerValue;

                        // 出力命名を決定
                        string outputFileName = mdFreeMember.FullName.Replace( "\\", "_" );

                        // レイヤー名を決定
                        if ( !inputData.DxfOutputData.IsLayerNameCheck ) {
                            newLayer.LayerName = outputFileName;
                        }

                        if ( !layers.Contains( newLayer ) ) {
                            layers.Add( newLayer );
                        }

                        // 模型
                        if ( outputType.Equals( M3OutputType.MoldFace ) || outputType.Equals( M3OutputType.FrontBackFace ) || outputType.Equals( M3OutputType.AllFace ) ) {
                            // メッシュ作成
                            McMesh3D[][] meshGroups = this.CreateMeshesOfFreeMember( mdFreeMember );

                            foreach ( McMesh3D[] meshGroup in meshGroups ) {
                                foreach ( McMesh3D mesh in meshGroup ) {
                                    // Free member faces use the normal winding whatever
                                    // IsXOutCheck is set to.
                                    DXF3DFace dxf3DFace = this.CreateDXF3DFace( mesh, newLayer.LayerName );

                                    // DXFに追加
                                    dxfModel.EntitiesSection.Entities.Add( dxf3DFace );                              
                                }
                            }


                        // アウトライン
                        } else if ( outputType.Equals( M3OutputType.MoldLine ) || outputType.Equals( M3OutputType.FrontBackLine ) || outputType.Equals( M3OutputType.AllLine ) ) {
                            // アウトライン作成
                            McLine3D[] lines = this.CreateOutLinesOfFreeMember( mdFreeMember  );

                            foreach ( McLine3D line in lines ) {
                                DXFLine dxfLine = this.CreateDXFLine( line, newLayer.LayerName ); 
 
                                // DXFに追加
                                dxfModel.EntitiesSection.Entities.Add( dxfLine );                          
                            }                       
                        }

                    } catch {
                        // エラー発生部材
                        errorMember.Add( mdFreeMember.FullName );
                    }

                    }
                }

                // プログレス設定
                this.SetProcessProgress( "", "", ++pCount, processMaximum, ProcessProgressType.Change );
            }

            // メモリ開放
            System.GC.Collect();

            // ■レイヤー作成
            DXFLayer[] dxfLayers = CreateDXFLayers( layers.ToArray() );

            // レイヤーをDXFに追加
            dxfModel.TablesSection.LayerTable.Layers.AddRange( dxfLayers );

            // プログレス設定
            this.SetProcessProgress( "", "", ++pCount, processMaximum, ProcessProgressType.Change );

            // ■出力
            dxfModel.Save( inputData.DxfOutputData.OutputFilePathName );

            // プログレス設定
            this.SetProcessProgress( "", "", ++pCount, processMaximum, ProcessProgressType.Change );
            // Moves the progress through every step that was not used, so the bar reaches its
            // maximum before it is reset.
            for ( int i = ( pCount + 1 ); i < processMaximum; i++ ) {
                // For example, with 50 members processMaximum is 60: the viewport gives 1, the
                // members bring pCount to 51, the layer table 52 and the save 53, and this loop
                // then sends 54 through 59.
                this.SetProcessProgress( "", "", i, processMaximum, ProcessProgressType.Change );
            }
            // Sending End with 0 closes the progress sequence that Start opened.
            this.SetProcessProgress( "", "", 0, processMaximum, ProcessProgressType.End );

            string[] message = new string[]{ string.Empty, string.Empty };
            // Both strings stay empty when no member failed. Otherwise [0] is the short notice and
            // [1] lists the failed members.
            if ( !errorMember.Count.Equals( 0 ) ) {
                // The short notice tells the user that the export finished but some members
                // failed, and points to the details for the list.
                message[0] = "出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "エラー部材箇所は、詳細ボタンで確認してください。";

                StringBuilder sb = new StringBuilder();
                sb.Append("エラーが発生した部材は、以下の通りです。");
                foreach ( string mName in errorMember ) {
                    // Each failed member's full name goes on its own line, indented with a
                    // full-width space, in the order the members were processed.
                    sb.Append( Environment.NewLine ).Append( "　" ).Append( mName );
                }
                message[1] = sb.ToString();
            }

            return message;
        }

        //*********************************************************************
        /// <summary>
        /// 対象全体を囲む二次元の基本矩形を求めます。
        /// </summary>
        /// <param name="members"></param>
        /// <returns></returns>
        //*********************************************************************
        private OBDENORCoord2D[] GetCircumscribedRectangleXY( MdMemberBase[] members ) {
            
            // Only X and Y of each point are kept, so Z is ignored and the rectangle is the
            // plan-view extent of the points.
            List<OBDENORCoord2D> coords = new List<OBDENORCoord2D>();

            // Every member is included, not only those in the output area, so the viewport covers
            // the whole model even when only part of it is exported.
            foreach ( MdMemberBase member in members ) {
                // プレート
                if( member is MdMember ) {
                    MdMember mdMember = (MdMember)member;

                    if ( mdMember.BaseFigure != null ) {
                        // Plates contribute their mold points; every other type below contributes
                        // its base points.
                        foreach ( MdPoint bPoint in mdMember.BaseFigure.MoldPoints ) {
                            coords.Add( new OBDENORCoord2D( bPoint.X, bPoint.Y ) );
                        }
                    }
                  
                // パイプ
                } else if( member is MdPipeMember ) {
                    MdPipeMember mdMember = (MdPipeMember)member;

                    if ( mdMember.BaseFigure != null ) {
                        foreach ( MdPoint bPoint in mdMember.BaseFigure.BasePoints ) {
                            coords.Add( new OBDENORCoord2D( bPoint.X, bPoint.Y ) );
                        }
                    }

                // BH
                } else if( member is MdBarMember ) {
                    MdBarMember mdMember = (MdBarMember)member;

                    if ( mdMember.BaseFigure != null ) {
                        // Bar and PC base points are read as MdPoint3DR, and only their X and Y
                        // are kept.
                        foreach ( MdPoint3DR bPoint in mdMember.BaseFigure.BasePoints ) {
                            coords.Add( new OBDENORCoord2D( bPoint.X, bPoint.Y ) );
                        }
                    }

                // PC
                } else if( member is MdPcMember ) {
                    MdPcMember mdMember = (MdPcMember)member;

                    if ( mdMember.BaseFigure != null ) {
                        foreach ( MdPoint3DR bPoint in mdMember.BaseFigure.BasePoints ) {
                            coords.Add( new OBDENORCoord2D( bPoint.X, bPoint.Y ) );
                        }
                    }

                // RC
                } else if( member is MdConcMember ) {
                    MdConcMember mdMember = (MdConcMember)member;

                    if ( mdMember.BaseFigure != null ) {
                        foreach ( MdPoint bPoint in mdMember.BaseFigure.BasePoints ) {
                            coords.Add( new OBDENORCoord2D( bPoint.X, bPoint.Y ) );
                        }
                    }

                // Free
                } else if( member is MdFreeMember ) {
                    MdFreeMember mdMember = (MdFreeMember)member;

                    if ( mdMember.BaseFigure != null ) {
                        foreach ( MdPoint bPoint in mdMember.BaseFigure.BasePoints ) {
                            coords.Add( new OBDENORCoord2D( bPoint.X, bPoint.Y ) );
                        }
                    }
                }
            }

            // 全体の矩形座標を求める
            OBDENORCoord2D[] rect = IxvaBexBase.GetCircumscribedRectangle( coords.ToArray() );

            return rect;
        }

        //*********************************************************************
        /// <summary>
        /// レイヤーを作成
        /// </summary>
        /// <param name="layers">レイヤー</param>
        /// <returns>DxfLayers</returns>
        //*********************************************************************
        private DXFLayer[] CreateDXFLayers( M3Layer[] layers ) {
            // Builds one layer table entry per distinct name, in the order the layers were
            // collected during export.
            List<DXFLayer>  dxfLayers   = new List<DXFLayer>();
            List<string>    names       = new List<string>();

            // レイヤーを登録
            foreach ( M3Layer layer in layers ) {
                // Only the first layer seen for each name is written, so its colour is the one
                // that wins. CheckLayer warns beforehand when colours differ.
                if ( !names.Contains( layer.LayerName ) ) {
                    // Each entry is switched on and uses DXFCommon's default line type name.
                    DXFLayer dxfLayer = new DXFLayer( layer.LayerName, LayerFlagTypes.On, layer.ColorNumber, DXFCommon.GetDefaultLineTypeName() );
                    dxfLayers.Add( dxfLayer );
                    // Recording the name makes every later layer with the same name get skipped.
                    names.Add( layer.LayerName );
                }
            }

            return dxfLayers.ToArray();
        }

        //*********************************************************************
        /// <summary>
        /// ビューポートを作成します。
        /// </summary>
        /// <param name="crdLeftBottom">左下座標</param>
        /// <param name="crdRightTop">右上座標</param>
        /// <returns>結果</returns>
        //*********************************************************************
        private DXFVPort CreateDXFVPort( OBDENORCoord2D crdLeftBottom, OBDENORCoord2D crdRightTop ) {
            //ビュー中心の座標の設定
            double viewCenterX    = ( crdRightTop.X + crdLeftBottom.X ) * 0.5;    
            // For example, corners (0, 0) and (100, 40) give a view centre of (50, 20).
            double viewCenterY    = ( crdRightTop.Y + crdLeftBottom.Y ) * 0.5;
            DXFCoord2D viewCenterPosition = new DXFCoord2D( viewCenterX, viewCenterY );

            //ビューの高さ設定
            double lengthX  = crdRightTop.X - crdLeftBottom.X;
            double lengthY  = crdRightTop.Y - crdLeftBottom.Y;
            // The view height is the larger side times 1.2, for a margin. For example, a 100 x 40
            // extent gives a height of 120.
            double viewHeight = lengthX;
            
            // lengthX is kept unless lengthY is strictly larger, so a square extent uses lengthX.
            if ( lengthX < lengthY ) {
                viewHeight = lengthY;
            }
            
            viewHeight = viewHeight * 1.2;

            //ビューポートを作成
            DXFVPort vport 
                = new DXFVPort( null, TableItemFlagTypes.Empty, 
                                viewCenterPosition, viewHeight );

            return vport;
        }

        //*********************************************************************
        /// <summary>
        /// 3D面から3次元面データを作成します。
        /// </summary>
        /// <param name="mesh">メッシュ</param>
        /// <param name="layerName">レイヤー</param>
        /// <returns>DXF30Face</returns>
        //*********************************************************************
        private DXF3DFace CreateDXF3DFace( McMesh3D mesh, string layerName ) {
            // Each line's start point becomes a vertex, so the face's corners follow the order of
            // the mesh's lines.
            List<DXFCoord3D>    points      = new List<DXFCoord3D>();
                    
            foreach ( McLine3D line in mesh.Lines ) {
                DXFCoord3D coord = new DXFCoord3D( line.StartPoint.X, line.StartPoint.Y, line.StartPoint.Z );;
                points.Add( coord );
            }

            // 三角は補足する
            if ( points.Count.Equals( 3 ) ) {
                // A triangle becomes a four-vertex face with its third vertex repeated: start
                // points p1, p2, p3 give p1, p2, p3, p3.
                DXFCoord3D coord = points[2];
                points.Add( new DXFCoord3D( coord.X, coord.Y, coord.Z ) );
            }

            // エッジ表示フラグを設定
            EdgeVisibleTypes evt = EdgeVisibleTypes.AllVisible;
            // Loops over the mesh lines, so flag index i belongs to the edge that starts at vertex
            // i + 1.
            for ( int i = 0; i < mesh.Lines.Count; i++ ) {
                McLine3D line = mesh.Lines[i];
                // An edge gets a flag only when it is neither a boundary line nor a pipe edge
                // line. Only the first four edges map to the four face-edge flags; any later edges
                // set no flag.
                if ( ( line.LineType & ( McLineTypes.FaceMemberOutwardLine_OnlyFace | McLineTypes.FaceOutwardLine ) ).Equals( McLineTypes.Empty ) ) {
                    // For example, if only the line at index 1 has neither boundary bit, the flags
                    // are AllVisible combined with Edge2NotVisible.
                    if ( i.Equals( 0 ) ) {
                        evt = evt | EdgeVisibleTypes.Edge1NotVisible;
                    } else if ( i.Equals( 1 ) ) {
                        evt = evt | EdgeVisibleTypes.Edge2NotVisible;
                    } else if ( i.Equals( 2 ) ) {
                        evt = evt | EdgeVisibleTypes.Edge3NotVisible;
                    } else if ( i.Equals( 3 ) ) {
                        evt = evt | EdgeVisibleTypes.Edge4NotVisible;
                    }
                }
            }
            // A triangle's third edge ends the face, but after padding the fourth vertex repeats
            // the third, so the closing edge runs from vertex 4 back to 1. Copying the 3-to-4 flag
            // onto 4-to-1 keeps that closing edge visible.
            if ( mesh.Lines.Count.Equals( 3 ) && ( evt & EdgeVisibleTypes.Edge3NotVisible ).Equals( EdgeVisibleTypes.Edge3NotVisible ) ) {
                evt = evt | EdgeVisibleTypes.Edge4NotVisible;
            }

            // DXF面を作成
            DXF3DFace dxf3DFace = new DXF3DFace( points[0], points[1], points[2], points[3], layerName, DXFCommon.GetDefaultColorNumber(), null, evt );
            // Only points[0] to points[3] are used, so a mesh with more than four lines keeps its
            // first four vertices; one with fewer than three lines leaves points[3] missing, which
            // throws and, inside Output, marks the member as failed.
            return dxf3DFace;
        }

        //*********************************************************************
        /// <summary>
        /// 3D面から頂点順を反転した3次元面データを作成します。
        /// </summary>
        /// <param name="mesh">メッシュ</param>
        /// <param name="layerName">レイヤー</param>
        /// <returns>DXF30Face</returns>
        //*********************************************************************
        private DXF3DFace CreateDXF3DFaceRev( McMesh3D mesh, string layerName ) {
            // Vertices and edge flags are built exactly as in CreateDXF3DFace; only the vertex
            // order handed to the face differs.
            List<DXFCoord3D>    points      = new List<DXFCoord3D>();
                    
            foreach ( McLine3D line in mesh.Lines ) {
                DXFCoord3D coord = new DXFCoord3D( line.StartPoint.X, line.StartPoint.Y, line.StartPoint.Z );;
                points.Add( coord );
            }

            // 三角は補足する
            if ( points.Count.Equals( 3 ) ) {
                DXFCoord3D coord = points[2];
                points.Add( new DXFCoord3D( coord.X, coord.Y, coord.Z ) );
            }

            // エッジ表示フラグを設定
            EdgeVisibleTypes evt = EdgeVisibleTypes.AllVisible;
            for ( int i = 0; i < mesh.Lines.Count; i++ ) {
                McLine3D line = mesh.Lines[i];
                if ( ( line.LineType & ( McLineTypes.FaceMemberOutwardLine_OnlyFace | McLineTypes.FaceOutwardLine ) ).Equals( McLineTypes.Empty ) ) {
                    if ( i.Equals( 0 ) ) {
                        evt = evt | EdgeVisibleTypes.Edge1NotVisible;
                    } else if ( i.Equals( 1 ) ) {
                        evt = evt | EdgeVisibleTypes.Edge2NotVisible;
                    } else if ( i.Equals( 2 ) ) {
                        evt = evt | EdgeVisibleTypes.Edge3NotVisible;
                    } else if ( i.Equals( 3 ) ) {
                        evt = evt | EdgeVisibleTypes.Edge4NotVisible;
                    }
                }
            }
            // Same triangle rule as in CreateDXF3DFace: the 3-to-4 flag is copied onto the closing
            // edge 4-to-1.
            if ( mesh.Lines.Count.Equals( 3 ) && ( evt & EdgeVisibleTypes.Edge3NotVisible ).Equals( EdgeVisibleTypes.Edge3NotVisible ) ) {
                evt = evt | EdgeVisibleTypes.Edge4NotVisible;
            }

            // DXF面を作成
            DXF3DFace dxf3DFace = new DXF3DFace( points[3], points[2], points[1], points[0], layerName, DXFCommon.GetDefaultColorNumber(), null, evt );
            // The face gets the vertices last to first. For a triangle p1, p2, p3 padded to p1,
            // p2, p3, p3, the reversed face is p3, p3, p2, p1.
            return dxf3DFace;
        }

        //*********************************************************************
        /// <summary>
        /// 3次元線データからDXF線データを作成します。
        /// </summary>
        /// <param name="line">3次元線</param>
        /// <param name="layerName">レイヤー名</param>
        /// <returns>DXFLine</returns>
        //*********************************************************************
        private DXFLine CreateDXFLine( McLine3D line, string layerName ) {
            // Member geometry uses this form with the default colour number; bolt lines call the
            // three-argument form with colour 7.
            return CreateDXFLine( line, layerName, DXFCommon.GetDefaultColorNumber() );
        }

        //*********************************************************************
        /// <summary>
        /// 3次元線データからDXF線データを作成します。
        /// </summary>
        /// <param name="line">3次元線</param>
        /// <param name="layerName">レイヤー名</param>
        /// <param name="colorNumber">色番号</param>
        /// <returns>DXFLine</returns>
        //*********************************************************************
        private DXFLine CreateDXFLine( McLine3D line, string layerName, int colorNumber ) {
            // Start and end points are copied into DXF coordinates, and the line is built on the
            // given layer with the given colour, with null as its last constructor argument.
            McPoint3D s = line.StartPoint;
            McPoint3D e = line.EndPoint;
            DXFCoord3D s3 = new DXFCoord3D( s.X, s.Y, s.Z );
            DXFCoord3D e3 = new DXFCoord3D( e.X, e.Y, e.Z );
            
            return new DXFLine( s3, e3, layerName, colorNumber, null );
        }
    }
}

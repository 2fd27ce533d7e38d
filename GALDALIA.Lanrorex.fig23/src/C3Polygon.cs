/*
 * Keeps a polygon as the C3Exform base's point list together with FlgList, one 0/1 flag per vertex
 * for the edge leaving that vertex, and cuts such polygons, with or without holes, into pieces.
 * Every mutator updates the base list first and then FlgList at the same index, so the two lists
 * must stay equal in length. SplitPolygon and SplitHolePolygon return C3Polygon arrays through
 * CutPolygon and DevidePolygon. TcHole and TcDvmn append pieces to caller arrays at slot nMsu. A
 * cut turns the polygon it runs on into the remainder, returns or emits the cut-off piece, and
 * puts flag 0 on each side's closing edge along the cut.
 */
using System;
using System.Collections;

namespace GALDALIA.Lanrorex.fig23
{
	/// <summary>
	/// 多角形クラス 3.0
	/// </summary>
	public class C3Polygon: C3Exform
	{
		/// <summary>
		/// Size of the nDnum and nIdx scratch arrays that TcDvmn passes to TcOidx.
		/// </summary>
		private const int point_MAX=500;

		/// <summary>
		/// Flag j goes with the edge from point j to point j+1, the last one wrapping to point 0;
		/// ReversePoint and the cut methods depend on this pairing. The cuts write 0 on the edges
		/// they add.
		/// </summary>
		protected ArrayList FlgList=new ArrayList();

		#region 多角形の初期化
		/// <summary>
		/// 初期化
		/// </summary>
		public C3Polygon(){}
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="n">座標点数</param>
		/// <param name="p">座標点</param>
		public C3Polygon(int n, C3zahyo[] p):base(n,p){
			// If n is under 3 or exceeds p, the base still gets (n,p) but no flags are added.
			// FlgList then stays empty and the indexer returns -1 everywhere.
			if(n<3 || n>p.Length) return;
			for(int j=0;j<n;j++){
				FlgList.Add(1);
			}
		}
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="p">座標点</param>
		public C3Polygon(C3zahyo[] p):base(p){
			// Under 3 points FlgList stays empty; otherwise each vertex starts with flag 1.
			if(p.Length<3) return; 
			for(int j=0;j<p.Length;j++){
				FlgList.Add(1);
			}
		}
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="n">座標点数</param>
		/// <param name="p">座標点</param>
		/// <param name="flg">辺の有無フラグ（1:辺が存在、0:なし）</param>
		public C3Polygon(int n, C3zahyo[] p, int[] flg):base(n,p){
			// Nonzero entries of flg are stored as 1. Only n is checked, so flg needs at least n
			// entries; an n larger than p is not rejected by this overload.
			if(n<3) return; 
			for(int j=0;j<n;j++){
				if(flg[j]==0)	FlgList.Add(0);
				else			FlgList.Add(1);
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="p">座標点</param>
		/// <param name="flg">辺の有無フラグ（1:辺が存在、0:なし）</param>
		public C3Polygon(C3zahyo[] p, int[] flg):base(p){
			// flg is read for each point of p, so it needs p.Length entries; nonzero values become
			// 1.
			if(p.Length<3) return;
			for(int j=0;j<p.Length;j++){
				if(flg[j]==0)	FlgList.Add(0);
				else			FlgList.Add(1);
			}
		}
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="pgn">多角形</param>
		public C3Polygon(C3Polygon pgn):base(pgn.PgnList){
			// Flags are copied into this instance's own list, so changing flags on one polygon
			// does not change the other. The count comes from pgn.PgnList.
			for(int j=0;j<pgn.PgnList.Count;j++){
				FlgList.Add(pgn.FlgList[j]);
			}
		}
		#endregion


		/// <summary>
		/// The string argument plays no part; idx alone selects the flag. Reading outside FlgList
		/// gives -1. A write is ignored without error when the value is not 0 or 1 or the index is
		/// out of range.
		/// </summary>
		public int this[string fld,int idx]
		{
			get{
				if(idx<0 || idx>=FlgList.Count) return -1;
				else return (int)FlgList[idx];
			}
			set{
				if(value<0 || value>1) return; 
				if(idx>=0 && idx<FlgList.Count){
					FlgList[idx]=value;
				}
			}
		}

		/// <summary>
		/// 辺の有無フラグの取得
		/// </summary>
		public int[] Flags{
			// Builds a new array on each call; writing into it leaves FlgList unchanged.
			get{return (int[])FlgList.ToArray(typeof(int));}
		}

		#region データセット
		/// <summary>
		/// C3zahyo形データセット
		/// </summary>
		public void SetData(C3zahyo[] p){
			// Needs only two points, where the other setters need three, and resets every flag to
			// 1. A shorter array returns before base.SetData, so points and flags stay as they
			// were.
			if(p.Length<2) return;
			base.SetData(p);
			FlgList.Clear();
			for(int j=0;j<p.Length;j++){
				FlgList.Add(1);
			}
		}

		/// <summary>
		/// C3zahyo形データセット
		/// </summary>
		public void SetData(int n, C3zahyo[] p, int[] flg){
			// The guard comes before base.SetData, so a rejected call changes neither list.
			// Nonzero flg entries become 1.
			if(n<3 || n>p.Length) return;
			base.SetData(n,p);
			FlgList.Clear();
			for(int j=0;j<n;j++){
				if(flg[j]==0)	FlgList.Add(0);
				else			FlgList.Add(1);
			}
		}
		#endregion

		#region C3zahyo形データセット
		/// <summary>
		/// C3zahyo形データセット
		/// </summary>
		public void SetData(C3zahyo[] p, int[] flg){
			// Behaves like the (n,p,flg) overload with n equal to p.Length.
			if(p.Length<3) return;
			base.SetData(p);
			FlgList.Clear();
			for(int j=0;j<p.Length;j++){
				if(flg[j]==0)	FlgList.Add(0);
				else			FlgList.Add(1);
			}
		}

		/// <summary>
		/// 多角形データセット
		/// </summary>
		public void SetData(C3Polygon pgn){
			// The base takes pgn's point list, and the flags are then copied from pgn one by one,
			// so both lists end with pgn's count.
			base.SetData(pgn.PgnList);
			FlgList.Clear();
			for(int j=0;j<pgn.PgnList.Count;j++){
				FlgList.Add(pgn.FlgList[j]);
			}
		}
		#endregion

		#region データ取得
		/// <summary>
		/// データ取得
		/// </summary>
		/// <param name="p">座標点配列</param>
		/// <param name="flg">辺の有無フラグ配列（1:辺が存在、0:なし）</param>
		/// <returns>サイズ</returns>
		public int GetData(out C3zahyo[] p, out int[] flg){
			// With no points, both arrays come back null and the size is 0.
			if(PgnList.Count<1){
				p=null;
				flg=null;
				return 0;
			}
			// n comes from the base GetData. flg is sized from FlgList but only its first n
			// entries are filled, so the two match only while the lists are aligned.
			int j,n=GetData(out p);
			flg=new int[FlgList.Count];
			for(j=0;j<n;j++){
				flg[j]=(int)FlgList[j];
			}
			return n;
		}
		#endregion

		#region データ追加
		/// <summary>
		/// データ挿入
		/// </summary>
		/// <param name="idx">座標点位置</param>
		/// <param name="p">座標点</param>
		public new void InsertPoint(int idx, C3zahyo p){
			// The flag is inserted at idx+1, so the base must put the point at that same position
			// to keep the lists aligned. idx may be -1, which gives a new first point, up to
			// Count. Example: with 5 points and idx=2, the new flag is entry 3 with value 1.
			if(idx<-1 || idx>PgnList.Count) return;
			base.InsertPoint(idx,p);
			FlgList.Insert(idx+1,1);
		}
		/// <summary>
		/// データ挿入
		/// </summary>
		/// <param name="idx">座標点位置</param>
		/// <param name="p">座標点</param>
		/// <param name="flg">辺の有無フラグ（1:辺が存在、0:なし）</param>
		public void InsertPoint(int idx, C3zahyo p, int flg){
			// Works as above but stores the caller's flag, with any nonzero value becoming 1.
			if(idx<-1 || idx>PgnList.Count) return;
			base.InsertPoint(idx,p);
			if(flg==0)	FlgList.Insert(idx+1,0);
			else		FlgList.Insert(idx+1,1);
		}

		/// <summary>
		/// 座標点追加
		/// </summary>
		/// <param name="p">座標点</param>
		public new void AddPoint(C3zahyo p){
			// The appended point gets flag 1 for its edge back to point 0.
			base.AddPoint(p);
			FlgList.Add(1);
		}
		/// <summary>
		/// 座標点追加
		/// </summary>
		/// <param name="p">座標点</param>
		/// <param name="flg">辺の存在フラグ</param>
		public void AddPoint(C3zahyo p, int flg){
			// A nonzero flg is stored as 1.
			base.AddPoint(p);
			if(flg==0)	FlgList.Add(0);
			else		FlgList.Add(1);
		}

		/// <summary>
		/// 座標点の変更
		/// </summary>
		/// <param name="idx">座標点位置</param>
		/// <param name="p">座標点</param>
		/// <param name="flg">辺の有無フラグ（1:辺が存在、0:なし）</param>
		public void ChangePoint(int idx,C3zahyo p,int flg){
			// ChangePoint(idx,p) calls the base overload. Removing and reinserting at idx
			// overwrites the flag without moving any other entry.
			if(idx>=0 && idx<PgnList.Count){
				ChangePoint(idx,p);
				FlgList.RemoveAt(idx);
				if(flg==0)	FlgList.Insert(idx,0);
				else		FlgList.Insert(idx,1);
			}
		}

		/// <summary>
		/// フラグの変更
		/// </summary>
		/// <param name="idx">フラグ番号</param>
		/// <param name="flg">フラグ</param>
		public void ChangeFlag(int idx,int flg){
			// The check uses PgnList.Count, relying on FlgList having the same length.
			// DevidePolygon and DevInnerHole use this on the newest entry to mark a cut edge.
			if(idx>=0 && idx<PgnList.Count){
				FlgList.RemoveAt(idx);
				if(flg==0)	FlgList.Insert(idx,0);
				else		FlgList.Insert(idx,1);
			}
		}
		#endregion
		#region データ削除
		/// <summary>
		/// 座標点削除
		/// </summary>
		/// <param name="idx">座標点番号</param>
		public new void RemovePoint(int idx){
			// Removes the point in the base and then its flag; later flags shift down together
			// with their points.
			if(idx<0 || idx>PgnList.Count-1) return;
			base.RemovePoint(idx);
			FlgList .RemoveAt(idx);
		}

		/// <summary>
		/// 最初から座標点を削除
		/// </summary>
		/// <param name="idx">座標点番号</param>
		public new void TrimFirst(int idx){
			// idx can be at most Count-3, leaving at least two points. Flags 0 through idx are
			// removed: with 6 points and idx=3, four go and two remain.
			if(idx<0 || idx>PgnList.Count-3) return;
			base.TrimFirst(idx);
			FlgList.RemoveRange(0,idx+1);
		}

		/// <summary>
		/// 最終位置から座標点を削除
		/// </summary>
		/// <param name="idx">座標点番号</param>
		public new void TrimLast(int idx){
			// idx must lie between 2 and Count-3. Flags from idx to the end are removed and the
			// first idx are kept: with 8 points and idx=4, flags 0 to 3 stay.
			if(idx<2 || idx>PgnList.Count-3) return;
			base.TrimLast(idx);
			FlgList.RemoveRange(idx,FlgList.Count-idx);
		}
		#endregion

		#region ツール

		/// <summary>
		/// 座標点反転
		/// </summary>
		public void ReversePoint(){
			// Reverses the point order while keeping each flag with its edge. After reversal, the
			// point that follows old point j is old point j-1, so it takes old flag j-1, and j=0
			// wraps to Count-1. With 4 points the order becomes 3,2,1,0 with flags f2,f1,f0,f3.
			// New lists replace PgnList and FlgList.
			ArrayList p=new ArrayList();
			ArrayList fg=new ArrayList();
			for(int j=PgnList.Count-1;j>=0;j--){
				p.Add((C3zahyo)PgnList[j]);
				fg.Add((int)FlgList[j>0?j-1:PgnList.Count-1]);
			}
			PgnList=p;
			FlgList=fg;
		}

		/// <summary>
		/// 多角形を凸(みなし)多角形に分割
		/// </summary>
		public C3Polygon[] SplitPolygon(){
			// Every CutPolygon call turns its polygon into the remainder and returns the cut
			// piece, or null when no cut is made. The nested loops cut pieces up to four levels
			// deep. Each level's remainder is added once its cut returns null, and pieces from the
			// deepest cut (pg5) are added as they are. Under 3 points the result is an empty
			// array.
			ArrayList pgn=new ArrayList();
			if(PgnList.Count<3) return new C3Polygon[0];
			// The cuts run on a copy, so this polygon's points and flags are untouched.
			C3Polygon pg1=new C3Polygon(this);
			while(true){
				C3Polygon pg2=pg1.CutPolygon();
				if(pg2==null){
					pgn.Add(pg1);
					break;
				}
				while(true){
					C3Polygon pg3=pg2.CutPolygon();
					if(pg3==null){
						pgn.Add(pg2);
						break;
					}
					while(true){
						C3Polygon pg4=pg3.CutPolygon();
						if(pg4==null){
							pgn.Add(pg3);
							break;
						}
						while(true){
							C3Polygon pg5=pg4.CutPolygon();
							if(pg5==null){
								pgn.Add(pg4);
								break;
							}
							pgn.Add(pg5);
						}
					}
				}
			}
			return (C3Polygon[])pgn.ToArray(typeof(C3Polygon));
		}

		/// <summary>
		/// 結合する点から内部に伸ばした点から分割する。主に穴あき多角形のためのもの。元の多角形は分割される可能性あり。
		/// </summary>
		/// <param name="nDxs">分割する辺番号始点</param>
		/// <param name="nDxe">分割する辺番号終点</param>
		/// <returns></returns>
		public C3Polygon DevidePolygon(int nDxs,int nDxe){
			// Walks forward from nDxs to nDxe, wrapping at Count, to form the returned piece. It
			// then rebuilds this polygon from nDxe forward to nDxs, so both keep the chord points.
			// Example: with 6 points, nDxs=1 and nDxe=3 give the piece 1,2,3 and leave 3,4,5,0,1.
			// The last flag of each side is set to 0 because its closing edge is the chord.
			int i=nDxs;
			C3zahyo[] Gp=new C3zahyo[Count];
			int[] NfG=new int[Count];
			int j;
			for(j=0;j<Count;j++){
				NfG[j]=(int)FlgList[i];
				Gp[j]=(C3zahyo)PgnList[i];
				// j is incremented before the break so it equals the number of points in the
				// piece.
				if(i==nDxe){
					NfG[j]=0;
					j++;
					break;
				}
				i++;
				if(i>Count-1) i=0;
			}
			C3Polygon pgn=new C3Polygon(j,Gp,NfG);

			// 分割部分以外の点列保存
			int all=Count;
			// Points and flags are saved first, since PgnList and FlgList are replaced by empty
			// lists before the remainder is read back.
			C3zahyo[] Gp1=new C3zahyo[all];
			int[] NfG1=new int[all];
			for(j=0;j<all;j++){
				Gp1[j]=(C3zahyo)PgnList[j];
				NfG1[j]=(int)FlgList[j];
			}
			i=nDxe;
			PgnList=new ArrayList();
			FlgList=new ArrayList();
			for(j=0;j<all;j++){
				PgnList.Add(Gp1[i]);
				FlgList.Add(NfG1[i]);
				if(i==nDxs){
					// PgnList holds j+1 entries at this point, so ChangeFlag accepts index j and
					// sets the remainder's chord edge to 0.
					ChangeFlag(j,0);
					break;
				}
				i++;
				if(i>all-1) i=0;
			}
			return pgn;
		}

		/// <summary>
		/// 穴あき多角形を凸多角形に分割
		/// </summary>
		/// <param name="hole"></param>
		/// <returns></returns>
		public C3Polygon[] SplitHolePolygon(C3Polygon[] hole){
			// Without holes the result equals SplitPolygon.
			if(hole.Length==0) return SplitPolygon();
			// 飛び込み多角形の法線ベクトルの向きが多角形のそれと同じでなければならない
			C3zahyo Vecs=TcID10();
			// A hole whose TcID10 vector is within Math.PI/2 of the outer polygon's, by the
			// absolute TcRad4 value, is reversed in place. The caller's hole polygons are
			// therefore modified.
			for(int i=0;i<hole.Length;i++){
				C3zahyo Vech=hole[i].TcID10();
				C3zahyo Vx=new C3zahyo();
				double rad=Vx.TcRad4(Vecs,Vech);
				rad=Math.Abs(rad);
				if(rad<Math.PI/2) hole[i].ReversePoint();
			}
			// 切り開いた多角形に修正
			C3Polygon hpg=new C3Polygon(hole[0]);
			ArrayList pgn=new ArrayList();
			if(hole.Length>1){
				for(int i=1;i<hole.Length;i++){
					// HoleJoint turns hpg into the joined outline and returns the piece cut off
					// between the two outlines. That piece is split at once and its parts are
					// kept.
					C3Polygon hpg1=hpg.HoleJoint(hole[i]);
					C3Polygon[] hpg2=hpg1.SplitPolygon();
					for(int j=0;j<hpg2.Length;j++){
						pgn.Add(hpg2[j]);
					}
				}
			}
			// The combined hole is cut out of this outer polygon last. DevOutHole operates on a
			// copy, so this polygon keeps its data.
			C3Polygon[] hpg5=DevOutHole(hpg);
			for(int i=0;i<hpg5.Length;i++){
				pgn.Add(hpg5[i]);
			}
			return (C3Polygon[])pgn.ToArray(typeof(C3Polygon));
		}

		/// <summary>
		/// 穴あり多角形を指定数の多角形に分割
		/// </summary>
		/// <param name="nHsu">穴の数</param>
		/// <param name="nNumh">穴ポリゴンの座標点数</param>
		/// <param name="Hp">穴座標</param>
		/// <param name="hFlg">穴辺フラグ</param>
		/// <param name="nMsu">分割多角形総数</param>
		/// <param name="nPnum">分割多角形の座標点数</param>
		/// <param name="Pnt">分割多角形の座標点</param>
		/// <param name="mFlg">分割多角形の辺フラグ</param>
		public void TcHole(int nHsu,int[] nNumh,C3zahyo[][] Hp,int[][] hFlg,ref int nMsu,ref int[] nPnum,ref C3zahyo[][] Pnt,ref int[][] mFlg){
			// Pieces are appended to caller arrays at slot nMsu: the point count in nPnum, the
			// points in Pnt and the flags in mFlg, with nMsu moved past each piece. The caller
			// sizes these arrays. Holes are merged one by one into hG, and each merge's scratch
			// piece goes through TcDvmn. TcHo10 then joins the merged hole to this polygon.
			C3zahyo Vecs=TcID10();
			C3Polygon hlp=new C3Polygon(nNumh[0],Hp[0]);
			C3zahyo Vech=hlp.TcID10();
			C3zahyo Vx=new C3zahyo();
			double rad=Vx.TcRad4(Vecs,Vech);
			rad=Math.Abs(rad);
			// These are fixed 200-entry buffers, so the merged hole outline cannot exceed 200
			// points.
			C3zahyo[] hG=new C3zahyo[200];
			int[] hFg=new int[200];
			int ic,i2c,i3c,s,ie;
			// If the hole's TcID10 vector is within 1.570796327 of this polygon's, the hole is
			// copied in reverse: with nNumh[0]=4, point 0 lands in hG[3] and point 3 in hG[0].
			// Otherwise it is copied in order.
			if(rad<1.570796327){
				ic=nNumh[0]-1;
				for(i2c=0;i2c<nNumh[0];i2c++){
					hG[ic].Xp=Hp[0][i2c].Xp;
					hG[ic].Yp=Hp[0][i2c].Yp;
					hG[ic].Zp=Hp[0][i2c].Zp;
					hFg[ic--]=hFlg[0][i2c];
				}
			}
			else{
				for(i2c=0;i2c<nNumh[0];i2c++){
					hG[i2c].Xp=Hp[0][i2c].Xp;
					hG[i2c].Yp=Hp[0][i2c].Yp;
					hG[i2c].Zp=Hp[0][i2c].Zp;
					hFg[i2c]=hFlg[0][i2c];
				}
			}
			// s tracks the merged hole's point count in hG and is updated by each TcHo30 call.
			s=nNumh[0];
			if(nHsu>1){
				C3zahyo[] Hp1=new C3zahyo[200];
				C3zahyo[] Hpp=new C3zahyo[200];
				int[] fH1=new int[200];
				int[] fHp=new int[200];
				for(i2c=1;i2c<nHsu;i2c++){
					C3Polygon pgn=new C3Polygon(nNumh[i2c],Hp[i2c]);
					Vech=pgn.TcID10();
					rad=Vx.TcRad4(Vecs,Vech);
					rad=Math.Abs(rad);
					if(rad<1.570796327){
						ic=nNumh[i2c]-1;
						for(i3c=0;i3c<nNumh[i2c];i3c++){
							Hp1[ic].Xp=Hp[i2c][i3c].Xp;
							Hp1[ic].Yp=Hp[i2c][i3c].Yp;
							Hp1[ic].Zp=Hp[i2c][i3c].Zp;
							fH1[ic--]=hFlg[i2c][i3c];
						}
					}
					else{
						for(i3c=0;i3c<nNumh[i2c];i3c++){
							Hp1[i3c].Xp=Hp[i2c][i3c].Xp;
							Hp1[i3c].Yp=Hp[i2c][i3c].Yp;
							Hp1[i3c].Zp=Hp[i2c][i3c].Zp;
							fH1[i3c]=hFlg[i2c][i3c];
						}
					}
					ie=0;
					// TcHo30 merges hole i2c into hG, updating hG, hFg and s. It returns the
					// cut-off piece in Hpp and fHp with ie points, which is then split into the
					// output arrays.
					TcHo30(ref s, ref hG, ref hFg, nNumh[i2c], Hp1, fH1, ref ie, ref Hpp, ref fHp);
					C3Polygon pln=new C3Polygon(ie,Hpp,fHp);
					pln.TcDvmn(ref nMsu,ref nPnum,ref Pnt,ref mFlg);
				}
			}
			// The merged hole is joined to this outer polygon, and the ring between them is cut
			// into pieces.
			TcHo10(s,hG,hFg,ref nMsu,ref nPnum,ref Pnt,ref mFlg);
		}

		/// <summary>
		/// ポリゴンを指定範囲の平面ポリゴンに分割
		/// </summary>
		/// <param name="nMsu">分割多角形総数</param>
		/// <param name="nPnum">分割多角形座標点数</param>
		/// <param name="Pnt">分割多角形残標点</param>
		/// <param name="mFlg">分割多角形辺フラグ</param>
		public void TcDvmn(ref int nMsu,ref int[] nPnum,ref C3zahyo[][] Pnt,ref int[][] mFlg){
			// TcOidx fills nDnum and nIdx with index groups and returns the group count, nOre. No
			// groups means the polygon is stored whole. Two or more groups are reduced by TcDv40
			// until at most one is left. A single group is handled by repeated TcDv10 cuts. The
			// shrinking remainder lives in Gp, nNf and nNum.
			if(PgnList.Count<3)	return;
			int[] nDnum=new int[point_MAX];
			int[,] nIdx=new int[point_MAX,point_MAX];
			int nOre=TcOidx(ref nDnum,ref nIdx);
			if(nOre==0){
				nPnum[nMsu]=PgnList.Count;
				Pnt[nMsu]=new C3zahyo[PgnList.Count];
				mFlg[nMsu]=new int[PgnList.Count];
				for(int j=0;j<nPnum[nMsu];j++){
					C3zahyo p=(C3zahyo)PgnList[j];
					Pnt[nMsu][j].Xp=p.Xp;
					Pnt[nMsu][j].Yp=p.Yp;
					Pnt[nMsu][j].Zp=p.Zp;
					mFlg[nMsu][j]=(int)FlgList[j];
				}
				nMsu++;
			}
			else{
				C3zahyo[] Gp=new C3zahyo[PgnList.Count];
				int[] nNf=new int[FlgList.Count];
				int j;
				for(j=0;j<PgnList.Count;j++){
					C3zahyo p=(C3zahyo)PgnList[j];
					Gp[j].Xp=p.Xp;
					Gp[j].Yp=p.Yp;
					Gp[j].Zp=p.Zp;
					nNf[j]=(int)FlgList[j];
				}
				int nNum=PgnList.Count;
				int nDxs=0;int nDxe=0;
				// Each pass cuts from the last index of group 0 to the first index of group 1,
				// emits that piece and recomputes the groups on the remainder. The loop stops once
				// at most one group is left.
				if(nOre>=2){
					while(true){
						nDxs=nIdx[0,nDnum[0]-1];nDxe=nIdx[1,0];
						TcDv40(nDxs,nDxe,ref nNum,ref Gp,ref nNf,ref nOre,ref nDnum,ref nIdx,
							ref nMsu,ref nPnum,ref Pnt,ref mFlg);
						if(nOre<=1) break;
					}
				}
				// TcDv10 cuts from the single group's last index, nIdx[0,nDnum[0]-1]. The groups
				// are recomputed after any pass that removes points.
				if(nOre==1){
					int nNums;
					while(true){
						nNums=nNum;
						TcDv10(ref nNum,ref Gp,ref nNf,nIdx[0,0],nIdx[0,nDnum[0]-1],
							ref nMsu,ref nPnum,ref Pnt,ref mFlg);
						// Stops when the output is full or fewer than 3 points remain. A pass that
						// removed nothing stores the rest as one piece, so the loop cannot spin forever.
						if(nMsu>=nPnum.Length || nNum<3) break;
						C3Polygon pgn=new C3Polygon(nNum,Gp);
						if(nNum==nNums) nOre=0;
						else nOre=pgn.TcOidx(ref nDnum,ref nIdx);
						if(nOre<=0){
							nPnum[nMsu]=nNum;
							Pnt[nMsu]=new C3zahyo[nNum];
							mFlg[nMsu]=new int[nNum];
							for(j=0;j<nPnum[nMsu];j++){
								Pnt[nMsu][j].Xp=Gp[j].Xp;
								Pnt[nMsu][j].Yp=Gp[j].Yp;
								Pnt[nMsu][j].Zp=Gp[j].Zp;
								mFlg[nMsu][j]=nNf[j];
							}
							nMsu++;
							break;
						}
					}
				}
				else{
					// Reached when nOre is not 1 after the loop above; a remainder of 3 or more
					// points is stored as the final piece.
					if(nNum>2){
						nPnum[nMsu]=nNum;
						Pnt[nMsu]=new C3zahyo[nNum];
						mFlg[nMsu]=new int[nNum];
						for(j=0;j<nPnum[nMsu];j++){
							Pnt[nMsu][j].Xp=Gp[j].Xp;
							Pnt[nMsu][j].Yp=Gp[j].Yp;
							Pnt[nMsu][j].Zp=Gp[j].Zp;
							mFlg[nMsu][j]=nNf[j];
						}
						nMsu++;
					}
				}
			}
		}

		/// <summary>
		/// dDst間隔の平面ポリゴンに分割
		/// </summary>
		/// <param name="dDst">間隔</param>
		/// <param name="nOre">ポリゴンが分割された個数</param>
		/// <param name="nOridx">分割された端点</param>
		/// <param name="Gp">座標点</param>
		public void TcDomn(double dDst,int nOre,int[] nOridx, ref C3zahyo[] Gp){

			// Resamples the outline into Gp at spacing dDst through TcMfac, one part at a time.
			// nOridx holds nOre index pairs, and the kept ones go into nDv, which has room for 20.
			// The outline is handled as a first part, middle parts between consecutive cut pairs
			// and a last part. Each part is written back over its own index range of Gp, and
			// shared cut points get (a+b)/2 of the neighbouring parts' values.
			int i2=0;
			int ic=0;
			int[][] nDv=new int[20][];
			for(int i5=0;i5<20;i5++) nDv[i5]=new int[2];
			for(int i3c=0;i3c<nOre;i3c++){
				// A pair is kept when its indices are more than 1 and less than Count-1 apart.
				// With 10 points, (2,6) is 4 apart and kept, while (3,4), 1 apart, and (0,9), 9
				// apart, are both dropped.
				if(nOridx[i2+1]-nOridx[i2]>1 && nOridx[i2+1]-nOridx[i2]<PgnList.Count-1){
					nDv[ic][0]=nOridx[i2];
					nDv[ic++][1]=nOridx[i2+1];
				}
				i2=i2+2;
			}
			// Without any cut pair, TcMfac resamples the whole polygon at once.
			if(ic<=0){
				TcMfac(dDst,ref Gp);
				return;
			}
			int s;

			// 一番最初の処理
			s=0;
			C3zahyo[] Gpp=new C3zahyo[PgnList.Count];
			// The first part runs from nDv[0][1] forward to nDv[0][0]. Its resampled points are
			// written back from index nDv[0][1] on, wrapping at Count.
			TcDo10(nDv[0],ref s,ref Gpp);
			C3zahyo[] Gpp1=new C3zahyo[PgnList.Count];
			C3Polygon pgn=new C3Polygon(s,Gpp);
			pgn.TcMfac(dDst,ref Gpp1);
			i2=nDv[0][1];
			if(i2>PgnList.Count-1) i2=0;
			for(int i3c=0;i3c<s-1;i3c++){	// 始めから１ずれるのは円の終始点が重なるため
				Gp[i2].Xp=Gpp1[i3c].Xp;
				Gp[i2].Yp=Gpp1[i3c].Yp;
				Gp[i2].Zp=Gpp1[i3c].Zp;
				i2++;
				if(i2>PgnList.Count-1) i2=0;
			}
			// 複数の平行線データの両端作成
			C3zahyo[] Gh=new C3zahyo[2];
			// Gh holds the first part's values at its two ends so the next part can be combined
			// with them.
			Gh[1].Xp=Gpp1[0].Xp;
			Gh[1].Yp=Gpp1[0].Yp;
			Gh[1].Zp=Gpp1[0].Zp;
			Gh[0].Xp=Gpp1[s-1].Xp;
			Gh[0].Yp=Gpp1[s-1].Yp;
			Gh[0].Zp=Gpp1[s-1].Zp;
			int nIdx=0;
			// ２番目からの処理
			for(int i3c=1;i3c<ic;i3c++){
				// C3zahyo[] Dv形に変換
				TcDo20(i3c-1,nDv,ref s,ref Gpp,ref nIdx);
				// A middle part joins the two runs from TcDo20, with nIdx marking the end of the
				// first run. Entries 0 to nIdx-1 are written back from nDv[i3c-1][0], and entries
				// from nIdx+2 are written back from nDv[i3c][1].
				pgn=new C3Polygon(s,Gpp);
				pgn.TcMfac(dDst,ref Gpp1);
				i2=nDv[i3c-1][0];
				if(i2>PgnList.Count-1) i2=0;
				for(int i4c=0;i4c<nIdx;i4c++){
					Gp[i2].Xp=Gpp1[i4c].Xp;
					Gp[i2].Yp=Gpp1[i4c].Yp;
					Gp[i2].Zp=Gpp1[i4c].Zp;
					i2++;
					if(i2>PgnList.Count-1) i2=0;
				}
				i2=nDv[i3c][1];
				if(i2>PgnList.Count-1) i2=0;
				for(int i4c=nIdx+2;i4c<s;i4c++){
					Gp[i2].Xp=Gpp1[i4c].Xp;
					Gp[i2].Yp=Gpp1[i4c].Yp;
					Gp[i2].Zp=Gpp1[i4c].Zp;
					i2++;
					if(i2>PgnList.Count-1) i2=0;
				}
				// 中間地点の保存
				Gp[nDv[i3c-1][0]]=(Gh[0]+Gpp1[0])/2;
				// The cut points shared with the previous part get (a+b)/2 of the value held in Gh
				// and this part's value, at both ends.
				Gp[nDv[i3c-1][1]]=(Gh[1]+Gpp1[s-1])/2;
				// Entries nIdx and nIdx+1 lie at the next cut pair, so they are kept in Gh for the
				// following part rather than written.
				Gh[0].Xp=Gpp1[nIdx].Xp;
				Gh[0].Yp=Gpp1[nIdx].Yp;
				Gh[0].Zp=Gpp1[nIdx].Zp;
				Gh[1].Xp=Gpp1[nIdx+1].Xp;
				Gh[1].Yp=Gpp1[nIdx+1].Yp;
				Gh[1].Zp=Gpp1[nIdx+1].Zp;
			}
			// 最後に残ったものを処理するする
			TcDo30(ic-1,nDv,ref s,ref Gpp);
			// The last part, built by TcDo30, runs from nDv[ic-1][0] to nDv[ic-1][1].
			pgn=new C3Polygon(s,Gpp);
			pgn.TcMfac(dDst,ref Gpp1);
			// 中間地点の保存
			i2=nDv[ic-1][0];
			if(i2>PgnList.Count-1) i2=0;
			for(int i4c=0;i4c<s-1;i4c++){		// 始めから１ずれるのは円の終始点が重なるため
				Gp[i2].Xp=Gpp1[i4c].Xp;
				Gp[i2].Yp=Gpp1[i4c].Yp;
				Gp[i2].Zp=Gpp1[i4c].Zp;
				i2++;
				if(i2>PgnList.Count-1) i2=0;
			}
			// Its ends are combined with Gh just as for the middle parts.
			Gp[nDv[ic-1][0]]=(Gh[0]+Gpp1[0])/2;
			Gp[nDv[ic-1][1]]=(Gh[1]+Gpp1[s-1])/2;
		}

		/// <summary>
		/// 指定された辺から一つ分データ抜き出す
		/// </summary>
		/// <param name="nDv"></param>
		/// <param name="nSu"></param>
		/// <param name="Gp"></param>
		public void TcDo10(int[] nDv,ref int nSu,ref C3zahyo[] Gp){
			// Copies points from nDv[1] forward to nDv[0] inclusive, wrapping at Count, and puts
			// the count in nSu. With 8 points and nDv={2,5}, the run is 5,6,7,0,1,2 and nSu=6.
			nSu=0;
			int nDxs=0;
			nDxs=nDv[1];
			for(int i3c=0;i3c<PgnList.Count;i3c++){
				C3zahyo p=(C3zahyo)PgnList[nDxs];
				Gp[nSu].Xp=p.Xp;
				Gp[nSu].Yp=p.Yp;
				Gp[nSu++].Zp=p.Zp;
				if(nDxs==nDv[0]) break;
				nDxs++;
				if(nDxs>PgnList.Count-1) nDxs=0;
			}
		}

		/// <summary>
		/// 指定された辺から別のパターンで一つ分データ抜き出す
		/// </summary>
		/// <param name="nDv"></param>
		/// <param name="nSu"></param>
		/// <param name="Gp"></param>
		/// <param name="nIdx"></param>
		public void TcDo20(int idx,int[][] nDv,ref int nSu,ref C3zahyo[] Gp, ref int nIdx){
			// Builds one part from two runs: nDv[idx][0] to nDv[idx+1][0], then nDv[idx+1][1] to
			// nDv[idx][1]. nIdx receives the last index of the first run so TcDomn can separate
			// them. Gp needs room for both runs.
			nSu=0;
			int nDxs=nDv[idx][0];
			for(int i3c=0;i3c<PgnList.Count;i3c++){
				C3zahyo p=(C3zahyo)PgnList[nDxs];
				Gp[nSu].Xp=p.Xp;
				Gp[nSu].Yp=p.Yp;
				Gp[nSu++].Zp=p.Zp;
				if(nDxs==nDv[idx+1][0]) break;
				nDxs++;
				if(nDxs>PgnList.Count-1) nDxs=0;
			}
			nIdx=nSu-1;
			nDxs=nDv[idx+1][1];
			for(int i3c=0;i3c<PgnList.Count;i3c++){
				C3zahyo q=(C3zahyo)PgnList[nDxs];
				Gp[nSu].Xp=q.Xp;
				Gp[nSu].Yp=q.Yp;
				Gp[nSu++].Zp=q.Zp;
				if(nDxs==nDv[idx][1]) break;
				nDxs++;
				if(nDxs>PgnList.Count-1) nDxs=0;
			}
		}

		/// <summary>
		/// 指定された辺から一つ分データ抜き出す
		/// </summary>
		/// <param name="nDv"></param>
		/// <param name="nSu"></param>
		/// <param name="Gp"></param>
		public void TcDo30(int idx,int[][] nDv,ref int nSu,ref C3zahyo[] Gp){
			// Copies from nDv[idx][0] to nDv[idx][1] inclusive, at most Count-1 points.
			nSu=0;
			int nDxs=nDv[idx][0];
			for(int i3c=0;i3c<PgnList.Count-1;i3c++){
				C3zahyo p=(C3zahyo)PgnList[nDxs];
				Gp[nSu].Xp=p.Xp;
				Gp[nSu].Yp=p.Yp;
				Gp[nSu++].Zp=p.Zp;
				if(nDxs==nDv[idx][1]) break;
				nDxs++;
				if(nDxs>PgnList.Count-1) nDxs=0;
			}
		}
		#endregion

		#region Private関数
		/// <summary>
		/// Returns the cut-off piece, leaving this polygon as the remainder. Returns null at 3
		/// points or fewer, or when GetDepression gives no groups.
		/// </summary>
		private C3Polygon CutPolygon(){
			if(Count<=3) return null;
			int[][] hDp=GetDepression();
			if(hDp.Length==0) return null;
			// With a single group, DevIndex chooses a partner for the group's first index and the
			// cut joins the two.
			if(hDp.Length==1){
				// 元の多角形変更
				int idx=DevIndex(hDp[0][0]);
				return DevidePolygon(idx,hDp[0][0]);
			}
			// 分割多角形生成
			int j=1;
			double dL=1e20,len=-1;
			int jS=0,jE=1;
			// With more than two groups, the consecutive pair (i, i+1, wrapping) with the closest
			// end and start points is chosen. With exactly two groups, groups 0 and 1 are used.
			if(hDp.Length>2){
				// 結合する多角形の選定
				for(int i=0;i<hDp.Length;i++){
					C3zahyo Pe=this[hDp[i][hDp[i].Length-1]];
					C3zahyo Ps=this[hDp[j][0]];
					len=Pe.LengXYZ(Ps);
					if(len<dL){
						jS=i;
						jE=j;
						dL=len;
					}
					j++;
					if(j>=hDp.Length) j=0;
				}
			}
			// 結合する点を選定
			int nSs=hDp[jS][hDp[jS].Length-1];
			int nEs=hDp[jE][0];
			dL=1e20;
			for(int i=0;i<hDp[jS].Length;i++){
				C3zahyo Ps=this[hDp[jS][i]];
				for(int k=0;k<hDp[jE].Length;k++){
					C3zahyo Pe=this[hDp[jE][k]];
					len=Pe.LengXYZ(Ps);
					if(len<dL){
						nSs=hDp[jS][i];
						nEs=hDp[jE][k];
						dL=len;
					}
				}
			}
			return DevidePolygon(nSs,nEs);
		}
	
		/// <summary>
		/// From nDxe, searches for the point whose TcRad3 value lies in [0, 3.141592654) and is
		/// nearest 1.570796327. The value is taken with the points before and at nDxe, against the
		/// remainder's TcID10 vector. TcDv11 then cuts between nDxe and that point; nDxs is unused.
		/// At 3 points or fewer nothing changes, so TcDvmn stores the remainder as is.
		/// </summary>
		private void TcDv10(ref int nNum,ref C3zahyo[] Gp,ref int[] nFlg,int nDxs,int nDxe,
			ref int nMsu,ref int[] nPnum,ref C3zahyo[][] Pnt,ref int[][] mFlg){
			if(nNum<=3) return;
			double d=3.141592654;
			C3Polygon pgn=new C3Polygon(nNum,Gp);
			C3zahyo nv=pgn.TcID10();
			int hand=nDxe;
			int next=nDxe+1;
			if(next>=nNum-1) next=0;
			int nNxt=next;
			int past=nDxe-1;
			if(past<0) past=nNum-1;
			for(int i=0;i<nNum;i++){
				double t=Gp[past].TcRad3(Gp[hand],Gp[next],nv);
				if( t<3.141592654 && t>=0){
					double dt=Math.Abs(t-1.570796327);
					if( d>dt) {
						nNxt=next;
						d=dt;
					}
				}
				next++;
				if(next>=nNum) next=0;
			}
			next=nNxt;
			TcDv11(ref nNum,ref Gp,ref nFlg,hand,next,ref nMsu,ref nPnum,ref Pnt,ref mFlg);
		}

		/// <summary>
		/// Chooses the vertex to cut to from idx. Below 5 points it is idx+2, wrapping: with 4
		/// points and idx=3, 5-4 gives 1. Otherwise it scans forward from idx+1 for the vertex
		/// whose TcRad3 value lies in [0, Math.PI) and is nearest Math.PI/2. That value is taken
		/// with the points before and at idx, against FormVec. If none qualifies, the first
		/// candidate stays.
		/// </summary>
		private int DevIndex(int idx){
			// 分割するポイントの指定
			int nNext=idx+1;
			int nNs;
			if(Count<5){
				// 矩形など
				nNs=idx+2;
				if(nNs>Count-1) nNs-=Count;
				return nNs;
			}
			// 分割多角形選定
			C3zahyo nv=FormVec();
			if(nNext>=Count-1) nNext=0;
			int hand=idx-1;
			if(hand<0) hand=Count-1;
			nNs=nNext;
			double d=Math.PI;
			// hand:↓ idx：←
			// → nNext → nNext+1 → .......
			//	↑ ノーマルベクトル
			C3zahyo Ps=this[hand];
			C3zahyo P1=this[idx];
			for(int i=0;i<Count;i++){
				// idx-1:始点 idx：起点 P : 次点 nv：基準ベクトル
				if(i==hand || i==idx) continue;
				double Rad=Ps.TcRad3(P1,this[nNext],nv);
				if( Rad<Math.PI && Rad>=0){
					double dt=Math.Abs(Rad-(Math.PI/2));
					if( d>dt) {
						nNs=nNext;
						d=dt;
					}
				}
				nNext++;
				if(nNext>Count-1) nNext=0;
			}
			return nNs;
		}

		/// <summary>
		/// Emits the run nDxs..nDxe as a piece and rewrites Gp and nFlg in place as the run
		/// nDxe..nDxs, each with flag 0 on the cut edge. It returns unchanged when the indices are
		/// equal or adjacent (nNum-1 and 0 included), or when nPnum has no slot at nMsu.
		/// </summary>
		private void TcDv11(ref int nNum,ref C3zahyo[] Gp,ref int[] nFlg,int nDxs,int nDxe,
			ref int nMsu,ref int[] nPnum,ref C3zahyo[][] Pnt,ref int[][] mFlg){
			if(nDxs==nDxe) return;
			int i=nDxs;
			if(nDxs+1==nDxe || (nDxs==nNum-1 && nDxe==0)) return;
			if(nPnum.Length-1<nMsu) return;
			nPnum[nMsu]=0;
			Pnt[nMsu]=new C3zahyo[nNum];
			mFlg[nMsu]=new int[nNum];
			// 一つ目
			for(int k=0;k<nNum;k++){
				mFlg[nMsu][nPnum[nMsu]]=nFlg[i];
				Pnt[nMsu][nPnum[nMsu]]=Gp[i];
				if(i==nDxe){
					mFlg[nMsu][nPnum[nMsu]]=0;
					nPnum[nMsu]++;
					break;
				}
				nPnum[nMsu]++;
				i++;
				if(i>nNum-1) i=0;
			}
			nMsu=nMsu+1;
			// 変更データの保存
			C3zahyo[] Ghu=new C3zahyo[nNum];
			int[] nfu=new int[nNum];
			// A snapshot is needed because the remainder overwrites Gp and nFlg in place.
			for(int k=0;k<nNum;k++){
				Ghu[k].Xp=Gp[k].Xp;
				Ghu[k].Yp=Gp[k].Yp;
				Ghu[k].Zp=Gp[k].Zp;
				nfu[k]=nFlg[k];
			}
			int nNumT=nNum;
			// 変更した多角形の処理
			nNum=0;
			// Example: nNum=7, nDxs=5 and nDxe=1 emit 5,6,0,1 and keep 1,2,3,4,5, so nNum becomes
			// 5. The chord points belong to both.
			i=nDxe;
			for(int k=0;k<nNumT;k++){
				Gp[nNum].Xp=Ghu[i].Xp;
				Gp[nNum].Yp=Ghu[i].Yp;
				Gp[nNum].Zp=Ghu[i].Zp;
				nFlg[nNum]=nfu[i];
				if(i==nDxs){
					nFlg[nNum]=0;
					nNum=nNum+1;
					break;
				}
				nNum=nNum+1;
				i++;
				if(i>nNumT-1) i=0;
			}
		}

		/// <summary>
		/// Chooses a middle index s between nDxs and nDxe, returned in nPb. It also chooses nPc
		/// among points nDxe+1 through nDxs-1 with a TcRad3 value in [0, 3.141592654) nearest
		/// 1.570796327. With nDxs=2 and nDxe=6, s is 4. nPc stays 0 if no candidate qualifies.
		/// </summary>
		private void TcDv20(int nNum,C3zahyo[] Gp,int[] nFlg,int nDxs,int nDxe,
			out int nPc,out int nPb){
			int s;
			if(nDxs<=nDxe) s=(nDxs+nDxe)/2;
			else{
				int n1=nNum-nDxe-1;
				if(nDxs>n1) s=(nDxs-n1+1)/2;
				else s=nNum-(nDxs-n1)/2;
			}
			// 中央付近を頂点とする辺を選定
			nPb=s;
			int nHS=nDxe+1;
			if(nHS>nNum-1) nHS=0;
			int nPS=nDxs-1;
			if(nPS<0) nPS=nNum-1;
			C3Polygon plg=new C3Polygon(nNum,Gp);
			C3zahyo Vec=plg.TcID10();
			int nCo=0;
			// nCo is the number of candidates from nHS to nPS, wrapping. With nNum=10, nDxs=8 and
			// nDxe=2, nHS=3 and nPS=7 give nCo=5.
			if(nHS>nPS) nCo=nNum-nHS+1+nPS;
			else nCo=nPS-nHS+1;
			int hand=s-1;
			if(hand<0) hand=nNum-1;
			int next=nHS;
			double d=3.141592654;
			double dt=0;
			nPc=0;
			for(int i=0;i<nCo;i++){
				double t=Gp[hand].TcRad3(Gp[s],Gp[next],Vec);
				if( t<3.141592654 && t>=0){
					dt=Math.Abs(t-1.570796327);
					if( d>dt) {
						nPc=next;
						d=dt;
					}
				}
				next++;
				if(next>=nNum) next=0;
			}
		}

		/// <summary>
		/// Splits the ring at nPb and nPc. Gp1 gets nPb through nPc, and Gp2 gets nPc through nPb,
		/// because nNum+1 iterations return the walk to nPb. Both split points are in both outputs.
		/// </summary>
		private void TcDv30(int nNum,C3zahyo[] Gp,int[] nNf,int nPb,int nPc,ref int nNum1,ref C3zahyo[] Gp1,ref int[] nNf1,ref int nNum2,ref C3zahyo[] Gp2,ref int[] nNf2){
			// Gp1データの保存
			nNum1=0;
			// Gp2データの保存
			nNum2=0;
			int i=nPb;int flg=0;
			for(int i3c=0;i3c<=nNum;i3c++){
				if(flg==0){
					Gp1[nNum1].Xp=Gp[i].Xp;
					Gp1[nNum1].Yp=Gp[i].Yp;
					Gp1[nNum1].Zp=Gp[i].Zp;
					nNf1[nNum1]=nNf[i];
					nNum1=nNum1+1;
				}
				else{
					Gp2[nNum2].Xp=Gp[i].Xp;
					Gp2[nNum2].Yp=Gp[i].Yp;
					Gp2[nNum2].Zp=Gp[i].Zp;
					nNf2[nNum2]=nNf[i];
					nNum2=nNum2+1;
				}
				if(i==nPc){
					nNf1[nNum1]=0;
					flg=1;
					Gp2[nNum2].Xp=Gp[i].Xp;
					Gp2[nNum2].Yp=Gp[i].Yp;
					Gp2[nNum2].Zp=Gp[i].Zp;
					nNf2[nNum2]=nNf[i];
					nNum2=nNum2+1;
				}
				if(i3c==nNum) nNf2[nNum2]=0;
				i++;
				if(i>nNum-1) i=0;
			}
		}

		/// <summary>
		/// Emits nPs..nPe into slot nMsu with flag 0 on its closing edge, and keeps nPe..nPs as the
		/// new Gp, nNf and nNum. The nNum+1 steps bring the walk back to nPs to close the
		/// remainder. Example with 6 points, nPs=4 and nPe=1: the piece is 4,5,0,1 and the
		/// remainder is 1,2,3,4.
		/// </summary>
		private void TcDv40(int nPs,int nPe,ref int nNum,ref C3zahyo[] Gp,ref int[] nNf,
			ref int nSu,ref int[] nDnum,ref int[,] nIdx, ref int nMsu,ref int[] nPnum,
			ref C3zahyo[][] Pnt,ref int[][] mFlg){
			// Gp1データの保存
			C3zahyo[] Gp1=new C3zahyo[nNum];
			// Gp2データの保存
			int[] nNf1=new int[nNum];
			// 分割多角形nMsuの要素
			int k=nPs;
			// 多角形Gp1かGp2を選ぶ
			int nFg=0;
			nPnum[nMsu]=0;int nPnum1=0;
			Pnt[nMsu]=new C3zahyo[nNum];
			mFlg[nMsu]=new int[nNum];
			for(int i=0;i<=nNum;i++){
				if(nFg==0){
					Pnt[nMsu][nPnum[nMsu]].Xp=Gp[k].Xp;
					Pnt[nMsu][nPnum[nMsu]].Yp=Gp[k].Yp;
					Pnt[nMsu][nPnum[nMsu]].Zp=Gp[k].Zp;
					mFlg[nMsu][nPnum[nMsu]]=nNf[k];
					nPnum[nMsu]++;
				}
				else{
					Gp1[nPnum1].Xp=Gp[k].Xp;
					Gp1[nPnum1].Yp=Gp[k].Yp;
					Gp1[nPnum1].Zp=Gp[k].Zp;
					nNf1[nPnum1]=nNf[k];
					nPnum1++;
				}
				if(k==nPe){
					mFlg[nMsu][nPnum[nMsu]-1]=0;
					nFg=1;
					Gp1[nPnum1].Xp=Gp[k].Xp;
					Gp1[nPnum1].Yp=Gp[k].Yp;
					Gp1[nPnum1].Zp=Gp[k].Zp;
					nNf1[nPnum1]=nNf[k];
					nPnum1++;
				}
				if(i==nNum) nNf1[nPnum1-1]=0;
				k++;
				if(k>nNum-1) k=0;
			}
			nMsu=nMsu+1;
			C3Polygon pgn=new C3Polygon(nPnum1,Gp1);
			// TcOidx runs again on the remainder, so nSu, nDnum and nIdx describe it for the next
			// pass in TcDvmn.
			nSu=pgn.TcOidx(ref nDnum,ref nIdx);
			for(int i=0;i<nPnum1;i++){
				Gp[i].Xp=Gp1[i].Xp;
				Gp[i].Yp=Gp1[i].Yp;
				Gp[i].Zp=Gp1[i].Zp;
				nNf[i]=nNf1[i];
			}
			nNum=nPnum1;
		}

		/// <summary>
		/// Joins a hole of nNumh points to this outer polygon and splits the ring between them. The
		/// hole is reversed if its TcID10 vector is within 1.570796327 of this polygon's. Anchor
		/// vertices on the outline are paired with the nearest hole points. Each stretch between
		/// consecutive anchors becomes a polygon of an outer run plus a hole run, which TcDvmn
		/// splits.
		/// </summary>
		private void TcHo10(int nNumh,C3zahyo[] Hp,int[] hFlg,ref int nMsu,
			ref int[] nNump,ref C3zahyo[][] Pnt,ref int[][] mFlg){
			C3zahyo Vx=new C3zahyo();
			C3zahyo Vecs=TcID10();
			C3Polygon hlp=new C3Polygon(nNumh,Hp);
			C3zahyo Vech=hlp.TcID10();
			double rad=Vx.TcRad4(Vecs,Vech);
			rad=Math.Abs(rad);
			C3zahyo[] hG=new C3zahyo[200];
			int[] hFg=new int[200];
			int ic,i2c,i3c;
			if(rad<1.570796327){
				ic=nNumh-1;
				for(i2c=0;i2c<nNumh;i2c++){
					hG[ic].Xp=Hp[i2c].Xp;
					hG[ic].Yp=Hp[i2c].Yp;
					hG[ic].Zp=Hp[i2c].Zp;
					hFg[ic--]=hFlg[i2c];
				}
			}
			else{
				for(i2c=0;i2c<nNumh;i2c++){
					hG[i2c].Xp=Hp[i2c].Xp;
					hG[i2c].Yp=Hp[i2c].Yp;
					hG[i2c].Zp=Hp[i2c].Zp;
					hFg[i2c]=hFlg[i2c];
				}
			}
			// 穴データを外部多角形に結合する場所を選ぶ
			// １．最短距離
			int ns=3;
			// A triangle uses its three vertices as anchors. Larger polygons use quarters of
			// Count: with 10 points the anchors are 0, 2, 5 and 7, and the closing entry repeats
			// 0.
			if(PgnList.Count==3) ns=3;
			else ns=4;
			int[] nHs=new int[5];
			if(ns==3){
				nHs[0]=0;
				nHs[1]=1;
				nHs[2]=2;
				nHs[3]=0;
			}
			else{
				nHs[0]=0;
				nHs[1]=PgnList.Count/4;
				nHs[2]=PgnList.Count*2/4;
				nHs[3]=PgnList.Count*3/4;
				nHs[4]=0;
			}
			// 外周多角形に最も近い穴多角形の点を検索
			int[] nPgB=new int[5];
			// nPgB gets, for each anchor, the index of the nearest hole point; on a tie the
			// earliest point wins.
			for(i2c=0;i2c<ns;i2c++){
				double PLeng=0.0;
				for(i3c=0;i3c<nNumh;i3c++){
					double dP=hG[i3c].LengXYZ((C3zahyo)PgnList[nHs[i2c]]);
					if(i3c==0){
						nPgB[i2c]=i3c;
						PLeng=dP;
					}
					else if(dP<PLeng){
						nPgB[i2c]=i3c;
						PLeng=dP;
					}
				}
			}
			// Repeating the first match as the closing entry makes the last stretch end where the
			// first begins.
			if(ns==3) nPgB[3]=nPgB[0];
			else nPgB[4]=nPgB[0];
			// 座標点編集
			int nS=0;
			C3zahyo[] Gp=new C3zahyo[200];
			int[] nNf=new int[200];
			// Stretch i2c goes along the outline from anchor i2c to anchor i2c+1, then back along
			// the hole from match i2c+1 to match i2c. Gp and nNf are reused for each stretch.
			for(i2c=0;i2c<ns;i2c++){
				TcHo20(i2c,nHs,nPgB,nNumh,hG,hFg,ref nS,ref Gp,ref nNf);
				C3Polygon pln=new C3Polygon(nS,Gp,nNf);
				pln.TcDvmn(ref nMsu,ref nNump,ref Pnt,ref mFlg);
			}
		}

		/// <summary>
		/// Cuts the combined hole out of this polygon. Two outer indices in idx and two hole
		/// indices in idB are picked. DevInnerHole splits a copy of this polygon into two loops
		/// joined across the ring, and SplitPolygon splits each loop.
		/// </summary>
		private C3Polygon[] DevOutHole(C3Polygon hole){
			int[][] hDp=GetDepression();
			int[] idx=new int[2];
			int[] idB=new int[2];
			// With depression groups, the group closest to the hole by MinimumPoint supplies the
			// first pair: idB[0] on the hole and idx[0] on the outline.
			if(hDp.Length>0){
				double dP=1e20,rP=0;
				for(int i=0;i<hDp.Length;i++){
					C3zahyo[] p=new C3zahyo[hDp[i].Length];
					for(int j=0;j<hDp[i].Length;j++) p[j]=this[hDp[i][j]];
					int iP1,iP2;
					rP=hole.MinimumPoint(p,out iP1,out iP2);
					if(rP<dP){
						idB[0]=iP1;
						idx[0]=hDp[i][iP2];
						dP=rP;
					}
				}
				// The second hole point is DiagonalPoint of the first. The second outer point is
				// the closest one for which TcRad3 at that hole point is not negative with the
				// hole's previous neighbour and not positive with its next neighbour.
				// DiagonalPoint(idx[0]) is the fallback.
				idB[1]=hole.DiagonalPoint(idB[0]);
				C3zahyo Vx=FormVec();
				int s=idB[1]-1;
				if(s<0) s=hole.Count-1;
				int e=idB[1]+1;
				if(e>=hole.Count) e=0;
				C3zahyo P1=hole[idB[1]];
				C3zahyo P2=hole[s];
				C3zahyo P3=hole[e];
				dP=1e20;
				idx[1]=DiagonalPoint(idx[0]);
				for(int i=0;i<Count;i++){
					if(i==idx[0]) continue;
					double rd=P1.TcRad3(P2,this[i],Vx);
					if(rd<0) continue;
					rd=P1.TcRad3(P3,this[i],Vx);
					if(rd>0) continue;
					rP=P1.LengXYZ(this[i]);
					if(rP<dP){
						idx[1]=i;
						dP=rP;
					}
				}
			}
			else{
				// Without groups, outer point 0 and its DiagonalPoint are used, each paired with
				// its nearest hole point.
				idx[0]=0;
				idx[1]=DiagonalPoint(idx[0]);
				hole.MinimumPoint(this[idx[0]],out idB[0]);
				hole.MinimumPoint(this[idx[1]],out idB[1]);
			}
			// 多角形編集
			C3Polygon hpg=new C3Polygon(this);
			// hpg ends up as one loop and hpl as the other; this polygon is not modified.
			C3Polygon hpl=hpg.DevInnerHole(hole,idx,idB);

			ArrayList pgn=new ArrayList();
			C3Polygon[] hPgn=hpl.SplitPolygon();
			for(int i=0;i<hPgn.Length;i++) pgn.Add(hPgn[i]);
			hPgn=hpg.SplitPolygon();
			for(int i=0;i<hPgn.Length;i++) pgn.Add(hPgn[i]);

			return (C3Polygon[])pgn.ToArray(typeof(C3Polygon));
		}

		/// <summary>
		/// Builds the stretch polygon into Gpp: outer points from nPg[idx] to nPg[idx+1], then hole
		/// points from nPh[idx+1] back to nPh[idx]. The last point of each run gets flag 0, since
		/// its outgoing edge crosses the ring. Gpp and nNfp must hold both runs.
		/// </summary>
		private void TcHo20(int idx,int[] nPg,int[] nPh,int nNumh,C3zahyo[] Hp,int[] hFlg,
			ref int nNump,ref C3zahyo[] Gpp,ref int[] nNfp){
			// 外部多角形の抽出
			nNump=0;
			int nPS=nPg[idx];
			for(int i=0;i<PgnList.Count;i++){
				C3zahyo pgn=(C3zahyo)PgnList[nPS];
				Gpp[nNump].Xp=pgn.Xp;
				Gpp[nNump].Yp=pgn.Yp;
				Gpp[nNump].Zp=pgn.Zp;
				nNfp[nNump++]=(int)FlgList[nPS];
				if(nPS==nPg[idx+1]) break;
				nPS++;
				if(nPS>=PgnList.Count) nPS=0;
			}
			nNfp[nNump-1]=0;
			// 内部多角形の抽出
			nPS=nPh[idx+1];
			for(int i=0;i<nNumh;i++){
				Gpp[nNump].Xp=Hp[nPS].Xp;
				Gpp[nNump].Yp=Hp[nPS].Yp;
				Gpp[nNump].Zp=Hp[nPS].Zp;
				nNfp[nNump++]=hFlg[nPS];
				if(nPS==nPh[idx]) break;
				nPS++;
				if(nPS>=nNumh) nPS=0;
			}
			nNfp[nNump-1]=0;
		}
		
		/// <summary>
		/// Splits the ring between this outline and the hole into two loops. hpl takes outer
		/// Outidx[0]..Outidx[1] and then hole Inidx[1]..Inidx[0]. hpc takes outer
		/// Outidx[1]..Outidx[0] and then hole Inidx[0]..Inidx[1]. Each run ends with flag 0 for its
		/// connector, and the four chosen points are in both loops. This polygon becomes hpc, and
		/// hpl is returned.
		/// </summary>
		private C3Polygon DevInnerHole(C3Polygon hole, int[] Outidx, int[] Inidx){
			C3Polygon hpl=new C3Polygon();
			int k=Outidx[0];
			for(int i=0;i<Count;i++){
				hpl.AddPoint(this[k],this["flg",k]);
				if(k==Outidx[1]) break;
				k++;
				if(k>Count-1) k=0;
			}
			hpl.ChangeFlag(hpl.Count-1,0);
			k=Inidx[1];
			for(int i=0;i<hole.Count;i++){
				hpl.AddPoint(hole[k],hole["flg",k]);
				if(k==Inidx[0]) break;
				k++;
				if(k>hole.Count-1) k=0;
			}
			hpl.ChangeFlag(hpl.Count-1,0);

			C3Polygon hpc=new C3Polygon();
			k=Outidx[1];
			for(int i=0;i<Count;i++){
				hpc.AddPoint(this[k],this["flg",k]);
				if(k==Outidx[0]) break;
				k++;
				if(k>Count-1) k=0;
			}
			hpc.ChangeFlag(hpc.Count-1,0);
			k=Inidx[0];
			for(int i=0;i<hole.Count;i++){
				hpc.AddPoint(hole[k],hole["flg",k]);
				if(k==Inidx[1]) break;
				k++;
				if(k>hole.Count-1) k=0;
			}
			hpc.ChangeFlag(hpc.Count-1,0);

			SetData(hpc);
			return hpl;
		}
		
		/// <summary>
		/// Merges hole Hp2 into the merged hole Hpp. The closest pair of points gives iPs and jPs.
		/// TcHo31 picks the range k1..k2 on Hp2 as seen from Hp1[iPs] and its previous point, and
		/// the range iP1..iP2 on Hp1 as seen from Hp2[jPs]. Jp gets the cut-off piece, and Hpp gets
		/// the new merged outline with nNum updated.
		/// </summary>
		private void TcHo30(ref int nNum,ref C3zahyo[] Hpp,ref int[] nHf,int nNum2,C3zahyo[] Hp2,int[] nHf2,
			ref int nNumj,ref C3zahyo[] Jp,ref int[] jFlg){
			C3zahyo[] Hp1=new C3zahyo[200];
			int[] nHf1=new int[200];
			// Hpp is read and also overwritten, so its contents are copied to Hp1 first.
			for(int i=0;i<nNum;i++){
				Hp1[i].Xp=Hpp[i].Xp;
				Hp1[i].Yp=Hpp[i].Yp;
				Hp1[i].Zp=Hpp[i].Zp;
				nHf1[i]=nHf[i];
			}
			int ns=nNum;
			// 最短点検索
			double rad=1e20;
			int iPs=0,jPs=0;
			for(int i=0;i<ns;i++){
				for(int j=0;j<nNum2;j++){
					double rd=Hp1[i].LengXYZ(Hp2[j]);
					if(rd<rad){
						iPs=i;
						jPs=j;
						rad=rd;
					}
				}
			}
			// 始点の探索
			int iP1=0,k1=0,iP2=0,k2=0;
			int iPp=iPs-1;if(iPp<0) iPp=ns-1;
			TcHo31(Hp1[iPs],Hp1[iPp],nNum2,Hp2,ref k1,ref k2);
			int jPp=jPs-1;if(jPp<0) jPp=nNum2-1;
			TcHo31(Hp2[jPs],Hp2[jPp],ns,Hp1,ref iP1,ref iP2);
			// データの格納
			nNumj=0;
			// The piece combines Hp1 from iP2 to iP1 with Hp2 from k1 to k2. The merged outline
			// uses the complementary runs, iP1..iP2 and k2..k1.
			TcHo32(ns,Hp1,nHf1,iP2,iP1,ref nNumj,ref Jp,ref jFlg);
			TcHo32(nNum2,Hp2,nHf2,k1,k2,ref nNumj,ref Jp,ref jFlg);
			nNum=0;
			TcHo32(ns,Hp1,nHf1,iP1,iP2,ref nNum,ref Hpp,ref nHf);
			TcHo32(nNum2,Hp2,nHf2,k2,k1,ref nNum,ref Hpp,ref nHf);
		}

		/// <summary>
		/// Performs the TcHo30 join on C3Polygon objects. SetData makes this polygon the merged
		/// outline, and the cut-off piece is returned. Gpp and nNfp hold Count+hole.Count entries,
		/// the most the two runs can fill.
		/// </summary>
		private C3Polygon HoleJoint(C3Polygon hole){
			// 最短点検索
			C3Polygon pgn;
			double rad=1e20;
			int i0=0,j0=0;
			for(int j=0;j<Count;j++){
				C3zahyo P1=(C3zahyo)PgnList[j];
				for(int i=0;i<hole.Count;i++){
					double rd=P1.LengXYZ(hole[i]);
					if(rd<rad){
						i0=j;
						j0=i;
						rad=rd;
					}
				}
			}
			// 結合ポイント検索
			int iP1=0,k1=0,iP2=0,k2=0;
			int i1p=i0-1;if(i1p<0) i1p=Count-1;
			TcHo31(this[i0],this[i1p],hole.Count,hole.Points,ref k1,ref k2);
			int j1p=j0-1;if(j1p<0) j1p=hole.Count-1;
			TcHo31(hole[j0],hole[j1p],Count,Points,ref iP1,ref iP2);
			// 切り開きポリゴン生成
			int nS=0;
			C3zahyo[] Gpp=new C3zahyo[Count+hole.Count];
			int[] nNfp=new int[Count+hole.Count];
			TcHo32(Count,Points,Flags,iP2,iP1,ref nS,ref Gpp,ref nNfp);
			TcHo32(hole.Count,hole.Points,hole.Flags,k2,k1,ref nS,ref Gpp,ref nNfp);
			pgn=new C3Polygon(nS,Gpp,nNfp);
			// 元の多角形格納
			nS=0;
			TcHo32(Count,Points,Flags,iP1,iP2,ref nS,ref Gpp,ref nNfp);
			TcHo32(hole.Count,hole.Points,hole.Flags,k1,k2,ref nS,ref Gpp,ref nNfp);
			SetData(nS,Gpp,nNfp);
			// スクラッチポリゴン返す
			return pgn;
		}

		/// <summary>
		/// Classifies each Hp[i] by the sign of P1.TcRad3(P2,Hp[i],Vec), with Vec from TcID10 of
		/// Hp. Among negative values, i_min is the one nearest zero and i_max the most negative.
		/// Among the others, o_min is the largest and o_max the smallest. The result is
		/// (i_min,i_max) if no value is above zero, (o_min,o_max) if none is negative, and
		/// (i_min,o_max) otherwise. An exact 0 can set o_max but never o_min.
		/// </summary>
		private void TcHo31(C3zahyo P1,C3zahyo P2,int nNum,C3zahyo[] Hp,ref int nS,ref int nE){
			C3zahyo Vec=TcID10(nNum,Hp,1);
			int i_min=-1,i_max=-1,o_min=-1,o_max=-1;
			double rad_min=0,rad_max=9.424777962,rad_pmax=-9.424777962,rad_pmin=0;
			for(int i=0;i<nNum;i++){
				double rad=P1.TcRad3(P2,Hp[i],Vec);
				if(rad<0){
					if(rad>rad_pmax){
						i_min=i;
						rad_pmax=rad;
					}
					if(rad<rad_pmin){
						i_max=i;
						rad_pmin=rad;
					}
				}
				else{
					if(rad>rad_min){
						o_min=i;
						rad_min=rad;
					}
					if(rad<rad_max){
						o_max=i;
						rad_max=rad;
					}
				}
			}
			if(o_min==-1){
				nS=i_min;
				nE=i_max;
			}
			else if(i_min==-1){
				nS=o_min;
				nE=o_max;
			}
			else{
				nS=i_min;
				nE=o_max;
			}
		}
		
		/// <summary>
		/// Appends Hp from nS forward to nE, wrapping at nNum, at position nNumj of Jp and jFlg,
		/// and zeroes the last appended flag. With nNum=5, nS=3 and nE=1 it appends 3,4,0,1.
		/// </summary>
		private void TcHo32(int nNum,C3zahyo[] Hp,int[] nHf,int nS,int nE,ref int nNumj,ref C3zahyo[] Jp,ref int[] jFlg){
			int k=nS;
			for(int i=0;i<nNum;i++){
				Jp[nNumj].Xp=Hp[k].Xp;
				Jp[nNumj].Yp=Hp[k].Yp;
				Jp[nNumj].Zp=Hp[k].Zp;
				jFlg[nNumj++]=nHf[k];
				if(k==nE){
					jFlg[nNumj-1]=0;
					break;
				}
				k++;
				if(k>nNum-1) k=0;
			}
		}

		/// <summary>
		/// Resamples Hp through TcMfac with 10000 into Gp. For each edge s→s+1 it builds a C3face
		/// from the edge's ends and Gp[s] and tests it with TcMenx2 against Hp[idx0] and Taget. The
		/// first test returning 0 yields idx1+1, wrapped; otherwise idx1-1, wrapped, is returned.
		/// </summary>
		private int TcHo33(int idx1,int num,C3zahyo[] Hp,C3zahyo Taget){
			C3Polygon pg=new C3Polygon(num,Hp);
			// ポリゴンの細分化
			C3zahyo[] Gp=new C3zahyo[num];
			pg.TcMfac(10000,ref Gp);
			// 結合ポイントから伸ばした線分
			int idx0=idx1-1;
			if(idx0<0) idx0=num-1;
			// 寿司折りの線（一枚目）
			C3face v_newface=new C3face();
			int s,s1;
			for(s=0;s<num;s++){
				s1=s+1;
				if(s1>=num) s1=0;
				v_newface.Change(Hp[s],Hp[s1],Gp[s]);
				C3zahyo v_cross;
				int k=v_newface.TcMenx2(Hp[idx0],Taget,out v_cross);
				if(k==0){
					// 引きずり線からピックした点まで
					idx0=idx1+1;
					if(idx0>=num) idx0=0;
					return idx0;
				}
			}
			return idx0;
		}
		#endregion
	}
}

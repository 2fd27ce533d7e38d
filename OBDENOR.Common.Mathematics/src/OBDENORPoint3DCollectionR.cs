/*
 * Fixed list of OBDENORPoint3D objects filled once from an array. Membership is fixed, but each
 * point can still be edited through its setters.
 */
using System;
using System.Collections;


namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// ReadOnlyPoint3DCollection の概要の説明です。
	/// </summary>
	public class OBDENORPoint3DCollectionR : System.Collections.ReadOnlyCollectionBase
	{
		public OBDENORPoint3DCollectionR( OBDENORPoint3D[] points )
		{
			// ArrayList.AddRange throws on a null array and keeps null elements as they are.
			this.InnerList.AddRange( points );
		}

		public OBDENORPoint3D[] ToArray()
		{
			// Builds a new typed array of the same point references.
			return (OBDENORPoint3D[])this.InnerList.ToArray( typeof(OBDENORPoint3D) );
		}

		public int IndexOf( OBDENORPoint3D child )
		{
			return this.InnerList.IndexOf( child );		
		}

		public bool Contains( OBDENORPoint3D child )
		{
			return this.InnerList.Contains( child );
		}

		#region インデクサ

		public OBDENORPoint3D this[ int index ]
		{
			get
			{
				return (OBDENORPoint3D)this.InnerList[ index ];
			}
		}

		#endregion
	}
}

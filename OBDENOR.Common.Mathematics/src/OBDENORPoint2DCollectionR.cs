/*
 * Fixed list of OBDENORPoint2D objects filled once from an array. Its membership cannot change,
 * but the stored points stay mutable through their setters.
 */
using System;
using System.Collections;


namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// ReadOnlyPoint2DCollection の概要の説明です。
	/// </summary>
	public class OBDENORPoint2DCollectionR : System.Collections.ReadOnlyCollectionBase
	{
		public OBDENORPoint2DCollectionR( OBDENORPoint2D[] points )
		{
			// A null array throws from ArrayList.AddRange, while null elements are stored as
			// given.
			this.InnerList.AddRange( points );
		}

		public OBDENORPoint2D[] ToArray()
		{
			// Builds a new typed array that holds the same point references.
			return (OBDENORPoint2D[])this.InnerList.ToArray( typeof(OBDENORPoint2D) );
		}

		public int IndexOf( OBDENORPoint2D child )
		{
			return this.InnerList.IndexOf( child );		
		}

		public bool Contains( OBDENORPoint2D child )
		{
			return this.InnerList.Contains( child );
		}

		#region インデクサ

		public OBDENORPoint2D this[ int index ]
		{
			get
			{
				return (OBDENORPoint2D)this.InnerList[ index ];
			}
		}

		#endregion
	}
}

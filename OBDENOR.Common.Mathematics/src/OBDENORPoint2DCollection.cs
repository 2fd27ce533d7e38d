/*
 * Growable list of OBDENORPoint2D objects built on CollectionBase, with typed add, lookup and copy
 * methods over its inner IList. Lookups compare by reference because the point class keeps the
 * default Equals, so a separate point with equal coordinates is not found.
 */
using System;
using System.Collections;

namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// Point2DCollection の概要の説明です。
	/// </summary>
	public class OBDENORPoint2DCollection : System.Collections.CollectionBase
	{
		public OBDENORPoint2DCollection()
		{
		}

		#region 公開メソッド

		public void Add( OBDENORPoint2D child )
		{
			this.List.Add( child );
		}

		public OBDENORPoint2D Add( double x, double y )
		{
			// Returns the instance it stored, so changing the returned point changes the listed
			// one.
			OBDENORPoint2D point = new OBDENORPoint2D( x, y );
			this.List.Add( point );
			return point;
		}

		public void AddRange( OBDENORPoint2D[] children )
		{
			foreach( OBDENORPoint2D child in children )
			{
				this.List.Add( child );
			}
		}

		public void Remove( OBDENORPoint2D child )
		{
			try
			{
				// CollectionBase rejects removing a point that is not in the list with an
				// ArgumentException.
				this.List.Remove( child );
			}
			catch
			{
				throw;
			}
		}

		public OBDENORPoint2D[] ToArray()
		{
			// Copies references only, so the array and the collection share the same point
			// objects.
			OBDENORPoint2D[] buffer = new OBDENORPoint2D[ this.Count ];
			for( int i = 0; i < this.Count; i++ )
			{
				buffer[i] = this[ i ];
			}
			return buffer;
		}

		public int IndexOf( OBDENORPoint2D child )
		{
			return this.List.IndexOf( child );		
		}

		public bool Contains( OBDENORPoint2D child )
		{
			return this.List.Contains( child );
		}
		#endregion 公開メソッド

		#region インデクサ

		public OBDENORPoint2D this[ int index ]
		{
			get
			{
				try
				{
					return (OBDENORPoint2D)this.List[ index ];
				}
				catch
				{
					throw;
				}
			}
		}

		#endregion
	}
}

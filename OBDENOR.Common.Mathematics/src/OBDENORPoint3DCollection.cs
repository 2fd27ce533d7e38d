/*
 * Growable list of OBDENORPoint3D objects on top of CollectionBase. It adds typed add, lookup and
 * copy methods over the inner IList. Contains, IndexOf and Remove compare by reference, because
 * the point class does not override Equals.
 */
using System;
using System.Collections;

namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// Point3DCollection の概要の説明です。
	/// </summary>
	public class OBDENORPoint3DCollection : System.Collections.CollectionBase
	{
		public OBDENORPoint3DCollection()
		{
		}

		#region 公開メソッド

		public void Add( OBDENORPoint3D child )
		{
			this.List.Add( child );
		}

		public OBDENORPoint3D Add( double x, double y, double z )
		{
			// Stores and returns the same new instance, so later edits through the returned point
			// are visible in the list.
			OBDENORPoint3D point = new OBDENORPoint3D( x, y, z );
			this.List.Add( point );
			return point;
		}

		public void AddRange( OBDENORPoint3D[] children )
		{
			foreach( OBDENORPoint3D child in children )
			{
				this.List.Add( child );
			}
		}

		public void Remove( OBDENORPoint3D child )
		{
			try
			{
				// CollectionBase throws an ArgumentException when the point is not in the list.
				this.List.Remove( child );
			}
			catch
			{
				throw;
			}
		}

		public OBDENORPoint3D[] ToArray()
		{
			// A shallow copy, so the array entries are the same objects that the collection holds.
			OBDENORPoint3D[] buffer = new OBDENORPoint3D[ this.Count ];
			for( int i = 0; i < this.Count; i++ )
			{
				buffer[i] = this[ i ];
			}
			return buffer;
		}

		public int IndexOf( OBDENORPoint3D child )
		{
			return this.List.IndexOf( child );		
		}

		public bool Contains( OBDENORPoint3D child )
		{
			return this.List.Contains( child );
		}
		#endregion 公開メソッド

		#region インデクサ

		public OBDENORPoint3D this[ int index ]
		{
			get
			{
				try
				{
					return (OBDENORPoint3D)this.List[ index ];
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

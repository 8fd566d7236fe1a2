using System;
using System.Collections;

namespace Telerik.WebControls
{
	#region PlaceholderCollection
	/// <summary>
	/// Collection class
	/// </summary>
	internal sealed class PlaceholderCollection : IEnumerable, ICollection
	{
		#region Private Fields
		
		/// <summary>
		/// This count is the only state; no item objects are kept.
		/// </summary>
		private int itemcount;
		
		#endregion 

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataItemCount"></param>
		public PlaceholderCollection(int dataItemCount) 
		{
			itemcount = dataItemCount;
		}
		#endregion
		
		#region ICollection interface implementation

		/// <summary>
		/// Copies the items of the collection to a one-dimensional
		/// System.Array instance, starting at the specified index.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param> 
		public void CopyTo(Array array, int index)
		{
			// Writes Count nulls into the array from index onward, so the array needs that much
			// room past index; Count 3 at index 2 fills slots 2 to 4.
			IEnumerator enm = this.GetEnumerator();
			while (enm.MoveNext()) 
				array.SetValue(enm.Current, index++);
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns></returns> 
		public IEnumerator GetEnumerator()
		{
			return new PlaceholderEnumerator(itemcount);
		}
		
		/// <summary>
		/// Gets a value indicating the number of items in the collection.
		/// </summary>
		public int Count
		{
			get { return itemcount; }
		}

		/// <summary>
		/// Gets a value indicating whether modifying the collection is allowed.
		/// </summary>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the collection is synchronized. 
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the current instance of PlaceholderCollection.
		/// </summary>
		public object SyncRoot
		{
			get { return this; }
		}

		#endregion

		#region PlaceholderEnumerator
		/// <summary>
		/// Collection Enumerator
		/// </summary>
		private class PlaceholderEnumerator : IEnumerator
		{
			private int itemcount;
			private int index;
		
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="count"></param>
			public PlaceholderEnumerator(int count) 
			{
				itemcount = count;
				// Starts before the first element so the first MoveNext lands on position 0.
				index = -1;
			}

			/// <summary>
			/// Advances the enumerator to the next element of the collection.
			/// </summary>
			/// <returns></returns>
			public bool MoveNext()
			{
				index++;
				// A zero or negative count makes the first call return false, so nothing is
				// enumerated.
				return (index < itemcount);
			}
		
			/// <summary>
			/// Sets the enumerator to its initial position, which is before the first element in the collection.
			/// </summary>
			public void Reset()
			{
				index = -1;
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public Object Current
			{
				// Every position yields null. The collection stores only a count, so consumers see
				// that many empty entries; for example, a count of 3 enumerates null, null, null.
				get {return null;}
			}
		}
		#endregion
	}
	#endregion
}

using System;
using System.Collections;

using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// Represents a collection of RadComboBoxDataMapping objects.
	/// </summary>
	public class RadComboBoxDataMappingCollection :  CollectionBase, IStateManager
	{
		private bool _trackingState = false;

		#region public methods
		/// <summary>
		/// Adds a new RadComboBoxDataMapping object to the collection.
		/// </summary>
		public void Add(RadComboBoxDataMapping mapping)
		{
			this.List.Add(mapping);
		}

		/// <summary>
		/// Inserts a new RadComboBoxDataMapping object at the specified position in the collection.
		/// </summary>
		public void Insert(int index, RadComboBoxDataMapping mapping)
		{
			this.List.Insert(index, mapping);
		}

		/// <summary>
		/// Determines whether the collection contains the specified RadComboBoxDataMapping object.
		/// </summary>
		public bool Contains(RadComboBoxDataMapping mapping)
		{
			return this.List.Contains(mapping);
		}

		/// <summary>
		/// Removes the specified RadComboBoxDataMapping object from the collection.
		/// </summary>
		public void Remove(RadComboBoxDataMapping mapping)
		{
			this.List.Remove(mapping);
		}

		/// <summary>
		/// Gets the RadComboBoxDataMapping object at the specified index.
		/// </summary>
		public RadComboBoxDataMapping this[int index]
		{
			
			get
			{
				return (RadComboBoxDataMapping)this.List[index];
			}
		}

		/// <summary>
		/// Returns the index of the specified collection item.
		/// </summary>
		public int IndexOf(RadComboBoxDataMapping mapping)
		{
			return this.List.IndexOf(mapping);
		}
		#endregion

		#region IStateManager Members

		void System.Web.UI.IStateManager.LoadViewState(object state)
		{
			// The state must be the object[] produced by SaveViewState; a null state throws when
			// enumerated. Each entry rebuilds one mapping, appended after any existing items.
			object[] states = (object[]) state;

			foreach (object o in states) 
			{
				RadComboBoxDataMapping mapping = new RadComboBoxDataMapping();
				((IStateManager)mapping).LoadViewState(o);
				this.List.Add(mapping);
			}
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{
			ArrayList state = new ArrayList();
			// Entries follow list order, so LoadViewState restores mappings in the same positions;
			// an empty collection yields an empty array rather than null.
			foreach (IStateManager mapping in this.List)
			{
				state.Add( mapping.SaveViewState() );
			}

			return state.ToArray(typeof(object));
		}

		void System.Web.UI.IStateManager.TrackViewState()
		{
			// Only mappings already in the list start tracking here; mappings added afterwards are
			// not told to track.
			_trackingState = true;

			foreach (IStateManager curItem in this.List)
			{
				curItem.TrackViewState();
			}
		}

		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get { return _trackingState; }
		}

		#endregion
	}
}

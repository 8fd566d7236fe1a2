using System;
using System.Collections;

namespace Telerik.WebControls
{
	/// <summary>
	/// Represents the collection of RadComboBoxItem objects of a RadComboBox.
	/// The items are the child controls of the combo box.
	/// </summary>
	public class RadComboBoxItemCollection : CollectionBase
	{
		/// <summary>
		/// Each change to the list is mirrored in the owner's Controls. List order and child order
		/// stay equal only while those Controls hold nothing but these items.
		/// </summary>
		private RadComboBox _owner;

		/// <summary>
		/// Creates the collection of the items of the given combo box.
		/// </summary>
		public RadComboBoxItemCollection(RadComboBox owner)
		{
			_owner = owner;
		}

		#region public methods
		/// <summary>
		/// Adds a RadComboBoxItem to the collection.
		/// </summary>
		public void Add(RadComboBoxItem item)
		{
			this.List.Add(item);
		}

		/// <summary>
		/// Returns the index of the specified item.
		/// </summary>
		public int IndexOf(RadComboBoxItem item)
		{
			return this.List.IndexOf(item);
		}

		/// <summary>
		/// Gets the RadComboBoxItem at the specified index.
		/// </summary>
		public RadComboBoxItem this[int index]
		{
			get
			{
				return (RadComboBoxItem)this.List[index];
			}
		}

		/// <summary>
		/// Gets the size of the client-side items array.
		/// </summary>
		public int GetArrayCount()
		{
			// This equals Count. The client array is declared with this length, e.g. new Array(3)
			// for three items.
			return this.Count;
		}
		#endregion

		#region CollectionBase overrides
		protected override void OnInsertComplete(int index, object value)
		{
			_owner.Controls.AddAt(index, (RadComboBoxItem)value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			_owner.Controls.Remove((RadComboBoxItem)value);
		}

		protected override void OnClearComplete()
		{
			// This clears every child control of the owner, not only the items.
			_owner.Controls.Clear();
		}
		#endregion
	}
}

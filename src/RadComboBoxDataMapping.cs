using System;

using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// Represents a data mapping of a RadComboBox; its state is kept in a StateBag.
	/// </summary>
	public class RadComboBoxDataMapping : IStateManager
	{
		/// <summary>
		/// All of the mapping's state lives in this bag, so the IStateManager members below only
		/// forward to it; the class has no other fields to save.
		/// </summary>
		private StateBag _viewState = new StateBag();

		#region IStateManager Members

		void IStateManager.LoadViewState(object state)
		{
			((IStateManager)_viewState).LoadViewState(state);
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)_viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			((IStateManager)_viewState).TrackViewState();
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)_viewState).IsTrackingViewState; }
		}

		#endregion
	}
}

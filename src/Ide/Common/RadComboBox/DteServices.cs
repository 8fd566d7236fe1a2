using System;
using System.Collections.Generic;
using EnvDTE;

namespace Telerik.WebControls.Ide.Common.RadComboBox
{
	/// <summary>
	/// Gives access to the active project of Visual Studio through its automation model (DTE).
	/// </summary>
	internal class DteServices
	{
		#region private fields
		/// <summary>
		/// Stays null when neither the provider nor the component site offers DTE. ActiveProject
		/// assumes it is set.
		/// </summary>
		private DTE _dte = null;
		#endregion

		#region constructor
		public DteServices(System.IServiceProvider provider)
		{
			_dte = (DTE)provider.GetService(typeof(DTE));
		}

		public DteServices(System.Web.UI.Design.ControlDesigner designer, System.IServiceProvider provider) : this(provider)
		{
			// Asks the component's site only when the provider gave no DTE and the component is
			// sited.
			if (_dte == null && designer.Component.Site != null)
			{
				_dte = (DTE)designer.Component.Site.GetService(typeof(DTE));
			}
		}
		#endregion

		#region internal methods
		/// <summary>
		/// Gets the project selected in the Solution Explorer.
		/// </summary>
		private Project ActiveProject
		{
			get
			{
				// Holds the projects selected in Solution Explorer. Only the first one is used,
				// and an empty selection gives null.
				Array projects = (Array)_dte.ActiveSolutionProjects;
				return (projects.Length > 0) ? (Project)projects.GetValue(0) : null;
			}
		}

		/// <summary>
		/// Returns the folder of the active project.
		/// </summary>
		internal string GetActiveProjectFullPath()
		{
			object property = GetProjectPropertyByName("FullPath");
			// Empty string when there is no project or no "FullPath" property. Null if the value
			// is not a string.
			return (property == null) ? string.Empty : GetProjectPropertyValue(property) as string;
		}

		/// <summary>
		/// Returns the properties of the active project by name.
		/// </summary>
		internal Dictionary<string, object> GetActiveProjectProperties()
		{
			Dictionary<string, object> properties = new Dictionary<string, object>();
			Project project = ActiveProject;
			if (project != null)
			{
				foreach (Property property in project.Properties)
				{
					// Keyed by name, so a later property with the same name replaces an earlier
					// one instead of throwing.
					properties[property.Name] = property;
				}
			}
			return properties;
		}

		/// <summary>
		/// Returns the property of the active project with the given name, or null.
		/// </summary>
		internal object GetProjectPropertyByName(string name)
		{
			object property = null;
			GetActiveProjectProperties().TryGetValue(name, out property);
			return property;
		}

		/// <summary>
		/// Returns the value of a property returned by GetProjectPropertyByName.
		/// </summary>
		internal object GetProjectPropertyValue(object property)
		{
			return ((Property)property).Value;
		}
		#endregion
	}
}

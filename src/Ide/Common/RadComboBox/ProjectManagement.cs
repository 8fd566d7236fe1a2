/*
 * Gives design-time code access to development-environment services by wrapping a DteServices
 * object built from a service provider, and optionally a control designer. The factory method
 * chooses the constructor from whichever arguments are non-null. The static helpers each build a
 * short-lived DteServices of their own to read the active project's full path or its URL property.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace Telerik.WebControls.Ide.Common.RadComboBox
{
	internal class ProjectManagement
	{
		 
		#region private fields
		private DteServices _Services = null;
		#endregion  

		#region constructor
		private ProjectManagement(System.IServiceProvider provider)
		{
			_Services = new DteServices(provider);
		}
		private ProjectManagement( System.Web.UI.Design.ControlDesigner designer, System.IServiceProvider provider)
		{
			_Services = new DteServices( designer , provider );
		}
		#endregion

		#region internal methods
		/// <summary>
		/// Returns null whenever provider is null, whatever designer holds; a null designer with a
		/// provider selects the provider-only constructor.
		/// </summary>
		internal static ProjectManagement GetProjectManagementInstance(System.Web.UI.Design.ControlDesigner designer, System.IServiceProvider provider)
		{
			if(designer == null && provider != null)
				return new ProjectManagement(provider );
			else if(designer != null && provider != null)
				return new ProjectManagement(designer , provider ); 
			return null;

		}
		internal static string GetProjectFolder(System.IServiceProvider provider)
		{
			DteServices teleDTE = new DteServices(provider);  
			return teleDTE.GetActiveProjectFullPath();
		}

		/// <summary>
		/// Returns string.Empty when provider is null, when no "URL" property is found, or when the
		/// property's value is not a string.
		/// </summary>
		internal static string GetProjectVirtualFolder(System.IServiceProvider provider)
		{
			//get project Url

			if(provider != null)
			{
				DteServices teleDTE = new DteServices(provider); 
				object obj = teleDTE.GetProjectPropertyByName("URL");
				if(obj != null)
					return teleDTE.GetProjectPropertyValue(obj) as string;
			}
			return string.Empty;
		}
		
		#endregion

		#region properties
		public DteServices Services
		{
			get{ return _Services;}
		}
		#endregion 

	}
} 

/*
 * Marks a class, at most once, with a namespace string that code reading the attribute can get
 * back through ControlSpecifficNamespace.
 */
using System;
using System.Security.Permissions;
using Microsoft.Win32;

using System.Web.UI.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Windows.Forms.Design;

namespace Telerik.WebControls.Ide.IntelliSense.RadComboBox
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
	internal class RadControlAutoIntelliSenseAttribute : Attribute
	{
		/// <summary>
		/// The only constructor always overwrites this default, possibly with null.
		/// </summary>
		private string _ControlSpecifficNamespace = string.Empty;
		public RadControlAutoIntelliSenseAttribute(string intellisenseNamespace)
		{
			_ControlSpecifficNamespace = intellisenseNamespace;
		}

		public string ControlSpecifficNamespace
		{
			get { return _ControlSpecifficNamespace; }
		}
	}
}

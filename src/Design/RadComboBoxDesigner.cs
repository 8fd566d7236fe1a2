/*
 * Design-time support for the combo box control. A "Build ComboBox" verb opens the standard
 * collection editor on the control's Items inside a designer transaction. The designer itself acts
 * as the editor service, so the editor's dialog is shown through the host UI. DataMember,
 * DataTextField and DataValueField pass straight through to the control, while DataSource is kept
 * only as a data-binding expression. PreFilterProperties attaches data converters to these
 * properties, and the IDataSourceProvider members resolve that binding. Template editing covers
 * only ItemTemplate, through one cached verb that is rebuilt whenever isFirstRequest is set.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Telerik.WebControls.Design
{
	internal class RadComboBoxDesigner : TemplatedControlDesigner, IDataSourceProvider, System.Windows.Forms.Design.IWindowsFormsEditorService
	{
		/// <summary>
		/// True when the next GetCachedTemplateEditingVerbs call must rebuild the verb cache.
		/// Building clears it; DisposeTemplateEditingVerbsCache and InvalidateTemplateVerbs set it
		/// again.
		/// </summary>
		private bool isFirstRequest = true; 
		/// <summary>
		/// Holds one Item Template verb once built; null before the first build and after disposal.
		/// </summary>
		private TemplateEditingVerb[] templateEditingVerbsCache;
		/// <summary>
		/// Filled by the constructor with its one verb; Verbs returns this same instance each time.
		/// </summary>
		private DesignerVerbCollection _verbs = new DesignerVerbCollection();


		public RadComboBoxDesigner()
		{
			DesignerVerb itemCollectionVerb = new DesignerVerb("Build ComboBox", new EventHandler(HandleItemCollectionVerb));
			_verbs.Add(itemCollectionVerb);
		}

		/// <summary>
		/// Builds a type descriptor context whose service provider is this designer. When the
		/// collection editor asks for IWindowsFormsEditorService, its dialog therefore goes through
		/// ShowDialog below.
		/// </summary>
		private void HandleItemCollectionVerb(object sender, EventArgs e)
		{
			CollectionEditor editor = new CollectionEditor(typeof(RadComboBoxItemCollection));
			System.ComponentModel.ITypeDescriptorContext context = new RadComboBoxTypeDescriptorContext(this.Component, this);
			System.ComponentModel.Design.IDesignerHost host = (System.ComponentModel.Design.IDesignerHost)context.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			// Groups the edit into one designer transaction. Any exception cancels it and is not
			// rethrown, so a failed edit leaves no visible error.
			DesignerTransaction transaction = host.CreateTransaction("ItemCollectionEditor");
			try 
			{
				System.ComponentModel.Design.IComponentChangeService changeService = (System.ComponentModel.Design.IComponentChangeService)context.GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
				// Changing and Changed notifications bracket the edit so the host learns the
				// component changed. The finally raises Changed even when the editor throws,
				// before the catch cancels the transaction.
				changeService.OnComponentChanging(context.Instance, null);
				try 
				{
					editor.EditValue(context, context, ((RadComboBox)Component).Items);    
				}
				finally 
				{
					changeService.OnComponentChanged(context.Instance, null, null, null);
				}
				transaction.Commit();
			}
			catch (System.Exception)
			{
				transaction.Cancel();
			}
		}		

		#region Properties

		public override DesignerVerbCollection Verbs
		{
			get
			{
				return _verbs;
			}
		}

		#endregion
		
		#region IWindowsFormsEditorService interface implementation

		/// <summary>
		/// Drop-down editing does nothing here, so an editor that relies on a drop-down shows no UI
		/// through this service.
		/// </summary>
		void System.Windows.Forms.Design.IWindowsFormsEditorService.CloseDropDown()
		{
		}


		void System.Windows.Forms.Design.IWindowsFormsEditorService.DropDownControl(System.Windows.Forms.Control i_Control)
		{
		}


		/// <summary>
		/// Shows the editor form through the host's IUIService. The component must be sited, since
		/// the service is fetched from its Site.
		/// </summary>
		System.Windows.Forms.DialogResult System.Windows.Forms.Design.IWindowsFormsEditorService.ShowDialog(System.Windows.Forms.Form i_Form)
		{
			System.Windows.Forms.Design.IUIService uiService = (System.Windows.Forms.Design.IUIService)this.Component.Site.GetService(typeof(System.Windows.Forms.Design.IUIService));
			return uiService.ShowDialog(i_Form);
		}

		#endregion
		/// <summary>
		/// These three properties read and write the control directly, so property grid edits land
		/// on the component itself.
		/// </summary>
		public string DataMember { 
			get {return ((RadComboBox)Component).DataMember;} 
			set {((RadComboBox)Component).DataMember = value;}
		}

		public string DataTextField { 
			get {return ((RadComboBox)Component).DataTextField;} 
			set {((RadComboBox)Component).DataTextField = value;}
		}

		public string DataValueField { 
			get {return ((RadComboBox)Component).DataValueField;} 
			set {((RadComboBox)Component).DataValueField = value;}
		}

		/// <summary>
		/// Not stored on the control: the value lives as the expression of a DataBindings entry
		/// keyed "DataSource". The getter returns String.Empty when no such binding exists.
		/// </summary>
		public string DataSource 
		{
			get 
			{	
				DataBinding binding = DataBindings["DataSource"];
				return (binding == null) ? String.Empty : binding.Expression;
			}
			set 
			{	
				// Null or empty removes the binding, so a later get returns String.Empty and
				// GetDesignTimeHtml reports UnBound.
				if((value == null) || (value.Length == 0))
				{
					DataBindings.Remove("DataSource");
				}
				else 
				{
					DataBinding binding = DataBindings["DataSource"];
					if(binding == null) 
					{
						binding = new DataBinding("DataSource", typeof(System.Collections.IEnumerable), value);
					}
					else 
					{
						binding.Expression = value;
					}
					DataBindings.Add(binding);
				}
				// Runs after both the remove and the add path so the designer refreshes its view
				// of the binding.
				OnBindingsCollectionChanged("DataSource");
			}
		}

		public override bool AllowResize
		{ 
			get {return true;}
		}

		
		public override string GetDesignTimeHtml()
		{
			RadComboBox comboBox = (RadComboBox)Component;

			string finalOutput = "<select id=" + comboBox.ClientID;
			if (!comboBox.Width.IsEmpty)
			{
				finalOutput = finalOutput + " style='width:"+ comboBox.Width.ToString() + "'";
			}
			finalOutput = finalOutput + " style='" + comboBox.Attributes["style"] + "'";
			finalOutput += ">";
			// Argument {1} is the opening tag built above and {0} the bound state, so the tag
			// comes first in the output.
			return String.Format("{1}<option>combo " + comboBox.RadControlsVer + " ({0})</option></select>", DataSource.Length > 0? "Databound": "UnBound",finalOutput );
		
		}

		/// <summary>
		/// For each of the four data properties present, replaces its descriptor with one declared
		/// on the designer type. The new descriptor keeps the original attributes plus a
		/// TypeConverter, so the grid edits the designer's pass-through property and offers lists
		/// of data sources, members or fields.
		/// </summary>
		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			base.PreFilterProperties(properties);

			PropertyDescriptor propDescriptor;

			propDescriptor = (PropertyDescriptor) properties["DataSource"];
			if (propDescriptor != null)
			{
				System.ComponentModel.AttributeCollection attrColl = propDescriptor.Attributes;
				// One extra slot receives the converter attribute after the copied originals.
				Attribute[] newAttrs = new Attribute[attrColl.Count + 1];
				attrColl.CopyTo(newAttrs, 0);
				newAttrs[attrColl.Count] = new TypeConverterAttribute(typeof(DataSourceConverter));
					
				propDescriptor = System.ComponentModel.TypeDescriptor.CreateProperty(this.GetType(), "DataSource", typeof(string),
					newAttrs);
				properties["DataSource"] = propDescriptor;
			}

			propDescriptor = (PropertyDescriptor) properties["DataMember"];
			if (propDescriptor != null)
			{
				System.ComponentModel.AttributeCollection attrColl = propDescriptor.Attributes;
				Attribute[] newAttrs = new Attribute[attrColl.Count + 1];
				attrColl.CopyTo(newAttrs, 0);
				newAttrs[attrColl.Count] = new TypeConverterAttribute(typeof(DataMemberConverter));
					
				propDescriptor = System.ComponentModel.TypeDescriptor.CreateProperty(this.GetType(), "DataMember", typeof(string),
					newAttrs);
				properties["DataMember"] = propDescriptor;
			}

			propDescriptor = (PropertyDescriptor) properties["DataValueField"];
			if (propDescriptor != null)
			{
				System.ComponentModel.AttributeCollection attrColl = propDescriptor.Attributes;
				Attribute[] newAttrs = new Attribute[attrColl.Count + 1];
				attrColl.CopyTo(newAttrs, 0);
				newAttrs[attrColl.Count] = new TypeConverterAttribute(typeof(DataFieldConverter));
					
				propDescriptor = System.ComponentModel.TypeDescriptor.CreateProperty(this.GetType(), "DataValueField", typeof(string),
					newAttrs);
				properties["DataValueField"] = propDescriptor;
			}

			propDescriptor = (PropertyDescriptor) properties["DataTextField"];
			if (propDescriptor != null)
			{
				System.ComponentModel.AttributeCollection attrColl = propDescriptor.Attributes;
				Attribute[] newAttrs = new Attribute[attrColl.Count + 1];
				attrColl.CopyTo(newAttrs, 0);
				newAttrs[attrColl.Count] = new TypeConverterAttribute(typeof(DataFieldConverter));

				propDescriptor = System.ComponentModel.TypeDescriptor.CreateProperty(this.GetType(), "DataTextField", typeof(string), newAttrs);
				properties["DataTextField"] = propDescriptor;
			}
		}

		/// <summary>
		/// Returns null without a DataSource binding. Otherwise resolves the bound object, applying
		/// DataMember to pick the enumerable the field converters read.
		/// </summary>
		System.Collections.IEnumerable IDataSourceProvider.GetResolvedSelectedDataSource() 
		{
			DataBinding binding = DataBindings["DataSource"];
			if (binding != null) 
			{
				return DesignTimeData.GetSelectedDataSource(Component, binding.Expression, DataMember);
			}
			return null;
		}

		/// <summary>
		/// Like the method above but without applying DataMember, so it returns the bound object
		/// itself.
		/// </summary>
		object IDataSourceProvider.GetSelectedDataSource()
		{
			DataBinding binding = DataBindings["DataSource"];
			if (binding != null) 
			{
				return DesignTimeData.GetSelectedDataSource(Component, binding.Expression);
			}
			return null;
		}

		/// <summary>
		/// The frame edits only ItemTemplate, matching the single verb built in
		/// GetCachedTemplateEditingVerbs.
		/// </summary>
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb) 
		{
			ITemplateEditingService editingService = (ITemplateEditingService)GetService(typeof(ITemplateEditingService));
			string[] templates = new string[]{ "ItemTemplate" };
			return editingService.CreateFrame(this, verb.Text, templates);
		}

		/// <summary>
		/// Rebuilds only when isFirstRequest is set. The previous verb is disposed first, so the
		/// cache never holds more than one verb.
		/// </summary>
		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs()
		{
			if (isFirstRequest) 
			{
				DisposeTemplateEditingVerbsCache();
				templateEditingVerbsCache = new TemplateEditingVerb[1];
				templateEditingVerbsCache[0] = new TemplateEditingVerb("Item Template", 0, this);  
				isFirstRequest = false;
			}
			return templateEditingVerbsCache;
		}

		/// <summary>
		/// templateName is not consulted because ItemTemplate is the only editable template. A null
		/// template yields an empty string, and editing is always allowed.
		/// </summary>
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing) 
		{
			allowEditing = true;
			ITemplate typedTemplate = ((RadComboBox)Component).ItemTemplate;
			string templateText = String.Empty;
			if(typedTemplate != null) 
			{
				templateText = GetTextFromTemplate(typedTemplate);
			}
			return templateText;
		}

		/// <summary>
		/// Null or empty content sets ItemTemplate to null instead of parsing empty text.
		/// </summary>
		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent)
		{
			ITemplate typedTemplate = null;
			if((templateContent != null) && (templateContent.Length != 0)) 
			{
				typedTemplate = GetTemplateFromText(templateContent);
			}
			((RadComboBox)Component).ItemTemplate = typedTemplate;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeTemplateEditingVerbsCache();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Disposes index 0 only, since the cache holds one verb, then resets isFirstRequest so the
		/// next request rebuilds.
		/// </summary>
		void DisposeTemplateEditingVerbsCache()
		{
		    if (templateEditingVerbsCache != null)
		    {
    			templateEditingVerbsCache[0].Dispose();
    			templateEditingVerbsCache = null;
                isFirstRequest = true;
            }
		}

		/// <summary>
		/// Forces a rebuild on the next verb request; the current verb is left as it is until that
		/// rebuild disposes it.
		/// </summary>
		protected void InvalidateTemplateVerbs()
		{
			isFirstRequest = true;
		}
	}
} 

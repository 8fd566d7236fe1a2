using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Telerik.WebControls.Design
{
    /// <summary>
    /// Implements the ITypeDescriptorContext interface to provide a context 
    /// for a given component.
    /// </summary>
    internal class RadComboBoxTypeDescriptorContext : ITypeDescriptorContext, IServiceProvider
    {
        private IComponent _instance;
        private RadComboBoxDesigner _designer;

        /// <summary>
        /// Initializes a new instance of the RadComboBoxTypeDescriptorContext class.
        /// </summary>
        public RadComboBoxTypeDescriptorContext(IComponent instance, RadComboBoxDesigner designer)
        {
            _instance = instance;
            _designer = designer;
        }
        #region ITypeDescriptorContext Members

        /// <summary>
        /// Indicates that a change to the component has occurred.
        /// </summary>
        public void OnComponentChanged()
        {

        }

        /// <summary>
        /// Gets the container that hosts the component instance
        /// </summary>
        public IContainer Container
        {
            get {
                // The component must be sited. A null Site ends in a NullReferenceException.
                return _instance.Site.Container;
            }
        }

        /// <summary>
        /// Indicates that a change to the component is about to occur.
        /// </summary>
        public bool OnComponentChanging()
        {
            // Always permits the change, because the designer announces the change itself through
            // IComponentChangeService.
            return true;
        }

        /// <summary>
        /// Gets the component instance that owns the property.
        /// </summary>
        public object Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Gets the descriptor of the Items property of the component.
        /// </summary>
        public PropertyDescriptor PropertyDescriptor
        {
            get {
                // Looked up by name on every call. The result is null if the component has no
                // Items property.
                return TypeDescriptor.GetProperties(_instance)["Items"];
            }
        }

        #endregion

        #region IServiceProvider Members

        /// <summary>
        /// Gets a service of the specified type.
        /// </summary>
        public object GetService(Type serviceType)
		{
			// The designer acts as the editor service so the collection editor's dialog opens
			// through IUIService. Every other service comes from the component's site.
			if (serviceType == typeof(IWindowsFormsEditorService))
				return _designer;

			return _instance.Site.GetService(serviceType);
        }

        #endregion
}
}

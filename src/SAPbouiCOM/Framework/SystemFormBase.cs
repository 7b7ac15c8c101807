using System;
using System.Runtime.InteropServices;

namespace SAPbouiCOM.Framework
{
    /// <summary>
    /// The base of a class that extends a client form type named by its FormAttribute. The
    /// application creates a new instance each time a form of that type loads.
    /// </summary>
    [ComVisible(false)]
    public abstract class SystemFormBase : FormBase
    {
        /// <summary>
        /// Set by the application only while it creates the instance for a loading form.
        /// </summary>
        internal static bool internalCreating;

        protected SystemFormBase()
        {
            if (!internalCreating)
            {
                throw new InvalidOperationException("A system form is created by the application when the client loads a form of its type.");
            }

            // Takes the place of the type's placeholder, so the loading form is bound to this
            // instance.
            object eventFormHandle;
            m_app.RegisterFormByType(FormType, this, out eventFormHandle);
        }

        /// <summary>
        /// The client height of the raw form as it loads, before the resource adds its items.
        /// </summary>
        public int OrigH { get; private set; }

        /// <summary>
        /// The client width of the raw form as it loads.
        /// </summary>
        public int OrigW { get; private set; }

        /// <summary>
        /// Called during the form's load, so the resource's items are added to this form.
        /// </summary>
        internal override void SetUIAPIRawForm(SAPbouiCOM.IForm form)
        {
            base.SetUIAPIRawForm(form);
            OrigH = form.ClientHeight;
            OrigW = form.ClientWidth;
            m_app.SystemFormLoadBatchAction(Resource, this);
        }
    }
}

using System.Runtime.InteropServices;

namespace SAPbouiCOM.Framework
{
    /// <summary>
    /// The base of an add-on's own form, laid out by the resource of its FormAttribute.
    /// </summary>
    [ComVisible(false)]
    public abstract class UserFormBase : FormBase
    {
        /// <summary>
        /// Registers the form's type and has the client open the layout, whose load events then
        /// bind the client's form to this instance.
        /// </summary>
        protected UserFormBase()
        {
            object eventFormHandle;
            m_app.RegisterFormByType(FormType, this, out eventFormHandle);
            m_app.UserFormLoadBatchAction(Resource, this);
        }
    }
}

/*
 * Defines the event delegates and the abstract base that gives each bound form its own C# events
 * for the client's form events. For each of the 35 client events an internal OnInternalForm method
 * raises the public event of the same name, so a derived class just subscribes in its constructor.
 * The constructor reads the derived class's FormAttribute, from which FormType and Resource come.
 * Before methods return BubbleEvent through an out parameter, true by default; the Data,
 * LayoutKey, Print, ReportData and RightClick methods pass their info by ref.
 */
using System.Linq;
using System.Runtime.InteropServices;

namespace SAPbouiCOM.Framework
{
    /// <summary>
    /// The handler must assign BubbleEvent on every path, since it is an out parameter.
    /// </summary>
    public delegate void BeforeEventHandler<T>(T pVal, out bool BubbleEvent);
    public delegate void AfterEventHandler<T>(T pVal);
    /// <summary>
    /// The ref forms let a handler replace the info object the caller holds, not just change its
    /// fields.
    /// </summary>
    public delegate void RefBeforeEventHandler<T>(ref T pVal, out bool BubbleEvent);
    public delegate void RefAfterEventHandler<T>(ref T pVal);

    /// <summary>
    /// The base of an add-on's form classes. The application binds an instance to the client's
    /// form as it loads and routes that form's events to it, where they are raised for the form's
    /// own code. A Before event hands its handler's BubbleEvent back to the client, true when no
    /// handler is subscribed.
    /// </summary>
    [ComVisible(false)]
    public abstract class FormBase
    {
        /// <summary>
        /// Shared by all form instances; the SystemFormBase and UserFormBase constructors call
        /// through it, so it must be set before any form is constructed, or they throw
        /// NullReferenceException.
        /// </summary>
        internal static Application m_app;

        private readonly FormAttribute m_formAttribute;

        protected FormBase()
        {
            // GetType() gives the most derived class, and inherit false skips attributes on its
            // base classes; with no attribute, FirstOrDefault gives null. Example: a class
            // deriving from OrderForm without its own Form attribute gets an empty FormType and
            // Resource.
            m_formAttribute = GetType().GetCustomAttributes(typeof(FormAttribute), false).FirstOrDefault() as FormAttribute;
        }

        /// <summary>
        /// The client's form that this instance is bound to.
        /// </summary>
        public SAPbouiCOM.IForm UIAPIRawForm { get; private set; }

        /// <summary>
        /// True from the form's LoadAfter until its CloseAfter.
        /// </summary>
        public bool Alive { get; internal set; }

        /// <summary>
        /// The form type of the class's FormAttribute, empty without one.
        /// </summary>
        public string FormType
        {
            // For OrderForm this gives 139; a class without the attribute passes an empty string
            // to RegisterFormByType.
            get { return m_formAttribute == null ? string.Empty : m_formAttribute.FormType; }
        }

        internal string Resource
        {
            // The layout name the SystemFormBase and UserFormBase code hand to their batch
            // actions, such as OrderExtras for OrderForm.
            get { return m_formAttribute == null ? string.Empty : m_formAttribute.Resource; }
        }

        /// <summary>
        /// Virtual so SystemFormBase can also record the form's size and add its layout items;
        /// UIAPIRawForm's setter is private, so this is the only way to bind it.
        /// </summary>
        internal virtual void SetUIAPIRawForm(SAPbouiCOM.IForm form)
        {
            UIAPIRawForm = form;
        }

        /// <summary>
        /// Events come in Before and After pairs for 17 actions, plus a lone VisibleAfter, 35 in
        /// all; each matches a subscription in RegiesterFormEvent.
        /// </summary>
        public event BeforeEventHandler<SBOItemEventArg> LoadBefore;
        public event AfterEventHandler<SBOItemEventArg> LoadAfter;
        public event BeforeEventHandler<SBOItemEventArg> UnloadBefore;
        public event AfterEventHandler<SBOItemEventArg> UnloadAfter;
        public event BeforeEventHandler<SBOItemEventArg> ActivateBefore;
        public event AfterEventHandler<SBOItemEventArg> ActivateAfter;
        public event BeforeEventHandler<SBOItemEventArg> DeactivateBefore;
        public event AfterEventHandler<SBOItemEventArg> DeactivateAfter;
        public event BeforeEventHandler<SBOItemEventArg> ResizeBefore;
        public event AfterEventHandler<SBOItemEventArg> ResizeAfter;
        public event BeforeEventHandler<SBOItemEventArg> MenuHighlightBefore;
        public event AfterEventHandler<SBOItemEventArg> MenuHighlightAfter;
        /// <summary>
        /// Business-object events pass BusinessObjectInfo by ref; the ones above pass
        /// SBOItemEventArg by value.
        /// </summary>
        public event RefBeforeEventHandler<BusinessObjectInfo> DataAddBefore;
        public event RefAfterEventHandler<BusinessObjectInfo> DataAddAfter;
        public event RefBeforeEventHandler<BusinessObjectInfo> DataUpdateBefore;
        public event RefAfterEventHandler<BusinessObjectInfo> DataUpdateAfter;
        public event RefBeforeEventHandler<BusinessObjectInfo> DataDeleteBefore;
        public event RefAfterEventHandler<BusinessObjectInfo> DataDeleteAfter;
        public event RefBeforeEventHandler<BusinessObjectInfo> DataLoadBefore;
        public event RefAfterEventHandler<BusinessObjectInfo> DataLoadAfter;
        public event BeforeEventHandler<SBOItemEventArg> KeyDownBefore;
        public event AfterEventHandler<SBOItemEventArg> KeyDownAfter;
        public event RefBeforeEventHandler<LayoutKeyInfo> LayoutKeyBefore;
        public event RefAfterEventHandler<LayoutKeyInfo> LayoutKeyAfter;
        public event RefBeforeEventHandler<PrintEventInfo> PrintBefore;
        public event RefAfterEventHandler<PrintEventInfo> PrintAfter;
        public event RefBeforeEventHandler<PrintEventInfo> ReportDataBefore;
        public event RefAfterEventHandler<PrintEventInfo> ReportDataAfter;
        public event BeforeEventHandler<SBOItemEventArg> ClickBefore;
        public event AfterEventHandler<SBOItemEventArg> ClickAfter;
        public event RefBeforeEventHandler<ContextMenuInfo> RightClickBefore;
        public event RefAfterEventHandler<ContextMenuInfo> RightClickAfter;
        public event BeforeEventHandler<SBOItemEventArg> CloseBefore;
        public event AfterEventHandler<SBOItemEventArg> CloseAfter;
        public event AfterEventHandler<SBOItemEventArg> VisibleAfter;

        internal void OnInternalFormLoadBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            // The default covers a form with no subscriber, and the compiler requires the out
            // parameter to be set before the null-conditional call may skip the invoke.
            BubbleEvent = true;
            // With several subscribers, each writes the same BubbleEvent in turn, so the last one
            // subscribed decides: a false from the first is overwritten by a true from the second.
            LoadBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormLoadAfter(SBOItemEventArg pVal)
        {
            // The ?. call reads the event once, so a handler removed between the check and the
            // call can't cause a NullReferenceException.
            LoadAfter?.Invoke(pVal);
        }

        internal void OnInternalFormUnloadBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            UnloadBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormUnloadAfter(SBOItemEventArg pVal)
        {
            UnloadAfter?.Invoke(pVal);
        }

        internal void OnInternalFormActivateBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            ActivateBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormActivateAfter(SBOItemEventArg pVal)
        {
            ActivateAfter?.Invoke(pVal);
        }

        internal void OnInternalFormDeactivateBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            DeactivateBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormDeactivateAfter(SBOItemEventArg pVal)
        {
            DeactivateAfter?.Invoke(pVal);
        }

        internal void OnInternalFormResizeBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            ResizeBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormResizeAfter(SBOItemEventArg pVal)
        {
            ResizeAfter?.Invoke(pVal);
        }

        internal void OnInternalFormMenuHighlightBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            MenuHighlightBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormMenuHighlightAfter(SBOItemEventArg pVal)
        {
            MenuHighlightAfter?.Invoke(pVal);
        }

        internal void OnInternalFormDataAddBefore(ref BusinessObjectInfo pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            // pVal is passed on by ref, so a handler that assigns a new BusinessObjectInfo to it
            // changes what the caller's variable holds after this returns.
            DataAddBefore?.Invoke(ref pVal, out BubbleEvent);
        }

        internal void OnInternalFormDataAddAfter(ref BusinessObjectInfo pVal)
        {
            // After methods return nothing; a handler's result can reach the caller only through
            // pVal.
            DataAddAfter?.Invoke(ref pVal);
        }

        internal void OnInternalFormDataUpdateBefore(ref BusinessObjectInfo pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            DataUpdateBefore?.Invoke(ref pVal, out BubbleEvent);
        }

        internal void OnInternalFormDataUpdateAfter(ref BusinessObjectInfo pVal)
        {
            DataUpdateAfter?.Invoke(ref pVal);
        }

        internal void OnInternalFormDataDeleteBefore(ref BusinessObjectInfo pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            DataDeleteBefore?.Invoke(ref pVal, out BubbleEvent);
        }

        internal void OnInternalFormDataDeleteAfter(ref BusinessObjectInfo pVal)
        {
            DataDeleteAfter?.Invoke(ref pVal);
        }

        internal void OnInternalFormDataLoadBefore(ref BusinessObjectInfo pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            DataLoadBefore?.Invoke(ref pVal, out BubbleEvent);
        }

        internal void OnInternalFormDataLoadAfter(ref BusinessObjectInfo pVal)
        {
            DataLoadAfter?.Invoke(ref pVal);
        }

        internal void OnInternalFormKeyDownBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            KeyDownBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormKeyDownAfter(SBOItemEventArg pVal)
        {
            KeyDownAfter?.Invoke(pVal);
        }

        internal void OnInternalFormLayoutKeyBefore(ref LayoutKeyInfo pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            // LayoutKeyInfo follows the same ref rule: a replacement object set by a handler goes
            // back to the caller along with BubbleEvent.
            LayoutKeyBefore?.Invoke(ref pVal, out BubbleEvent);
        }

        internal void OnInternalFormLayoutKeyAfter(ref LayoutKeyInfo pVal)
        {
            LayoutKeyAfter?.Invoke(ref pVal);
        }

        internal void OnInternalFormPrintBefore(ref PrintEventInfo pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            PrintBefore?.Invoke(ref pVal, out BubbleEvent);
        }

        internal void OnInternalFormPrintAfter(ref PrintEventInfo pVal)
        {
            PrintAfter?.Invoke(ref pVal);
        }

        internal void OnInternalFormReportDataBefore(ref PrintEventInfo pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            // ReportData shares PrintEventInfo with Print but has its own pair of events, so a
            // Print subscriber doesn't see it.
            ReportDataBefore?.Invoke(ref pVal, out BubbleEvent);
        }

        internal void OnInternalFormReportDataAfter(ref PrintEventInfo pVal)
        {
            ReportDataAfter?.Invoke(ref pVal);
        }

        internal void OnInternalFormClickBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            ClickBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormClickAfter(SBOItemEventArg pVal)
        {
            ClickAfter?.Invoke(pVal);
        }

        internal void OnInternalFormRightClickBefore(ref ContextMenuInfo pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            // RightClick is the only pair that carries ContextMenuInfo.
            RightClickBefore?.Invoke(ref pVal, out BubbleEvent);
        }

        internal void OnInternalFormRightClickAfter(ref ContextMenuInfo pVal)
        {
            RightClickAfter?.Invoke(ref pVal);
        }

        internal void OnInternalFormCloseBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;
            // A CloseBefore subscriber can set false here to have the caller cancel the close.
            CloseBefore?.Invoke(pVal, out BubbleEvent);
        }

        internal void OnInternalFormCloseAfter(SBOItemEventArg pVal)
        {
            // Subscribers run in subscription order; an exception from one stops the rest and
            // propagates to the caller.
            CloseAfter?.Invoke(pVal);
        }

        internal void OnInternalFormVisibleAfter(SBOItemEventArg pVal)
        {
            // VisibleAfter has no Before method, so there is no BubbleEvent to return.
            VisibleAfter?.Invoke(pVal);
        }
    }
}

/*
 * Connects to a running SAP Business One client through the UI API, then routes the client's form
 * events to FormBase objects keyed by form UID. Construction connects, scans the entry assembly
 * for SystemFormBase classes tagged with FormAttribute and loads the .b1s package that sits beside
 * the executable. When a form loads, FormLoadBefore binds the FormBase stored for its form type to
 * the new UID in gCOMObjLstHldr; each later event handler looks the UID up there, forwards to the
 * matching OnInternal method and leaves BubbleEvent true for forms it does not know.
 * FormCloseAfter, or a load the form cancels, removes the UID again. Batch-action XML stored in
 * the package is adjusted and sent to the client when user and system forms are loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using B1Studio.Designer.FileManager;
using System.IO;
using System.Xml;

namespace SAPbouiCOM.Framework
{
    /// <summary>
    /// The application class.
    /// </summary>
    [ComVisible(false)]
    public partial class Application
    {


        /// <summary>
        /// Static, so all Application instances share one UI API application object; it stays null
        /// until SetApplication connects successfully.
        /// </summary>
        public static SAPbouiCOM.Application SBO_Application;

        /// <summary>
        /// this string hold recent form's UID.
        /// In system form, the m_activeFormUID is used when SAP will reload menu after closing form.
        /// </summary>
        private string m_activeFormUID;

        private EventForm eventForm;

        /// <summary>
        /// this a dictionary type collection maintains formUID and form instance
        /// </summary>
        private Dictionary<string, FormBase> gCOMObjLstHldr = new Dictionary<string, FormBase>();

        /// <summary>
        ///  this a dictionary type collection maintains formType and form instance
        /// </summary>
        private Dictionary<string, FormBase> gCOMFormTypeHldr = new Dictionary<string, FormBase>();

        /// <summary>
        /// this is a collection maintains the event form references
        /// </summary>
        private List<object> gSysUDOCOMEvntFormsHldr = new List<object>();

        /// <summary>
        /// key: formtype; value type: object type
        /// </summary>
        private Dictionary<string, Type> m_systemFormTypes = new Dictionary<string, Type>();

        /// <summary>
        /// this is a b1s file manager
        /// </summary>
        private B1SFileManagerEx m_fileManager;

        /// <summary>
        /// The connection string default is passed unchanged to SboGuiApi.Connect. The order
        /// matters: FormBase.m_app points at this instance before any system form is registered,
        /// the connection is made before form types register their events, and the package is
        /// loaded last.
        /// </summary>
        public Application(string connectionString = "0030002C0030002C00530041005000420044005F00440061007400650076002C0050004C006F006D0056004900490056")
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            FormBase.m_app = this;
            SetApplication(connectionString);
            RegisterSystemForms();

            //initialize the FileManager
            m_fileManager = new B1SFileManagerEx();
            string b1sName = Assembly.GetEntryAssembly().GetName().Name + ".b1s";
            string strExePath = Assembly.GetEntryAssembly().Location;
            // For an entry assembly named MyAddon at C:\Addon\MyAddon.exe this gives
            // C:\Addon\MyAddon.b1s.
            m_fileManager.B1sPackageName = Path.GetDirectoryName(strExePath) + "\\" + b1sName;
            // The result is ignored. A missing package file still yields an empty in-memory
            // package; every GetFileContent lookup then fails, so both batch-action loaders return
            // without loading anything.
            m_fileManager.Initialize();
        }

        /// <summary>
        /// Subscribed in the constructor for the whole AppDomain; it shows a message box but does
        /// not stop the runtime from ending the process.
        /// </summary>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show(e.ToString());
        }

        /// <summary>
        /// Sets the SAP application variable on the Application class.
        /// </summary>
        private void SetApplication(string sConnectionString)
        {
            // Connection errors are caught and shown in a message box, so construction carries on
            // with SBO_Application left as it was, null on first use.
            try
            {
                //************************************
                // Get Connection String from Arguments
                //************************************
                SAPbouiCOM.SboGuiApi SboGuiApi = null;

                // get an initialized ui api class
                SboGuiApi = new SAPbouiCOM.SboGuiApi();

                // connect to a running SBO Application
                SboGuiApi.Connect(sConnectionString);

                // get an initialized application object
                SBO_Application = SboGuiApi.GetApplication(-1);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// scan all classes of project. will regiester the class which inherit
        /// from SystemFormBase.
        /// </summary>
        private void RegisterSystemForms()
        {
            // Only the entry assembly is scanned, so SystemFormBase classes in other referenced
            // assemblies are not registered here.
            System.Type[] types = Assembly.GetEntryAssembly().GetTypes();
            foreach (Type type in types)
            {
                if (typeof(SystemFormBase).IsAssignableFrom(type))
                {
                    // the formType will be set by FormAttribute.
                    object[] attrs = type.GetCustomAttributes(false);
                    // GetCustomAttributes(false) ignores attributes inherited from base classes,
                    // so each form class needs its own FormAttribute; the first one found is used.
                    string formType = string.Empty;
                    foreach (var attr in attrs)
                    {
                        if (attr is FormAttribute)
                        {
                            formType = (attr as FormAttribute).FormType;
                            break; // only one FormAttribute is allowed to attach to class.
                        }
                    }

                    // Types without a form type are skipped, and a class whose form type is
                    // already registered is ignored, so the first such class returned by GetTypes
                    // keeps the type.
                    if (!string.IsNullOrEmpty(formType) && !m_systemFormTypes.ContainsKey(formType))
                    {
                        m_systemFormTypes.Add(formType, type); // but do not call type.instance !
                        object eventFormHandle;
                        // Events are registered once per form type here. The null placed in
                        // gCOMFormTypeHldr marks the type as known, so a later RegisterFormByType
                        // for it only replaces the null and does not register events again.
                        RegiesterFormEvent(formType, out eventFormHandle);
                        gSysUDOCOMEvntFormsHldr.Add(eventFormHandle);
                        gCOMFormTypeHldr.Add(formType, null);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the application.
        /// </summary>
        public void Run()
        {
            // Starts a Windows Forms message loop on the calling thread with no main form; the
            // call blocks until the loop is ended with Application.Exit or ExitThread.
            System.Windows.Forms.Application.Run();
        }

        /// <summary>
        /// Handles a form about to load: records its UID for SystemFormLoadBatchAction, creates a
        /// fresh instance of a registered system-form class, then binds the FormBase stored for the
        /// form's TypeEx to this UID. gCOMObjLstHldr.Add throws if the UID is still registered, so
        /// a UID must be removed by FormCloseAfter or a cancelled load before it loads again.
        /// </summary>
        private void FormLoadBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            BubbleEvent = true;

            FormBase oClassForm = null;

            // record my current formandleUI ID
            m_activeFormUID = pVal.FormUID;

            //now i am getting the form instance
            SAPbouiCOM.IForm oForm = SBO_Application.Forms.Item(pVal.FormUID);

            // Initialize system form;
            Type type = null;
            // Only types found by RegisterSystemForms are created here. The new object is not kept
            // by this method; what gets bound below is the entry in gCOMFormTypeHldr.
            if (m_systemFormTypes.TryGetValue(oForm.TypeEx, out type))
            {
                try
                {
                    // The flag is true only while the constructor runs and is reset in the finally
                    // block even when the constructor throws.
                    SystemFormBase.internalCreating = true;
                    Activator.CreateInstance(type);
                }
                catch (System.Exception ex)
                {
                    // Without a new instance the form stays unbound, rather than bound to the
                    // type's null placeholder or to an earlier form's instance.
                    SBO_Application.MessageBox(ex.ToString());
                    return;
                }
                finally
                {
                    SystemFormBase.internalCreating = false;
                }
            }

            // this comparison refers user defined standard forms
            // and first time instance assigning to the interface for the standard forms
            if (gCOMFormTypeHldr.TryGetValue(oForm.TypeEx, out oClassForm))
            {
                //here i pass the loaded form's raw UI api object
                oClassForm.SetUIAPIRawForm(oForm);
                // we have noticed bug in events recived to application foe multiple instances
                // so hold all the forms loaded in a collection
                gCOMObjLstHldr.Add(pVal.FormUID, oClassForm);
                // The raw form and the UID entry are in place before this call, so the form's
                // handler can already use both; the BubbleEvent it sets goes back to the client as
                // the outcome of the load.
                oClassForm.OnInternalFormLoadBefore(pVal, out BubbleEvent);
                // A cancelled load opens no form, so no later event removes the instance.
                if (!BubbleEvent)
                {
                    gCOMObjLstHldr.Remove(pVal.FormUID);
                }
            }
        }

        /// <summary>
        /// Alive is set before the form's own after-load handler runs, so that handler sees the
        /// form as live. After a cancelled load the UID is absent and nothing happens.
        /// </summary>
        private void FormLoadAfter(SBOItemEventArg pVal)
        {

            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                //*** this is important, set that the form instance is Alive
                oClassForm.Alive = true;
                oClassForm.OnInternalFormLoadAfter(pVal);
            }
        }

        /// <summary>
        /// This and the handlers below share one pattern: a UID found in gCOMObjLstHldr forwards to
        /// the form's matching OnInternal method, which sets BubbleEvent for before-events, and an
        /// unknown UID leaves BubbleEvent true so the client continues unchanged.
        /// </summary>
        private void FormUnloadBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormUnloadBefore(pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        /// <summary>
        /// Unload neither removes the UID from gCOMObjLstHldr nor clears Alive; only FormCloseAfter
        /// and a cancelled load remove it.
        /// </summary>
        private void FormUnloadAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormUnloadAfter(pVal);
            }
        }

        private void FormActivateBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormActivateBefore(pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormActivateAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormActivateAfter(pVal);
            }
        }

        private void FormDeactivateBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDeactivateBefore(pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormDeactivateAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDeactivateAfter(pVal);
            }
        }

        private void FormResizeBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormResizeBefore(pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormResizeAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormResizeAfter(pVal);
            }
        }

        private void FormMenuHighlightBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormMenuHighlightBefore(pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormMenuHighlightAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormMenuHighlightAfter(pVal);
            }
        }

        /// <summary>
        /// Data events carry a BusinessObjectInfo instead of an item event argument. It is passed
        /// on by ref, so a handler that assigns pVal also changes the caller's variable.
        /// </summary>
        private void FormDataAddBefore(ref SAPbouiCOM.BusinessObjectInfo pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDataAddBefore(ref pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormDataAddAfter(ref SAPbouiCOM.BusinessObjectInfo pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDataAddAfter(ref pVal);
            }
        }

        private void FormDataUpdateBefore(ref SAPbouiCOM.BusinessObjectInfo pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDataUpdateBefore(ref pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormDataUpdateAfter(ref SAPbouiCOM.BusinessObjectInfo pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDataUpdateAfter(ref pVal);
            }
        }

        private void FormDataDeleteBefore(ref SAPbouiCOM.BusinessObjectInfo pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDataDeleteBefore(ref pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormDataDeleteAfter(ref SAPbouiCOM.BusinessObjectInfo pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDataDeleteAfter(ref pVal);
            }
        }

        private void FormDataLoadBefore(ref SAPbouiCOM.BusinessObjectInfo pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDataLoadBefore(ref pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormDataLoadAfter(ref SAPbouiCOM.BusinessObjectInfo pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormDataLoadAfter(ref pVal);
            }
        }

        private void FormKeyDownBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormKeyDownBefore(pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormKeyDownAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormKeyDownAfter(pVal);
            }
        }

        /// <summary>
        /// Layout-key, print and report-data events use their own info types but are routed by
        /// FormUID exactly like item events.
        /// </summary>
        private void FormLayoutKeyBefore(ref SAPbouiCOM.LayoutKeyInfo pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormLayoutKeyBefore(ref pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormLayoutKeyAfter(ref SAPbouiCOM.LayoutKeyInfo pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormLayoutKeyAfter(ref pVal);
            }
        }

        private void FormPrintBefore(ref SAPbouiCOM.PrintEventInfo pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormPrintBefore(ref pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormPrintAfter(ref SAPbouiCOM.PrintEventInfo pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormPrintAfter(ref pVal);
            }
        }

        private void FormReportDataBefore(ref SAPbouiCOM.PrintEventInfo pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormReportDataBefore(ref pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormReportDataAfter(ref SAPbouiCOM.PrintEventInfo pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormReportDataAfter(ref pVal);
            }
        }

        private void FormClickBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormClickBefore(pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormClickAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormClickAfter(pVal);
            }
        }

        /// <summary>
        /// Right-click events carry a ContextMenuInfo, whose FormUID selects the form the same way.
        /// </summary>
        private void FormRightClickBefore(ref SAPbouiCOM.ContextMenuInfo pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormRightClickBefore(ref pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        private void FormRightClickAfter(ref SAPbouiCOM.ContextMenuInfo pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormRightClickAfter(ref pVal);
            }
        }

        private void FormCloseBefore(SBOItemEventArg pVal, out bool BubbleEvent)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormCloseBefore(pVal, out BubbleEvent);
            }
            else
            {
                BubbleEvent = true;
            }
        }

        /// <summary>
        /// The form's close handler runs while it is still registered and Alive; only afterwards is
        /// it marked dead and dropped, so later events for this UID are ignored and the UID can be
        /// added again on its next load.
        /// </summary>
        private void FormCloseAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormCloseAfter(pVal);

                oClassForm.Alive = false;
                gCOMObjLstHldr.Remove(pVal.FormUID);
            }
        }

        /// <summary>
        /// Visibility is handled only as an after-event, so there is no BubbleEvent to return.
        /// </summary>
        private void FormVisibleAfter(SBOItemEventArg pVal)
        {
            if (gCOMObjLstHldr.ContainsKey(pVal.FormUID))
            {
                FormBase oClassForm = gCOMObjLstHldr[pVal.FormUID];
                oClassForm.OnInternalFormVisibleAfter(pVal);
            }
        }

        /// <summary>
        /// Stores the FormBase that the next FormLoadBefore for this form type binds. The first
        /// registration of a type subscribes its events and returns the handle; later ones,
        /// including types RegisterSystemForms added with a null placeholder, only replace the
        /// stored FormBase and return a null handle. One FormBase is kept per type.
        /// </summary>
        public void RegisterFormByType(string formType, FormBase formBase, out object eventFormHandle)
        {
            eventFormHandle = null;
            if (!gCOMFormTypeHldr.ContainsKey(formType))
            {
                RegiesterFormEvent(formType, out eventFormHandle);
                gCOMFormTypeHldr.Add(formType, formBase);
            }
            else
            {
                gCOMFormTypeHldr[formType] = formBase;
            }
        }


        /// <summary>
        /// Looks the resource up as a file of project VSIcreated in the package, sets the FormType
        /// attribute of the add-form node to the form's type and loads the result into the client.
        /// Returns false for an empty resource, a file not in the package, or a load error shown in
        /// a message box; parse and node-lookup exceptions sit outside the try and reach the
        /// caller.
        /// </summary>
        internal bool UserFormLoadBatchAction(string resource, FormBase form)
        {
            string batchActionContent = null;
            if (!string.IsNullOrEmpty(resource)
                && m_fileManager.GetFileContent("VSIcreated", resource, out batchActionContent))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(batchActionContent);
                XmlNode actionFormNode = doc.SelectSingleNode(@"/Application/forms/action[@type='add']/form");
                // The stored XML must contain an add action whose form node has a FormType
                // attribute; otherwise this line throws.
                actionFormNode.Attributes["FormType"].Value = form.FormType;
                string finalBatchAction = doc.InnerXml;

                try
                {
                    SBO_Application.LoadBatchActions(ref finalBatchAction);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies a stored update batch action to the form that loaded most recently, whose UID
        /// FormLoadBefore saved in m_activeFormUID. Every exception, from unreadable XML to a
        /// failed load, is caught and shown as a message box, and the caller gets no result.
        /// </summary>
        internal void SystemFormLoadBatchAction(string resource, SystemFormBase sysForm)
        {
            try
            {
                string batchActionContent = null;
                if (!string.IsNullOrEmpty(resource)
                    && m_fileManager.GetFileContent("VSIcreated", resource, out batchActionContent))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(batchActionContent);
                    XmlNode updateFormNode = doc.SelectSingleNode(@"/Application/forms/action[@type='update']/form");
                    // Retargets the update at the current form by UID, so any uid in the stored
                    // XML is replaced.
                    updateFormNode.Attributes["uid"].Value = m_activeFormUID;

                    int currFormHeight = Convert.ToInt32(updateFormNode.Attributes["client_height"].Value);
                    int currFormWidth = Convert.ToInt32(updateFormNode.Attributes["client_width"].Value);
                    // compareH and compareW are how much the stored client size exceeds the size
                    // recorded in the system form's OrigH and OrigW.
                    int compareH = currFormHeight - sysForm.OrigH;
                    int compareW = currFormWidth - sysForm.OrigW;

                    XmlNodeList itemNodeList = doc.SelectNodes(@"/Application/forms/action[@type='update']/form/items/action[@type='add']/item");
                    foreach (XmlNode itemNode in itemNodeList)
                    {
                        int itemTop = Convert.ToInt32(itemNode.Attributes["top"].Value);
                        int itemLeft = Convert.ToInt32(itemNode.Attributes["left"].Value);
                        
                        int itemWidth = Convert.ToInt32(itemNode.Attributes["width"].Value);

                        // Items in the lower half are moved up, and items in the right half left,
                        // by that difference, keeping their distance to the bottom and right
                        // edges. Example: client_height 400 with OrigH 300 gives compareH 100 and
                        // a half of 200; an item with top 250 moves to 150, one with top 120
                        // stays. Width works the same way.
                        if (itemTop > currFormHeight / 2)
                        {
                            itemTop -= compareH;
                            itemNode.Attributes["top"].Value = Convert.ToString(itemTop);
                        }

                        if (itemLeft > currFormWidth / 2)
                        {
                            itemLeft -= compareW;
                            itemNode.Attributes["left"].Value = Convert.ToString(itemLeft);
                        }
                        
                    }

                    // Only uid stays on the form node, so client_height, client_width and any
                    // other stored form attribute are not sent with the update.
                    XmlAttribute uidAttr = updateFormNode.Attributes["uid"];
                    updateFormNode.Attributes.RemoveAll();
                    updateFormNode.Attributes.Append(uidAttr);

                    string finalBatchAction = doc.InnerXml;
                    SBO_Application.LoadBatchActions(ref finalBatchAction);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Searches the bound forms in dictionary enumeration order and returns the first system
        /// form whose TypeEx and TypeCount match; typeCount defaults to 1. Returns null when none
        /// matches, which includes closed forms because FormCloseAfter removes them.
        /// </summary>
        public SystemFormBase GetSystemForm(string type, int typeCount = 1)
        {
            foreach (FormBase form in gCOMObjLstHldr.Values)
            {
                if (form is SystemFormBase 
                    && form.UIAPIRawForm.TypeEx == type
                    && form.UIAPIRawForm.TypeCount == typeCount)
                {
                    return form as SystemFormBase;
                }
            }

            return null;
        }
    }
}

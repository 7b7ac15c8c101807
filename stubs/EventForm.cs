// Stand-in for the client's event source of one form type (COM, from a host program that can't
// be had here). The client raises load and close events itself; whoever plays the client's user
// raises the others through Raise.
using System;
using System.Reflection;

namespace SAPbouiCOM
{
    public delegate void EventFormBeforeHandler<T>(T pVal, out bool BubbleEvent);
    public delegate void EventFormAfterHandler<T>(T pVal);
    public delegate void EventFormRefBeforeHandler<T>(ref T pVal, out bool BubbleEvent);
    public delegate void EventFormRefAfterHandler<T>(ref T pVal);

    public abstract class FormEventInfo
    {
        public string FormUID { get; set; }
    }

    /// <summary>
    /// These argument classes carry only FormUID in this stub; the client's versions also carry
    /// fields such as FormTypeEx and ActionSuccess.
    /// </summary>
    public class SBOItemEventArg : FormEventInfo { }
    public class BusinessObjectInfo : FormEventInfo { }
    public class LayoutKeyInfo : FormEventInfo { }
    public class PrintEventInfo : FormEventInfo { }
    public class ContextMenuInfo : FormEventInfo { }

    public class EventForm
    {
        // The events are raised by name through Raise.
#pragma warning disable CS0067
        public event EventFormBeforeHandler<SBOItemEventArg> LoadBefore;
        public event EventFormAfterHandler<SBOItemEventArg> LoadAfter;
        public event EventFormBeforeHandler<SBOItemEventArg> UnloadBefore;
        public event EventFormAfterHandler<SBOItemEventArg> UnloadAfter;
        public event EventFormBeforeHandler<SBOItemEventArg> ActivateBefore;
        public event EventFormAfterHandler<SBOItemEventArg> ActivateAfter;
        public event EventFormBeforeHandler<SBOItemEventArg> DeactivateBefore;
        public event EventFormAfterHandler<SBOItemEventArg> DeactivateAfter;
        public event EventFormBeforeHandler<SBOItemEventArg> ResizeBefore;
        public event EventFormAfterHandler<SBOItemEventArg> ResizeAfter;
        public event EventFormBeforeHandler<SBOItemEventArg> MenuHighlightBefore;
        public event EventFormAfterHandler<SBOItemEventArg> MenuHighlightAfter;
        public event EventFormRefBeforeHandler<BusinessObjectInfo> DataAddBefore;
        public event EventFormRefAfterHandler<BusinessObjectInfo> DataAddAfter;
        public event EventFormRefBeforeHandler<BusinessObjectInfo> DataUpdateBefore;
        public event EventFormRefAfterHandler<BusinessObjectInfo> DataUpdateAfter;
        public event EventFormRefBeforeHandler<BusinessObjectInfo> DataDeleteBefore;
        public event EventFormRefAfterHandler<BusinessObjectInfo> DataDeleteAfter;
        public event EventFormRefBeforeHandler<BusinessObjectInfo> DataLoadBefore;
        public event EventFormRefAfterHandler<BusinessObjectInfo> DataLoadAfter;
        public event EventFormBeforeHandler<SBOItemEventArg> KeyDownBefore;
        public event EventFormAfterHandler<SBOItemEventArg> KeyDownAfter;
        public event EventFormRefBeforeHandler<LayoutKeyInfo> LayoutKeyBefore;
        public event EventFormRefAfterHandler<LayoutKeyInfo> LayoutKeyAfter;
        public event EventFormRefBeforeHandler<PrintEventInfo> PrintBefore;
        public event EventFormRefAfterHandler<PrintEventInfo> PrintAfter;
        public event EventFormRefBeforeHandler<PrintEventInfo> ReportDataBefore;
        public event EventFormRefAfterHandler<PrintEventInfo> ReportDataAfter;
        public event EventFormBeforeHandler<SBOItemEventArg> ClickBefore;
        public event EventFormAfterHandler<SBOItemEventArg> ClickAfter;
        public event EventFormRefBeforeHandler<ContextMenuInfo> RightClickBefore;
        public event EventFormRefAfterHandler<ContextMenuInfo> RightClickAfter;
        public event EventFormBeforeHandler<SBOItemEventArg> CloseBefore;
        public event EventFormAfterHandler<SBOItemEventArg> CloseAfter;
        public event EventFormAfterHandler<SBOItemEventArg> VisibleAfter;
#pragma warning restore CS0067

        /// <summary>
        /// Raises the named event for one form and returns its BubbleEvent: true for an After
        /// event, or when no handler is subscribed.
        /// </summary>
        public bool Raise(string eventName, string formUID)
        {
            FieldInfo field = typeof(EventForm).GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null)
            {
                throw new ArgumentException("EventForm has no event '" + eventName + "'.");
            }

            Delegate handler = (Delegate)field.GetValue(this);
            if (handler == null)
            {
                return true;
            }

            ParameterInfo[] parameters = field.FieldType.GetMethod("Invoke").GetParameters();
            Type infoType = parameters[0].ParameterType;
            FormEventInfo pVal = (FormEventInfo)Activator.CreateInstance(infoType.IsByRef ? infoType.GetElementType() : infoType);
            pVal.FormUID = formUID;
            object[] args = parameters.Length == 2 ? new object[] { pVal, true } : new object[] { pVal };
            handler.DynamicInvoke(args);
            return args.Length == 1 || (bool)args[1];
        }
    }
}

/*
 * Wires one form type's client events to the application's routing handlers. RegiesterFormEvent
 * fetches the type's event form, subscribes a Form-prefixed handler to each of its 35 events, and
 * returns that event form through the out parameter.
 */
namespace SAPbouiCOM.Framework
{
    public partial class Application
    {
        /// <summary>
        /// Subscribes the routing handlers to the client's events for one form type and hands
        /// back the type's event form as the handle.
        /// </summary>
        private void RegiesterFormEvent(string formType, out object eventFormHandle)
        {
            // eventForm is a field of Application, not a local, so after the call it holds the
            // event form of the latest type registered.
            eventForm = SBO_Application.Forms.GetEventForm(formType);
            // Each subscription adds to the event form's delegate; calling this twice for one type
            // makes every routed event run its handler twice.
            eventForm.LoadBefore += FormLoadBefore;
            eventForm.LoadAfter += FormLoadAfter;
            eventForm.UnloadBefore += FormUnloadBefore;
            eventForm.UnloadAfter += FormUnloadAfter;
            eventForm.ActivateBefore += FormActivateBefore;
            eventForm.ActivateAfter += FormActivateAfter;
            eventForm.DeactivateBefore += FormDeactivateBefore;
            eventForm.DeactivateAfter += FormDeactivateAfter;
            eventForm.ResizeBefore += FormResizeBefore;
            eventForm.ResizeAfter += FormResizeAfter;
            eventForm.MenuHighlightBefore += FormMenuHighlightBefore;
            eventForm.MenuHighlightAfter += FormMenuHighlightAfter;
            eventForm.DataAddBefore += FormDataAddBefore;
            eventForm.DataAddAfter += FormDataAddAfter;
            eventForm.DataUpdateBefore += FormDataUpdateBefore;
            eventForm.DataUpdateAfter += FormDataUpdateAfter;
            eventForm.DataDeleteBefore += FormDataDeleteBefore;
            eventForm.DataDeleteAfter += FormDataDeleteAfter;
            eventForm.DataLoadBefore += FormDataLoadBefore;
            eventForm.DataLoadAfter += FormDataLoadAfter;
            eventForm.KeyDownBefore += FormKeyDownBefore;
            eventForm.KeyDownAfter += FormKeyDownAfter;
            eventForm.LayoutKeyBefore += FormLayoutKeyBefore;
            eventForm.LayoutKeyAfter += FormLayoutKeyAfter;
            eventForm.PrintBefore += FormPrintBefore;
            eventForm.PrintAfter += FormPrintAfter;
            eventForm.ReportDataBefore += FormReportDataBefore;
            eventForm.ReportDataAfter += FormReportDataAfter;
            eventForm.ClickBefore += FormClickBefore;
            eventForm.ClickAfter += FormClickAfter;
            eventForm.RightClickBefore += FormRightClickBefore;
            eventForm.RightClickAfter += FormRightClickAfter;
            eventForm.CloseBefore += FormCloseBefore;
            eventForm.CloseAfter += FormCloseAfter;
            // VisibleAfter has no Before pair, the same as among FormBase's events.
            eventForm.VisibleAfter += FormVisibleAfter;
            // The handle is the same object stored in eventForm, typed as object.
            eventFormHandle = eventForm;
        }
    }
}

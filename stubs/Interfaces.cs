// Stand-in for the client's UI API (COM interop), which can't be had here: the interfaces and
// enums that the COM classes in src/SAPbouiCOM/SAPbouiCOM.cs name, with no members, since
// nothing calls any.
namespace SAPbouiCOM
{
    public interface IBusinessObject { }
    public interface BusinessObject : IBusinessObject { }
    public interface IButtonCombo { }
    public interface ButtonCombo : IButtonCombo { }
    public interface _IButtonComboEvents_Event { }
    public interface ICell { }
    public interface Cell : ICell { }
    public interface ICells { }
    public interface Cells : ICells { }
    public interface ICheckBoxColumn { }
    public interface CheckBoxColumn : ICheckBoxColumn { }
    public interface _IColumnEvents_Event { }
    public interface IChooseFromList { }
    public interface ChooseFromList : IChooseFromList { }
    public interface Conditions { }
    public interface IChooseFromListCollection { }
    public interface ChooseFromListCollection : IChooseFromListCollection { }
    public interface ChooseFromListCreationParams { }
    public interface ICockpit { }
    public interface Cockpit : ICockpit { }
    public interface Widget { }
    public interface ICockpits { }
    public interface Cockpits : ICockpits { }
    public interface WidgetRegParams { }
    public interface IColumnTitle { }
    public interface ColumnTitle : IColumnTitle { }
    public interface IColumns { }
    public interface Columns : IColumns { }
    public interface Column { }
    public interface IComboBox { }
    public interface ComboBox : IComboBox { }
    public interface _IComboBoxEvents_Event { }

    public enum BoCellClickType
    {
        ct_Regular
    }

    /// <summary>
    /// Empty here, unlike the client's enums, where BoFormItemTypes lists item kinds such as
    /// it_EDIT and it_BUTTON and BoGridSortType its sort orders.
    /// </summary>
    public enum BoGridSortType { }

    public enum BoFormItemTypes { }
}

/*
 * Declares the enumerations and COM wrapper classes through which .NET code drives the SAPbouiCOM
 * type library. Each enum carries a Guid, and its fixed numeric values cross the COM boundary
 * unchanged, so the other side sees the numbers rather than the member order. Each class is a
 * ComImport coclass whose methods are extern InternalCall stubs, and the runtime routes every call
 * to the native object by the DispId on that method. Classes marked DefaultMember("Item") pair a
 * DispId 0 Item accessor with a DispId -4 enumerator, so callers can index them and use foreach.
 * Classes that list ComSourceInterfaces also expose events raised by the native object.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
	/// <summary>
	/// The codes are neither contiguous nor in numeric order, so any lookup must go by value, not
	/// by position. For example, lf_Items = 4 follows lf_BusinessPartner = 2, while 3 belongs to
	/// lf_DiscountCodes further down. Casting an unlisted integer still compiles and yields an
	/// unnamed value.
	/// </summary>
	[Guid("FBEE18AF-3580-47AF-AC26-47D134A0E813")]
	public enum BoLinkedObject
	{
		/// <summary>
		/// lf_None is -1, the only negative code. Zero is lf_UserDefinedObject, so a test for "no
		/// link" can't rely on zero.
		/// </summary>
		lf_None = -1,
		lf_UserDefinedObject = 0,
		lf_GLAccounts = 1,
		lf_BusinessPartner = 2,
		lf_Items = 4,
		lf_SalesEmployee = 53,
		lf_TransactionTemplates = 55,
		lf_JournalPosting = 30,
		lf_LoadingFactors = 62,
		lf_RecurringTransactions = 34,
		lf_ProductTree = 66,
		lf_CheckForPayment = 57,
		lf_PaymentTermsTypes = 40,
		lf_Deposit = 25,
		lf_PredatedDeposit = 76,
		lf_Warehouses = 64,
		lf_ImportFile = 69,
		lf_BudgetSystem = 78,
		lf_SalesTaxAuthorities = 126,
		lf_SalesTaxCodes = 128,
		lf_RunExternalsApplications = 86,
		lf_DueDates = 71,
		lf_UserDefaults = 93,
		lf_FinancePeriod = 111,
		lf_SalesOpportunity = 97,
		lf_ConfirmationLevel = 120,
		lf_ConfirmationTemplates = 121,
		lf_ConfirmationDocumnets = 122,
		lf_Drafts = 112,
		lf_GoodsIssue = 60,
		lf_GoodsReceipt = 59,
		lf_ProjectCodes = 63,
		lf_ContactWithCustAndVend = 33,
		lf_JournalVoucher = 28,
		lf_ProfitCenter = 61,
		lf_VendorPayment = 46,
		lf_Receipt = 24,
		lf_Quotation = 23,
		lf_Order = 17,
		lf_DeliveryNotes = 15,
		lf_DeliveryNotesReturns = 16,
		lf_Invoice = 13,
		lf_InvoiceCreditMemo = 14,
		lf_PurchaseOrder = 22,
		lf_GoodsReceiptPO = 20,
		lf_GoodsReturns = 21,
		lf_PurchaseInvoice = 18,
		lf_PurchaseInvoiceCreditMemo = 19,
		lf_CorrectionInvoice = 132,
		lf_StockTransfers = 67,
		lf_WorkInstructions = 68,
		lf_AlertsTemplate = 80,
		lf_SpecialPricesForGroups = 85,
		lf_CustomerVendorCatalogNumber = 73,
		lf_SpecialPrices = 7,
		lf_SerialNumbersForItems = 94,
		lf_ItemBatchNumbers = 106,
		lf_UserValidValues = 110,
		lf_UserDisplayCategories = 114,
		lf_AddressFormats = 113,
		lf_Indicator = 138,
		lf_CashDiscount = 133,
		lf_DeliveryTypes = 49,
		lf_VatGroup = 5,
		lf_VatIndicator = 135,
		lf_GoodsShipment = 139,
		lf_ExpensesDefinition = 125,
		lf_CreditCards = 36,
		lf_CentralBankIndicator = 161,
		lf_BPBankAccount = 187,
		lf_DiscountCodes = 3,
		lf_PaymentBlock = 159,
		lf_AgentPerson = 177,
		lf_PeriodIndicator = 184,
		lf_HolidaysTable = 186,
		lf_Employee = 171,
		lf_PredefinedText = 215,
		lf_Territory = 200,
		lf_User = 12,
		lf_ProductionOrder = 202,
		lf_BillOfExchange = 181,
		lf_BillOfExchangeTransaction = 182,
		lf_AddressFormat = 131,
		lf_AccountSegmentationCode = 143,
		lf_FileFormat = 183,
		lf_StockRevaluation = 162,
		lf_PickList = 156,
		lf_DunningTerms = 196,
		lf_ServiceContract = 190,
		lf_ContractTemplete = 170,
		lf_InstallBase = 176,
		lf_ServiceCall = 191,
		lf_ServiceCallSolution = 189,
		lf_ItemGroups = 52,
		lf_PackageType = 206,
		lf_SalesForecast = 198,
		lf_PaymentMethod = 147,
		lf_WithHoldingTax = 178,
		/// <summary>
		/// This value sits far above all the others but still fits in the enum's default int range.
		/// </summary>
		lf_StockTransfersRequest = 1250000001
	}

	[Guid("95CABF55-16AA-4645-9DE3-E64EC7960859")]
	public enum BoMatrixLayoutType
	{
		mlt_Normal,
		mlt_Vertical,
		mlt_VerticalStaticTitle
	}

	[Guid("478996AA-8ABB-4371-96E1-FC68E4617062")]
	public enum BoMatrixSelect
	{
		ms_None,
		ms_Auto,
		ms_Single,
		ms_NotSupported
	}

	[Guid("B651406A-B3F1-493D-873C-B762F5A3D878")]
	public enum BoMatrixXmlSelect
	{
		mxs_All,
		mxs_MetaData
	}

	[Guid("E20543FA-A27E-48FE-9B7E-6B170ABD447D")]
	public enum BoMenuType
	{
		/// <summary>
		/// Values start at 1, so default(BoMenuType), which is 0, matches no named member.
		/// </summary>
		mt_STRING = 1,
		mt_POPUP = 2,
		mt_SEPERATOR = 3
	}

	[Guid("370D697D-3383-4AE2-B5C9-8CDD1A9296C3")]
	public enum BoMessageTime
	{
		bmt_Short = 5,
		bmt_Medium = 20,
		bmt_Long = 50
	}

	[Guid("8C2FE789-16C7-43E0-A257-0D5395166232")]
	public enum BoModeVisualBehavior
	{
		mvb_False,
		mvb_True,
		mvb_Default
	}

	[Guid("031D57A6-B2B0-4BAD-9105-E2A039C66202")]
	public enum BoModifiersEnum
	{
		/// <summary>
		/// The non-zero members are distinct single bits and can be combined with |; for example,
		/// mt_SHIFT | mt_CTRL = 0x200 | 0x1000 = 0x1200. The value 0, mt_None, is also what the
		/// ModifiersMask parameters below default to.
		/// </summary>
		mt_None = 0,
		mt_SHIFT = 0x200,
		mt_ALT = 0x800,
		mt_CTRL = 0x1000
	}


	[Guid("755E99FB-6675-4C20-A01E-57AEB6E677FB")]
	public enum BoOrderType
	{
		ot_SelectionOrder,
		ot_RowOrder
	}

	[Guid("9ECDAA64-B860-4A36-B493-2C97E40423D1")]
	public enum BoPickerType
	{
		pt_None,
		pt_Date,
		pt_Cfl,
		pt_Calc,
		pt_Search,
		pt_TransEmpty,
		pt_TransFull
	}

	[Guid("B073F142-3671-4E3F-9726-E2E081232273")]
	public enum BoPrintEventTypes
	{
		/// <summary>
		/// pet_PrintPreview takes the next value, 0x5a + 1 = 91.
		/// </summary>
		pet_Print = 0x5a,
		pet_PrintPreview
	}

	[Guid("2AE9E736-74AF-468C-B50F-1AD4FB3BA7FA")]
	public enum BoProgressBarEventTypes
	{
		/// <summary>
		/// The three values are written in mixed hex and decimal but are consecutive: 0x45 = 69,
		/// then 70, then 0x47 = 71.
		/// </summary>
		pbet_ProgressBarCreated = 0x45,
		pbet_ProgressBarStopped = 70,
		pbet_ProgressBarReleased = 0x47
	}

	[Guid("17D48313-1A17-4607-953D-6E271E66D8E8")]
	public enum BoScrollBars
	{
		sb_None,
		/// <summary>
		/// sb_None is 0 and sb_Vertical is 2; no member has the value 1.
		/// </summary>
		sb_Vertical = 2
	}

	[Guid("2EC81AA9-90B4-48DA-8ECB-A1831B9B45D4")]
	public enum BoSearchKey
	{
		/// <summary>
		/// The implicit values are 0, 1 and 2. psk_ByValue is 0, which makes it both
		/// default(BoSearchKey) and the default SearchKey in the Select methods below.
		/// </summary>
		psk_ByValue,
		psk_ByDescription,
		psk_Index
	}

	[Guid("DF342767-2935-4B67-A185-D8DB79F560D5")]
	public enum BoSeparateLineType
	{
		slt_Top,
		slt_Bottom
	}

	[Guid("4DFA2009-50DF-42CA-BCFA-449B78676416")]
	public enum BoSeriesMode
	{
		sf_Add = 1,
		sf_View = 2
	}

	[Guid("EF98BCFB-E1B2-4441-9814-42F5A175943E")]
	public enum BoSkinStyle
	{
		ss_Classic,
		ss_Signature
	}

	[Guid("26433FA4-6CB5-4A57-AD75-E0AD6564EA68")]
	public enum BoStatusBarMessageType
	{
		/// <summary>
		/// No member has the value 0, so default(BoStatusBarMessageType) is unnamed; smt_None is
		/// -1.
		/// </summary>
		smt_None = -1,
		smt_Warning = 1,
		smt_Error = 2,
		smt_Success = 3
	}

	[Guid("FF574F8F-A695-41CF-83ED-7D1538B50031")]
	public enum BoTextStyle
	{
		/// <summary>
		/// Each style after ts_PLAIN_FONT is its own bit, so styles combine: ts_BOLD | ts_UNDERLINE
		/// = 0x1 | 0x4 = 5. Because the enum has no Flags attribute, ToString() on such a
		/// combination prints the number.
		/// </summary>
		ts_PLAIN_FONT = 0,
		ts_BOLD = 0x1,
		ts_ITALIC = 0x2,
		ts_UNDERLINE = 0x4,
		ts_STRIKE_OUT = 0x8,
		ts_SHADOW = 0x10,
		ts_CONDENSE = 0x20,
		ts_EXTEND = 0x40
	}

	[Guid("3C810532-C46D-475A-8C9B-77841868F22F")]
	public enum BoUDOObjectType
	{
		/// <summary>
		/// Values start at 1 and skip 2, so default(BoUDOObjectType) is unnamed.
		/// </summary>
		udo_MasterData = 1,
		udo_Document = 3
	}

	[Guid("2FDA4945-E893-48D0-9295-0E5C25A6CFCC")]
	public enum BoValidValueDefaults
	{
		/// <summary>
		/// The two values are separate bits, so they do not overlap; 2 | 4 = 6.
		/// </summary>
		vvd_AddNewValue = 2,
		vvd_EmptyValue = 4
	}

	[Guid("68A08CCD-8B23-46E7-B383-90FF62570DAD")]
	public enum BoWallpaperDisplayTypes
	{
		/// <summary>
		/// Only the first value is explicit. wdt_FullScreen and wdt_Tile follow as 2 and 3, and 0
		/// has no name.
		/// </summary>
		wdt_Centralization = 1,
		wdt_FullScreen,
		wdt_Tile
	}

	[Guid("E808E51F-4662-45E4-BCD8-56CBB692D429")]
	public enum BoWidgetEventTypes
	{
		/// <summary>
		/// wet_content_save is 90, the same number as pet_Print (0x5a). Raw integers from the two
		/// enums therefore can't be told apart without knowing which type they came from.
		/// </summary>
		wet_created = 0x58,
		wet_content_save = 90
	}

	[Guid("655D2076-0062-47C0-9541-A22CEAB055DB")]
	public enum BoWindowsMessageType
	{
		/// <summary>
		/// 0x113 (275) is the Win32 WM_TIMER message code.
		/// </summary>
		bo_WM_TIMER = 0x113
	}


	/// <summary>
	/// With ComImport and FCanCreate, new creates the native object through this class's Guid.
	/// GetNextSerialNumber passes its series string as a BSTR, and ObjectType is optional.
	/// </summary>
	[ComImport, Guid("24DF7D99-3858-4664-B273-2DBC1FA01118"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class BusinessObjectClass : IBusinessObject, BusinessObject
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern int GetNextSerialNumber([In, MarshalAs(UnmanagedType.BStr)] string series, [In, MarshalAs(UnmanagedType.BStr)] string ObjectType = "");
	}

	/// <summary>
	/// ComSourceInterfaces names the event interface as a NUL-terminated list. Implementing
	/// _IButtonComboEvents_Event lets .NET handlers attach to events the native object fires.
	/// </summary>
	[ComImport, Guid("DEF4EE02-D1F3-4257-9370-7C06F0971662"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("SAPbouiCOM._IButtonComboEvents\0")]
	public class ButtonComboClass : IButtonCombo, ButtonCombo, _IButtonComboEvents_Event
	{
		/// <summary>
		/// Index is sent as a VARIANT, so the native side decides how to match it, together with
		/// SearchKey. A call that gives only Index uses psk_ByValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		public virtual extern void Select([In, MarshalAs(UnmanagedType.Struct)] object Index, [In] BoSearchKey SearchKey = BoSearchKey.psk_ByValue);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern void SelectExclusive([In, MarshalAs(UnmanagedType.Struct)] object Index, [In] BoSearchKey SearchKey = BoSearchKey.psk_ByValue);
	}

	/// <summary>
	/// DefaultMember here is Specific, not Item, so this class's COM default member is Specific
	/// rather than an indexer.
	/// </summary>
	[ComImport, Guid("54F95993-93C3-4273-BF0C-B5C3081C76D5"), TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("Specific"), ClassInterface(ClassInterfaceType.None)]
	public class CellClass : ICell, Cell
	{
		/// <summary>
		/// ClickType defaults to ct_Regular and ModifiersMask to 0, so Click() with no arguments
		/// sends a click with no modifier bits set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void Click([In] BoCellClickType ClickType = BoCellClickType.ct_Regular, [In] int ModifiersMask = 0);
	}

	[ComImport, DefaultMember("Item"), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("FBB7CF1C-20C2-4CD0-9C1B-34295D6F4F92"), ClassInterface(ClassInterfaceType.None)]
	public class CellsClass : ICells, Cells, System.Collections.IEnumerable
	{
		/// <summary>
		/// Item has DispId 0, the COM default member that matches DefaultMember("Item"), and it
		/// takes its index as a VARIANT.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
		public virtual extern Cell Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
		/// <summary>
		/// DispId -4 is the standard COM id for the new-enumerator member. The custom marshaler
		/// wraps the native IEnumVARIANT as an IEnumerator so foreach works, and FRestricted hides
		/// the member from macro-language callers.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}

	[ComImport, Guid("CEE00977-8B60-4D2D-BA9F-17FB82892296"), ComSourceInterfaces("SAPbouiCOM._IColumnEvents\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CheckBoxColumnClass : ICheckBoxColumn, CheckBoxColumn, _IColumnEvents_Event
	{
		/// <summary>
		/// The doubleClick parameter defaults to false, so a call that gives only the row sends a
		/// single click.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
		public virtual extern void Click([In] int rowIndex, [In] bool doubleClick = false, [In] int ModifiersMask = 0);
		/// <summary>
		/// IsChecked reads the check state of one row, and Check writes it. Both are extern with no
		/// managed body, so rowIndex passes to the native object unvalidated.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
		public virtual extern bool IsChecked([In] int rowIndex);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
		public virtual extern void Check([In] int rowIndex, [In] bool newVal);
	}

	[ComImport, Guid("E2699194-31FB-441E-99E2-6428FE1B3E16"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ChooseFromListClass : IChooseFromList, ChooseFromList
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		public virtual extern Conditions GetConditions();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		public virtual extern void SetConditions([In, MarshalAs(UnmanagedType.Interface)] Conditions pConditions);
	}

	[ComImport, DefaultMember("Item"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("825AF90D-B1FB-41AB-ACAB-4C9B711E2570")]
	public class ChooseFromListCollectionClass : IChooseFromListCollection, ChooseFromListCollection, System.Collections.IEnumerable
	{
		/// <summary>
		/// This Index lacks the In attribute that the other Item methods carry, but by-value
		/// parameters marshal inward by default anyway.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
		public virtual extern ChooseFromList Item([MarshalAs(UnmanagedType.Struct)] object Index);
		/// <summary>
		/// Add builds a new list from a ChooseFromListCreationParams pack and returns the created
		/// ChooseFromList.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern ChooseFromList Add([In, MarshalAs(UnmanagedType.Interface)] ChooseFromListCreationParams creationPack);
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}

	[ComImport, Guid("53516400-D1AA-4413-9A06-A7510801195D"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class CockpitClass : ICockpit, Cockpit
	{
		/// <summary>
		/// Both this method and CreateWidgetInstance place a widget by lRow and lColumn. MoveWidget
		/// takes an existing widget's UID, whereas CreateWidgetInstance takes a widget type ID and
		/// returns the new Widget.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void MoveWidget([In, MarshalAs(UnmanagedType.BStr)] string bstrWidgetUID, [In] int lRow, [In] int lColumn);
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern Widget CreateWidgetInstance([In, MarshalAs(UnmanagedType.BStr)] string bstrWidgetTypeID, [In] int lRow, [In] int lColumn);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		public virtual extern void Save();
	}

	[ComImport, Guid("5E92877B-803B-41C1-84F8-7FE2081724B2"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class CockpitsClass : ICockpits, Cockpits
	{
		/// <summary>
		/// RegisterWidget takes a WidgetRegParams pack, and GetWidget looks a widget up by its UID
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void RegisterWidget([In, MarshalAs(UnmanagedType.Interface)] WidgetRegParams wrParams);
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern Widget GetWidget([In, MarshalAs(UnmanagedType.BStr)] string bstrWidgetUID);
		/// <summary>
		/// Item here has DispId 3, and the class has neither a DefaultMember nor an enumerator.
		/// Unlike the Item of the collection classes, it is not the COM default member.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern Cockpit Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		public virtual extern void SwitchCockpit([In, MarshalAs(UnmanagedType.BStr)] string bstrCockpitTypeID);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern void Refresh();
	}

	[ComImport, Guid("8D03A95D-DD79-4BA6-8C8B-1CB6001A6D90"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class ColumnTitleClass : IColumnTitle, ColumnTitle
	{
		/// <summary>
		/// Click has the same defaults as CellClass.Click but uses DispId 10, because dispatch ids
		/// belong to each interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		public virtual extern void Click([In] BoCellClickType ClickType = BoCellClickType.ct_Regular, [In] int ModifiersMask = 0);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
		public virtual extern void Sort([In] BoGridSortType sortType);
	}

	[ComImport, DefaultMember("Item"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("8A99721F-6C2B-4592-BEC2-28C8C3E58674")]
	public class ColumnsClass : IColumns, Columns, System.Collections.IEnumerable
	{
		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
		public virtual extern Column Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
		/// <summary>
		/// Add takes the new column's UID and its BoFormItemTypes type and returns the created
		/// Column. Remove takes the same VARIANT index form that Item does.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Column Add([In, MarshalAs(UnmanagedType.BStr)] string UID, [In] BoFormItemTypes Type);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
		public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Index);
	}

	[ComImport, Guid("0DB154BE-4342-4453-8F11-DB8DFBF014FB"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("SAPbouiCOM._IComboBoxEvents\0"), ClassInterface(ClassInterfaceType.None)]
	public class ComboBoxClass : IComboBox, ComboBox, _IComboBoxEvents_Event
	{
		/// <summary>
		/// These methods have the same shape as ButtonComboClass.Select and SelectExclusive but use
		/// DispIds 3 and 51 instead of 6 and 7. Ids are per interface, so a method copied between
		/// wrappers must keep its own class's DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern void Select([In, MarshalAs(UnmanagedType.Struct)] object Index, [In] BoSearchKey SearchKey = BoSearchKey.psk_ByValue);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
		public virtual extern void SelectExclusive([In, MarshalAs(UnmanagedType.Struct)] object Index, [In] BoSearchKey SearchKey = BoSearchKey.psk_ByValue);
	}
}

/*
 * Declares the COM interfaces, event delegates and enums through which the add-in talks to the
 * host CAM application. Each type carries [ComImport] and [TypeIdentifier], so the runtime matches
 * it by Guid or by the scope and name in the attribute, and calls run on the host object rather
 * than in managed code. Control runs from IApplication, which hands out documents and registers
 * user features, through IFMUserFeatureRegister, which adds data definitions, to operations and
 * their tools. The enums supply the numbers these calls take and return. Within each interface the
 * declared member order fixes the vtable slot that early-bound calls use, so members must not be
 * reordered.
 */
namespace FeatureCAM
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// Name at DispId 0 is the dispatch default value, which DefaultMember mirrors. The MethodImpl
    /// on each accessor and method here marks its body as supplied by the runtime's COM interop.
    /// </summary>
    [DefaultMember(@"Name")]
    [Guid("2A1E61AA-E224-4C5E-872B-9EDA2E28C2A7")]
    [TypeIdentifier]
    [ComImport]
    public interface IApplication
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// TurningHead walks this collection with foreach, which reaches FMDocuments.GetEnumerator.
        /// </summary>
        [DispId(6)]
        FMDocuments Documents
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// The value is typed as tagFMUIType, whose members are all separate bits. If it holds more
        /// than one bit, test a member with a bitwise AND, because an equality test against one
        /// member would fail.
        /// </summary>
        [DispId(27)]
        tagFMUIType DongleFlags
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(27)]
            get;
        }

        /// <summary>
        /// Registers a user feature under a display name and a root name for one setup type, and
        /// returns the register that data definitions are then added to. flags is [Optional], so a
        /// caller that leaves it out passes 0, which matches no tagFMUDFFlags member.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FMUserFeatureRegister RegisterUserFeature([In][MarshalAs(UnmanagedType.BStr)] string Name, [In] tagFMSetupType Type, [In][MarshalAs(UnmanagedType.BStr)] string root_name, [In][Optional] tagFMUDFFlags flags);

        /// <summary>
        /// FMGeomServer declares no members here, so the returned object can only be held or passed
        /// on.
        /// </summary>
        [DispId(50)]
        FMGeomServer GeomServer
        {
            [DispId(50)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The method returns nothing, so a failing HRESULT from the host surfaces as a
        /// COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(149)]
        void AnalyticsAddin([In][MarshalAs(UnmanagedType.BStr)] string addin_name);
    
    
    }

    /// <summary>
    /// The coclass interface over IApplication; it carries the Guid of its default interface.
    /// </summary>
    [Guid("2A1E61AA-E224-4C5E-872B-9EDA2E28C2A7")]
    [TypeIdentifier]
    [ComImport]
    public interface Application : IApplication
    {
    }

    /// <summary>
    /// IFMLatheTool derives from IFMTool, but a ComImport interface does not share its base's
    /// slots. For that reason Name is declared again here, so it stays callable through an
    /// IFMLatheTool reference.
    /// </summary>
    [DefaultMember(@"Name")]
    [Guid("D845A85B-2643-4E8B-A98F-869AB3ADBCEB")]
    [TypeIdentifier]
    [ComImport]
    public interface IFMLatheTool : IFMTool
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// TurningHead reads HolderOrientation to decide whether to override an operation's tool.
        /// </summary>
        [DispId(1016)]
        tagFMTurnHolderOrientation HolderOrientation
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1016)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1016)]
            [param: In]
            set;
        }

    }

    [Guid("AA4B8E71-02F0-4656-B5A5-02D9A985F92D")]
    [TypeIdentifier]
    [DefaultMember(@"Name")]
    [ComImport]
    public interface IFMOperation
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Tool is typed as the base IFMTool. Reaching lathe members needs a cast, which queries
        /// the host object for IFMLatheTool.
        /// </summary>
        [DispId(1)]
        IFMTool Tool
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            get;
        }


        /// <summary>
        /// invalidate_toolpaths is marshaled as a VARIANT, so a C# bool arrives as a VARIANT
        /// boolean. Leaving the argument out sends a missing-argument marker, not false.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OverrideTool([In][MarshalAs(UnmanagedType.BStr)] string newVal, [In][Optional][MarshalAs(UnmanagedType.Struct)] object invalidate_toolpaths);

    }

    /// <summary>
    /// Unlike the read-only Name of IApplication and IFMOperation, a tool's Name at DispId 0 can be
    /// both read and written.
    /// </summary>
    [Guid("9462C99C-A1E6-4ED7-A2ED-F572A7722806")]
    [DefaultMember(@"Name")]
    [TypeIdentifier]
    [ComImport]
    public interface IFMTool
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

    }

    [Guid("7234FE9F-E54E-4914-9A26-466BD7FA2C07")]
    [DefaultMember(@"Name")]
    [TypeIdentifier]
    [ComImport]
    public interface IFMUserFeatureRegister
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// The returned int identifies the new definition, and TurningHead keeps it in its id_
        /// fields. The default values and drop_list are VARIANTs, so one signature accepts numbers,
        /// booleans, strings, or a string array for a drop list.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int AddDataDefinition([In][MarshalAs(UnmanagedType.BStr)] string Name, [In] tagFMUDFDataType Type, [In][Optional][MarshalAs(UnmanagedType.Struct)] object default_value_english, [In][Optional][MarshalAs(UnmanagedType.Struct)] object default_value_metric, [In][Optional][MarshalAs(UnmanagedType.Struct)] object drop_list, [In][Optional] tagFMUDFDefaultType default_type);


    }

    /// <summary>
    /// The coclass interface over IFMUserFeatureRegister; it carries the Guid of its default interface.
    /// </summary>
    [Guid("7234FE9F-E54E-4914-9A26-466BD7FA2C07")]
    [TypeIdentifier]
    [ComImport]
    public interface FMUserFeatureRegister : IFMUserFeatureRegister
    {
    }

    /// <summary>
    /// A new Guid, not the host library's; DispId -4 is the standard id of a COM collection's enumerator.
    /// </summary>
    [Guid("624E2154-D0FD-428E-90DE-316776896647")]
    [TypeIdentifier]
    [ComImport]
    public interface FMDocuments
    {
        /// <summary>
        /// Because this returns IEnumerator, C# foreach can walk the collection. Each element comes
        /// back as object and is cast to the loop variable's type, and an element that does not
        /// implement that type throws InvalidCastException.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// A new Guid and a plain DispId, not the host library's.
    /// </summary>
    [Guid("FF7E9411-9257-4810-BE85-6D9D1239DFE0")]
    [TypeIdentifier]
    [ComImport]
    public interface FMDocument
    {
        /// <summary>
        /// TurningHead calls this on every document when the user loads or unloads the add-in.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InvalidateToolpaths();
    }

    /// <summary>
    /// A new Guid, not the host library's.
    /// </summary>
    [Guid("7C448F4E-BB95-47E8-BA8B-B7C4BCD53173")]
    [TypeIdentifier]
    [ComImport]
    public interface FMGeomServer
    {
    }

    /// <summary>
    /// A new Guid, not the host library's.
    /// </summary>
    [Guid("0559574D-7882-4116-B040-6F9B0A01B7A6")]
    [TypeIdentifier]
    [ComImport]
    public interface FMUserFeature
    {
    }

    /// <summary>
    /// The host's add-in object, the source of the OnConnect and OnDisConnect events. A new Guid, not the host library's.
    /// </summary>
    [Guid("9C75AD31-29EC-46EF-BA61-EA6278316490")]
    [TypeIdentifier]
    [ComImport]
    public interface IFMDllAddIn
    {
    }

    /// <summary>
    /// An OnConnect handler receives the host application as an IDispatch object, plus a
    /// tagFMAddInFlags value that tells which connect case applies.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM._IFMDllAddInEvents_OnConnectEventHandler")]
    public delegate void _IFMDllAddInEvents_OnConnectEventHandler([In][MarshalAs(UnmanagedType.IDispatch)] object Application, [In] tagFMAddInFlags flags);

    /// <summary>
    /// Values 1, 2 and 4 are separate bits. eST_Unknown is int.MinValue, the sign bit alone, so it
    /// overlaps none of them.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM.tagFMSetupType")]
    public enum tagFMSetupType
    {
        eST_Milling = 1,
        eST_Turning = 2,
        eST_Wire = 4,
        eST_Unknown = -2147483648,
    }


    /// <summary>
    /// The members run in sequence from 0 to 31 rather than as bits, so each definition takes
    /// exactly one type. eUDT_DropList takes its choices through drop_list, as TurningHead passes
    /// them.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM.tagFMUDFDataType")]
    public enum tagFMUDFDataType
    {
        eUDT_None = 0,
        eUDT_Double = 1,
        eUDT_PositiveDouble = 2,
        eUDT_PositiveZeroDouble = 3,
        eUDT_NegativeDouble = 4,
        eUDT_NegativeZeroDouble = 5,
        eUDT_Int = 6,
        eUDT_PositiveInt = 7,
        eUDT_PositiveZeroInt = 8,
        eUDT_NegativeInt = 9,
        eUDT_NegativeZeroInt = 10,
        eUDT_Boolean = 11,
        eUDT_String = 12,
        eUDT_Percentage = 13,
        eUDT_BoundaryCurve = 14,
        eUDT_StockCurve = 15,
        eUDT_SideWallCurve = 16,
        eUDT_Curve1 = 17,
        eUDT_Curve2 = 18,
        eUDT_Curve3 = 19,
        eUDT_Curve4 = 20,
        eUDT_Curve5 = 21,
        eUDT_Surface = 22,
        eUDT_CheckSurface = 23,
        eUDT_DropList = 24,
        eUDT_StaticString = 25,
        eUDT_PickPoint = 26,
        eUDT_PickX = 27,
        eUDT_PickY = 28,
        eUDT_PickZ = 29,
        eUDT_Solid = 30,
        eUDT_VersionDouble = 31,
    }

    /// <summary>
    /// Several ranges share one int here. The low values 1, 2, 4 and 8 are single bits, and the
    /// middle run steps by 16 from 256 to 400. Cylinder levels are multiples of 4096 (level 3 = 3 ×
    /// 4096 = 12288), and hole levels are multiples of 65536 (level 15 = 983040), so each group
    /// sits in its own bits.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM.tagFMUDFDefaultType")]
    public enum tagFMUDFDefaultType
    {
        eUDT_DefaultNone = 0,
        eUDT_UseSelectedDiameter = 1,
        eUDT_UseStockOD = 2,
        eUDT_GetSubSpindleMax = 4,
        eUDT_GetSubSpindleHome = 8,
        eUDT_AFRDiameter = 256,
        eUDT_AFRDepthAtDia = 272,
        eUDT_AFRDepthAtBChamf = 288,
        eUDT_AFRDepthAtBChamfPoint = 304,
        eUDT_AFRTaper = 320,
        eUDT_AFRTopCAngle = 336,
        eUDT_AFRTopCDepth = 352,
        eUDT_AFRBotCAngle = 368,
        eUDT_AFRBotCDepth = 384,
        eUDT_AFRMatchDepth = 400,
        eUDT_AFRCylLevel1 = 4096,
        eUDT_AFRCylLevel2 = 8192,
        eUDT_AFRCylLevel3 = 12288,
        eUDT_AFRCylLevel4 = 16384,
        eUDT_AFRCylLevel5 = 20480,
        eUDT_AFRCylLevel6 = 24576,
        eUDT_AFRCylLevel7 = 28672,
        eUDT_AFRCylLevel8 = 32768,
        eUDT_AFRCylLevel9 = 36864,
        eUDT_AFRCylLevel10 = 40960,
        eUDT_AFRCylLevel11 = 45056,
        eUDT_AFRCylLevel12 = 49152,
        eUDT_AFRCylLevel13 = 53248,
        eUDT_AFRCylLevel14 = 57344,
        eUDT_AFRCylLevel15 = 61440,
        eUDT_AFRHoleLevel1 = 65536,
        eUDT_AFRHoleLevel2 = 131072,
        eUDT_AFRHoleLevel3 = 196608,
        eUDT_AFRHoleLevel4 = 262144,
        eUDT_AFRHoleLevel5 = 327680,
        eUDT_AFRHoleLevel6 = 393216,
        eUDT_AFRHoleLevel7 = 458752,
        eUDT_AFRHoleLevel8 = 524288,
        eUDT_AFRHoleLevel9 = 589824,
        eUDT_AFRHoleLevel10 = 655360,
        eUDT_AFRHoleLevel11 = 720896,
        eUDT_AFRHoleLevel12 = 786432,
        eUDT_AFRHoleLevel13 = 851968,
        eUDT_AFRHoleLevel14 = 917504,
        eUDT_AFRHoleLevel15 = 983040,
    }

    /// <summary>
    /// Each member is a single bit from 1 to 16, so flags can be ORed together. TurningHead passes
    /// eUDF_CurveInXZPlane alone.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM.tagFMUDFFlags")]
    public enum tagFMUDFFlags
    {
        eUDF_PickLocation = 1,
        eUDF_CurvesMustBeClosed = 2,
        eUDF_PickLocationTurnOD = 4,
        eUDF_PickLocation5Axis = 8,
        eUDF_CurveInXZPlane = 16,
    }


    /// <summary>
    /// A verify handler gets the document and the user feature, and must assign both out parameters
    /// before it returns: valid as a VARIANT and error_message as a BSTR.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM._IApplicationEvents_UserFeatureVerifyEventHandler")]
    public delegate void _IApplicationEvents_UserFeatureVerifyEventHandler([In][MarshalAs(UnmanagedType.Interface)] FMDocument Doc, [In][MarshalAs(UnmanagedType.Interface)] FMUserFeature UDF, [MarshalAs(UnmanagedType.Struct)] out object valid, [MarshalAs(UnmanagedType.BStr)] out string error_message);

    /// <summary>
    /// An OnDisConnect handler gets only the flags, with no application object.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM._IFMDllAddInEvents_OnDisConnectEventHandler")]
    public delegate void _IFMDllAddInEvents_OnDisConnectEventHandler([In] tagFMAddInFlags flags);

    /// <summary>
    /// TurningHead casts the add-in object to this interface to add and remove its handlers for
    /// both events.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM._IFMDllAddInEvents_Event")]
    public interface _IFMDllAddInEvents_Event
    {
        event _IFMDllAddInEvents_OnConnectEventHandler OnConnect;

        event _IFMDllAddInEvents_OnDisConnectEventHandler OnDisConnect;
    }

    /// <summary>
    /// These values run in sequence and are not bits. TurningHead compares OnConnect's flags with 2
    /// and OnDisConnect's flags with 4.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM.tagFMAddInFlags")]
    public enum tagFMAddInFlags
    {
        eAIF_ConnectProgramStart = 1,
        eAIF_ConnectUserLoad = 2,
        eAIF_DisConnectProgramExit = 3,
        eAIF_DisConnectUserUnLoad = 4,
    }

    /// <summary>
    /// Every member is a distinct power of two, so several can share one int. The enum has no
    /// [Flags] attribute, so ToString on a combined value prints a number instead of names.
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM.tagFMUIType")]
    public enum tagFMUIType
    {
        eUI_25D = 1,
        eUI_TURN = 4,
        eUI_SOLIDM = 8,
        eUI_5AXIS = 512,
        eUI_MILLTURN = 1024,
        eUI_MACHSIM = 65536,
        eUI_5AXIS_SIMUL = 524288,
        eUI_ADVMILLTURN = 131072,
        eUI_WEDM = 2048,
        eUI_3DLITE = 16,
        eUI_3D = 2,
        eUI_CATIA_V5 = 32,
        eUI_STEP = 64,
        eUI_TOMBSTONE = 128,
        eUI_PROE = 256,
        eUI_CATIA = 4096,
        eUI_ADVMOD = 8192,
        eUI_UNIG = 16384,
        eUI_3DMID = 32768,
        eUI_NETDB = 262144,
        eUI_4AXIS_SIMUL = 1048576,
        eUI_VERICUT = 2097152,
        eUI_NCSIMUL = 4194304,
        eUI_PROBING = 8388608,
        eUI_CAMPLETE = 33554432,
    }

    /// <summary>
    /// The eight orientations run from 0 to 7. TurningHead acts only on eTHO_SW (4).
    /// </summary>
    [TypeIdentifier("a36fb69c-863c-4a65-84e2-221867b0d191", "FeatureCAM.tagFMTurnHolderOrientation")]
    public enum tagFMTurnHolderOrientation
    {
        eTHO_NW = 0,
        eTHO_NE = 1,
        eTHO_WN = 2,
        eTHO_WS = 3,
        eTHO_SW = 4,
        eTHO_SE = 5,
        eTHO_EN = 6,
        eTHO_ES = 7,
    }
}

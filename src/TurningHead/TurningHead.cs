/*
 * Connects a Turn Head user feature to the host CAM application through static state that every
 * method shares. Application and Addin must be set first, and then AttachEventHandlers subscribes
 * to the add-in's events. OnConnect registers the feature and its dialog data definitions and
 * keeps their ids; OnDisConnect releases the register, so OnConnect has to run first or the
 * release receives null. Both handlers invalidate toolpaths in every open document, but only when
 * the user loads or unloads the add-in.
 */
using System;
using System.Runtime.InteropServices;

namespace TurningHead
{
    public class TurningHead
    {
        #region Members

        private static FeatureCAM.Application fc;
        private static FeatureCAM.IFMDllAddIn ai;

        /// <summary>
        /// Holds the register returned by RegisterUserFeature. The id_ fields below hold the ints
        /// that AddDataDefinition returned for each dialog control.
        /// </summary>
        private static FeatureCAM.FMUserFeatureRegister udfr_turn_head;
        private static int id_profile;
        private static int id_type;
        private static int id_stock_curve;
        private static int id_do_rough;
        private static int id_do_finish;
        private static int id_cycle_type;
        private static int id_cut_dir;
        private static int id_negative_u;

        /// <summary>
        /// OnDisConnect sets unloading to true and OnConnect sets it back to false. sentAnalytics
        /// is reset to false on every connect.
        /// </summary>
        private static bool unloading;
        private static bool sentAnalytics;

        #endregion

        #region Properties

        public static FeatureCAM.Application Application
        {
            get
            {
                return fc;
            }

            set
            {
                fc = value;
            }
        }

        public static FeatureCAM.IFMDllAddIn Addin
        {
            get
            {
                return ai;
            }

            set
            {
                ai = value;
            }
        }
        #endregion

        /// <summary>
        /// The cast queries ai for its event interface, so Addin must be set before this call.
        /// </summary>
        public static void AttachEventHandlers()
        {
            FeatureCAM._IFMDllAddInEvents_Event events = (FeatureCAM._IFMDllAddInEvents_Event)ai;
            events.OnConnect += new FeatureCAM._IFMDllAddInEvents_OnConnectEventHandler(OnConnect);
            events.OnDisConnect += new FeatureCAM._IFMDllAddInEvents_OnDisConnectEventHandler(OnDisConnect);
        }

        /// <summary>
        /// Removing works with new delegate instances because delegates compare equal by target and
        /// method, and these static methods have no target.
        /// </summary>
        public static void RemoveEventHandlers()
        {
            FeatureCAM._IFMDllAddInEvents_Event events = (FeatureCAM._IFMDllAddInEvents_Event)ai;
            events.OnConnect -= new FeatureCAM._IFMDllAddInEvents_OnConnectEventHandler(OnConnect);
            events.OnDisConnect -= new FeatureCAM._IFMDllAddInEvents_OnDisConnectEventHandler(OnDisConnect);
        }

        // Turning Head
        public static void OnConnect(object obj, FeatureCAM.tagFMAddInFlags flags)
        {
            // Turning Head
            // it's a Milling task
            udfr_turn_head = fc.RegisterUserFeature("Turn Head", FeatureCAM.tagFMSetupType.eST_Milling, "turn_head", FeatureCAM.tagFMUDFFlags.eUDF_CurveInXZPlane);

            // add controls to dialog
            id_profile = udfr_turn_head.AddDataDefinition("   Profile", FeatureCAM.tagFMUDFDataType.eUDT_BoundaryCurve);

            string[] type_list = { "ID", "OD" };
            // Drop lists pass 1 as both the English and the metric default.
            id_type = udfr_turn_head.AddDataDefinition("   Toolpath Type", FeatureCAM.tagFMUDFDataType.eUDT_DropList, 1, 1, type_list);

            id_stock_curve = udfr_turn_head.AddDataDefinition("   Rough Stock Curve", FeatureCAM.tagFMUDFDataType.eUDT_StockCurve);
            // Rough defaults to true and finish to false in both unit systems.
            id_do_rough = udfr_turn_head.AddDataDefinition("   Rough Pass", FeatureCAM.tagFMUDFDataType.eUDT_Boolean, true, true);
            id_do_finish = udfr_turn_head.AddDataDefinition("   Finish Pass", FeatureCAM.tagFMUDFDataType.eUDT_Boolean, false, false);

            string[] cycle_list = { "Turn", "Face" };
            id_cycle_type = udfr_turn_head.AddDataDefinition("   Cycle Type", FeatureCAM.tagFMUDFDataType.eUDT_DropList, 0, 0, cycle_list);
            string[] cut_list = { "Negative", "Positive" };
            id_cut_dir = udfr_turn_head.AddDataDefinition("   Cut Direction", FeatureCAM.tagFMUDFDataType.eUDT_DropList, 0, 0, cut_list);
            // U Axis Sign reuses cut_list but defaults to 1, while Cut Direction defaults to 0.
            id_negative_u = udfr_turn_head.AddDataDefinition("   U Axis Sign", FeatureCAM.tagFMUDFDataType.eUDT_DropList, 1, 1, cut_list);

            // hidden extra parameters                         
            udfr_turn_head.AddDataDefinition("", FeatureCAM.tagFMUDFDataType.eUDT_None, "", "");
            udfr_turn_head.AddDataDefinition("", FeatureCAM.tagFMUDFDataType.eUDT_None, "", "");
            // The ids of these last three definitions are not kept. Version is the static string
            // "6.0" in both unit systems.
            udfr_turn_head.AddDataDefinition("Version", FeatureCAM.tagFMUDFDataType.eUDT_StaticString, "6.0", "6.0");


            // only invalidate toolpaths if we are not starting up
            if (flags == FeatureCAM.tagFMAddInFlags.eAIF_ConnectUserLoad)
            {
                // invalidate the toolpaths of all the documents
                foreach (FeatureCAM.FMDocument doc in fc.Documents)
                {
                    // With eAIF_ConnectProgramStart (1) this loop is skipped; with
                    // eAIF_ConnectUserLoad (2) every document's toolpaths are invalidated.
                    doc.InvalidateToolpaths();
                }
            }

            // Turning Head
            unloading = false;
            sentAnalytics = false;
        }

        public static void OnDisConnect(FeatureCAM.tagFMAddInFlags flags)
        {
            // Turning Head
            Marshal.FinalReleaseComObject(udfr_turn_head);
            // The register's runtime wrapper is released just above. From here on udfr_turn_head
            // must not be used until OnConnect registers a new one, because calls through a
            // released wrapper throw.
            unloading = true;

            // only invalidate toolpaths if we are user unloading
            if (flags == FeatureCAM.tagFMAddInFlags.eAIF_DisConnectUserUnLoad)
            {
                // invalidate the toolpaths of all the documents
                foreach ( FeatureCAM.FMDocument doc in fc.Documents )
                {
                    // Only eAIF_DisConnectUserUnLoad (4) reaches this loop;
                    // eAIF_DisConnectProgramExit (3) skips it.
                    doc.InvalidateToolpaths();
                }
            }
        }

        #region Set Operation Attributes

        private static void SetOperAttributes(FeatureCAM.IFMOperation oper,
                                               bool isID)
        {
            // sanity checks
            if ( oper == null )
            {
                // A null operation, or an ID toolpath, leaves the tool unchanged.
                return;
            }
            else if ( isID )
            {
                return;
            }

            FeatureCAM.IFMTool tool = oper.Tool;
            if ( tool != null )
            {
                // The is test queries the tool for IFMLatheTool, and a tool that is not a lathe
                // tool skips the override.
                if (tool is FeatureCAM.IFMLatheTool)
                {
                    FeatureCAM.IFMLatheTool ltool = tool as FeatureCAM.IFMLatheTool;
                    if (ltool.HolderOrientation == FeatureCAM.tagFMTurnHolderOrientation.eTHO_SW)
                    {                        
                        // A lathe tool with holder eTHO_SW (4) is replaced by the named tool, with
                        // false passed as invalidate_toolpaths. Any other orientation, such as
                        // eTHO_NW (0), keeps its tool.
                        oper.OverrideTool("WS_B_Turn_80_RH", false);
                    }
                }
            }
        }

        #endregion
    }
}

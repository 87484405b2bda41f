using System;
using System.Linq;
using FeatureCAM;
using HostStandIn;
using Xunit;

namespace TurningHead.Tests
{
    /// <summary>
    /// Each test loads the add-in into the stand-in host, with two open documents, as the host
    /// does, and unloads it afterwards. One class, so that no two tests share the add-in's statics.
    /// </summary>
    public class TurningHeadTests : IDisposable
    {
        private readonly HostApplication application = new HostApplication(new[] { "Part1", "Part2" });
        private readonly HostAddIn addin = new HostAddIn();

        public TurningHeadTests()
        {
            TurningHead.Application = application;
            TurningHead.Addin = addin;
            TurningHead.AttachEventHandlers();
        }

        public void Dispose()
        {
            TurningHead.RemoveEventHandlers();
        }

        [Fact]
        public void ConnectRegistersTheTurnHeadFeatureAndItsDataDefinitions()
        {
            addin.Connect(application, tagFMAddInFlags.eAIF_ConnectProgramStart);

            UserFeatureRegister feature = application.UserFeatures["Turn Head"];
            Assert.Equal(tagFMSetupType.eST_Milling, feature.SetupType);
            Assert.Equal("turn_head", feature.RootName);
            Assert.Equal(tagFMUDFFlags.eUDF_CurveInXZPlane, feature.Flags);
            Assert.Equal(new[]
            {
                "\"   Profile\" eUDT_BoundaryCurve - - -",
                "\"   Toolpath Type\" eUDT_DropList 1 1 [ID, OD]",
                "\"   Rough Stock Curve\" eUDT_StockCurve - - -",
                "\"   Rough Pass\" eUDT_Boolean True True -",
                "\"   Finish Pass\" eUDT_Boolean False False -",
                "\"   Cycle Type\" eUDT_DropList 0 0 [Turn, Face]",
                "\"   Cut Direction\" eUDT_DropList 0 0 [Negative, Positive]",
                "\"   U Axis Sign\" eUDT_DropList 1 1 [Negative, Positive]",
                "\"\" eUDT_None \"\" \"\" -",
                "\"\" eUDT_None \"\" \"\" -",
                "\"Version\" eUDT_StaticString \"6.0\" \"6.0\" -",
            }, feature.Definitions.Select(definition => definition.ToString()));
        }

        /// <summary>
        /// Only a user load or unload invalidates the open documents' toolpaths. A disconnect
        /// follows a connect at program start, and releases the register that the connect made.
        /// </summary>
        [Theory]
        [InlineData(tagFMAddInFlags.eAIF_ConnectProgramStart, 0)]
        [InlineData(tagFMAddInFlags.eAIF_ConnectUserLoad, 1)]
        [InlineData(tagFMAddInFlags.eAIF_DisConnectUserUnLoad, 1)]
        [InlineData(tagFMAddInFlags.eAIF_DisConnectProgramExit, 0)]
        public void OnlyAUserLoadOrUnloadInvalidatesEachDocumentsToolpaths(tagFMAddInFlags flags, int invalidations)
        {
            if (flags >= tagFMAddInFlags.eAIF_DisConnectProgramExit)
            {
                addin.Connect(application, tagFMAddInFlags.eAIF_ConnectProgramStart);
                addin.DisConnect(flags);
            }
            else
            {
                addin.Connect(application, flags);
            }

            Assert.All(application.OpenDocuments, document => Assert.Equal(invalidations, document.ToolpathInvalidations));
        }
    }
}

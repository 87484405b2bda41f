// A stand-in for the host CAM application: it opens the documents named on the command line,
// loads the add-in as the host does and plays one session, printing what the host holds after each step.
using System;
using System.Collections.Generic;
using FeatureCAM;

namespace HostStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            HostApplication application = new HostApplication(args);
            HostAddIn addin = new HostAddIn();
            TurningHead.TurningHead.Application = application;
            TurningHead.TurningHead.Addin = addin;
            TurningHead.TurningHead.AttachEventHandlers();

            addin.Connect(application, tagFMAddInFlags.eAIF_ConnectProgramStart);
            Print("The host starts", application);

            addin.DisConnect(tagFMAddInFlags.eAIF_DisConnectUserUnLoad);
            TurningHead.TurningHead.RemoveEventHandlers();
            Print("The user unloads the add-in", application);

            TurningHead.TurningHead.AttachEventHandlers();
            addin.Connect(application, tagFMAddInFlags.eAIF_ConnectUserLoad);
            Print("The user loads the add-in", application);

            addin.DisConnect(tagFMAddInFlags.eAIF_DisConnectProgramExit);
            TurningHead.TurningHead.RemoveEventHandlers();
            Print("The host exits", application);
        }

        private static void Print(string step, HostApplication application)
        {
            Console.WriteLine("== " + step);
            foreach (KeyValuePair<string, UserFeatureRegister> feature in application.UserFeatures)
            {
                Console.WriteLine("User feature \"{0}\": {1}, root {2}, {3}", feature.Key, feature.Value.SetupType, feature.Value.RootName, feature.Value.Flags);
                foreach (DataDefinition definition in feature.Value.Definitions)
                {
                    Console.WriteLine("  " + definition);
                }
            }
            foreach (HostDocument document in application.OpenDocuments)
            {
                Console.WriteLine("Document {0}: toolpaths invalidated {1} time(s)", document.Name, document.ToolpathInvalidations);
            }
        }
    }
}

// A stand-in for the host CAM application, which cannot be had here: the host objects that the
// add-in calls, with the called members only; the others throw NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using FeatureCAM;

namespace HostStandIn
{
    /// <summary>
    /// The application: the open documents and the user features registered with it, by name.
    /// </summary>
    public class HostApplication : FeatureCAM.Application
    {
        public readonly HostDocuments OpenDocuments = new HostDocuments();
        public readonly Dictionary<string, UserFeatureRegister> UserFeatures = new Dictionary<string, UserFeatureRegister>();

        public HostApplication(IEnumerable<string> documentNames)
        {
            foreach (string name in documentNames)
            {
                OpenDocuments.Add(new HostDocument(name));
            }
        }

        public FMDocuments Documents
        {
            get { return OpenDocuments; }
        }

        /// <summary>
        /// Registering a name again replaces the earlier feature. The register is handed out as a
        /// COM object, as the host does, so that the add-in can release it.
        /// </summary>
        public FMUserFeatureRegister RegisterUserFeature(string Name, tagFMSetupType Type, string root_name, tagFMUDFFlags flags)
        {
            UserFeatureRegister register = new UserFeatureRegister(Type, root_name, flags);
            UserFeatures[Name] = register;
            IntPtr unknown = Marshal.GetIUnknownForObject(register);
            try
            {
                return (FMUserFeatureRegister)Marshal.GetTypedObjectForIUnknown(unknown, typeof(ComUserFeatureRegister));
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public string Name { get { throw new NotImplementedException(); } }

        public tagFMUIType DongleFlags { get { throw new NotImplementedException(); } }

        public FMGeomServer GeomServer { get { throw new NotImplementedException(); } }

        public void AnalyticsAddin(string addin_name)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// The COM class whose objects wrap a register handed out by the application.
    /// </summary>
    [ComImport]
    [Guid("0659B268-5545-42B4-8866-C7BCB0F6A9EE")]
    internal class ComUserFeatureRegister
    {
    }

    public class HostDocuments : List<HostDocument>, FMDocuments
    {
        IEnumerator FMDocuments.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class HostDocument : FMDocument
    {
        public readonly string Name;
        public int ToolpathInvalidations;

        public HostDocument(string name)
        {
            Name = name;
        }

        public void InvalidateToolpaths()
        {
            ToolpathInvalidations++;
        }
    }

    /// <summary>
    /// It implements IFMUserFeatureRegister rather than FMUserFeatureRegister: under Mono, the COM
    /// object of an interface with no members of its own has no slot for AddDataDefinition.
    /// </summary>
    public class UserFeatureRegister : IFMUserFeatureRegister
    {
        public readonly tagFMSetupType SetupType;
        public readonly string RootName;
        public readonly tagFMUDFFlags Flags;
        public readonly List<DataDefinition> Definitions = new List<DataDefinition>();

        public UserFeatureRegister(tagFMSetupType setupType, string rootName, tagFMUDFFlags flags)
        {
            SetupType = setupType;
            RootName = rootName;
            Flags = flags;
        }

        public string Name { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Records the definition and returns its id, its index in the order of definition.
        /// </summary>
        public int AddDataDefinition(string Name, tagFMUDFDataType Type, object default_value_english, object default_value_metric, object drop_list, tagFMUDFDefaultType default_type)
        {
            Definitions.Add(new DataDefinition { Name = Name, Type = Type, English = default_value_english, Metric = default_value_metric, DropList = drop_list, DefaultType = default_type });
            return Definitions.Count - 1;
        }
    }

    public class DataDefinition
    {
        public string Name;
        public tagFMUDFDataType Type;
        public object English;
        public object Metric;
        public object DropList;
        public tagFMUDFDefaultType DefaultType;

        /// <summary>
        /// The name in quotes, the data type, the English and metric defaults and the drop list;
        /// a left-out value shows as -.
        /// </summary>
        public override string ToString()
        {
            return string.Format("\"{0}\" {1} {2} {3} {4}", Name, Type, Show(English), Show(Metric), Show(DropList));
        }

        private static string Show(object value)
        {
            if (value is Missing)
            {
                return "-";
            }
            if (value is string[])
            {
                return "[" + string.Join(", ", (string[])value) + "]";
            }
            return value is string ? "\"" + value + "\"" : value.ToString();
        }
    }

    /// <summary>
    /// The add-in object, which raises OnConnect and OnDisConnect.
    /// </summary>
    public class HostAddIn : IFMDllAddIn, _IFMDllAddInEvents_Event
    {
        public event _IFMDllAddInEvents_OnConnectEventHandler OnConnect;
        public event _IFMDllAddInEvents_OnDisConnectEventHandler OnDisConnect;

        public void Connect(object application, tagFMAddInFlags flags)
        {
            OnConnect?.Invoke(application, flags);
        }

        public void DisConnect(tagFMAddInFlags flags)
        {
            OnDisConnect?.Invoke(flags);
        }
    }
}

// Stand-in for the host program's helper wraps (the Desktop.CommonToolkit namespace), each computing
// its answer on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Xml;
using SuperMap.Data;

namespace SuperMap.Desktop.CommonToolkit
{
    public class MachineInfo
    {
        public string MacAddr { get; internal set; }
    }

    public static class ApplicationInfoWrap
    {
        /// <summary>
        /// This machine's first MAC address that isn't a loopback's, as "AA-BB-CC-DD-EE-FF".
        /// </summary>
        public static MachineInfo CurrentMachineInfo
        {
            get
            {
                byte[] address = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress().GetAddressBytes())
                    .FirstOrDefault(b => b.Length > 0) ?? new byte[0];
                return new MachineInfo { MacAddr = string.Join("-", address.Select(b => b.ToString("X2"))) };
            }
        }
    }

    public static class StringWrap
    {
        /// <summary>
        /// The prefix itself when no used name has it (ignoring case), else the first free
        /// "prefix_N".
        /// </summary>
        public static string GetAvaliableString(string prefix, IEnumerable<string> usedNames)
        {
            HashSet<string> used = new HashSet<string>(usedNames, StringComparer.OrdinalIgnoreCase);
            return Naming.GetAvailable(prefix, name => !used.Contains(name));
        }
    }

    public static class DatasourceWrap
    {
        public static string GetAvailableDatasourceAlias(Workspace workspace, string alias)
        {
            return StringWrap.GetAvaliableString(alias, workspace.Datasources.Select(d => d.Alias));
        }
    }

    public static class FieldTypeWrap
    {
        public static string[] FieldTypeNames => Enum.GetNames(typeof(FieldType));

        public static string GetName(FieldType fieldType) => fieldType.ToString();

        public static FieldType GetTypeByName(string name) => (FieldType)Enum.Parse(typeof(FieldType), name);
    }

    public static class PathWrap
    {
        /// <summary>
        /// This user's folder for the host's files, created when missing.
        /// </summary>
        public static string iDesktopJavaUserNameDirectoryPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowDataHost", Environment.UserName);
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class RecordsetWrap
    {
        public static void ReleaseRecordset(ref Recordset recordset)
        {
            recordset?.Dispose();
            recordset = null;
        }
    }

    public static class ThreadWrap
    {
        public static Thread CreateThread(ThreadStart start) => new Thread(start) { IsBackground = true };
    }

    public static class XmlWrap
    {
        public static XmlNode GetXmlNode(XmlNode parent, string name) => parent[name];
    }
}

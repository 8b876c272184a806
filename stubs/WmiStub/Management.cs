// Stand-in for WMI (System.Management), which only Windows has: each property is answered from the
// environment variable of the same name, e.g. VolumeSerialNumber. Only what MachineCode uses.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject : IDisposable
    {
        public ManagementObject(string path) { }
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();
        public object this[string propertyName] => Properties[propertyName].Value;
        public void Get() { }
        public void Dispose() { }
    }

    public class ManagementClass : ManagementObject
    {
        readonly string path_;
        public ManagementClass(string path) : base(path) { path_ = path; }
        public IEnumerable<ManagementObject> GetInstances() { yield return new ManagementObject(path_); }
    }

    public class PropertyDataCollection
    {
        public PropertyData this[string propertyName] => new PropertyData(propertyName);
    }

    public class PropertyData
    {
        readonly string name_;
        public PropertyData(string name) { name_ = name; }
        public object Value => Environment.GetEnvironmentVariable(name_);
    }
}

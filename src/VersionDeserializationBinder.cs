/*
 * Resolves each serialized type by name in the executing assembly, discarding the assembly name
 * stored in the data; returns null when either name is null or empty.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

public sealed class VersionDeserializationBinder : SerializationBinder {

    public override Type BindToType(string assemblyName, string typeName) {
        if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName)) {
            Type boundType = null;
            assemblyName = Assembly.GetExecutingAssembly().FullName;
            boundType = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
            return boundType;
        }
        return null;
    }
}

/*
 * Collects protocol metadata from .NET assemblies by reflection into static, process-wide
 * containers that the static constructor creates once. LoadAssembly, which Load forwards to,
 * registers each assembly at most once. It scans the assembly's types for DeviceFuncBase
 * subclasses that carry a request, response, device-event or client-event attribute, creates one
 * instance of each and files it under a key built from its interface and function ids.
 * GetAvailablePaths and GetProtocolAssemblies find candidate assembly files on disk and filter
 * them by version tag. Reload empties the registries but keeps the user-supplied extra paths and
 * patterns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Brimeto.Types;
using Brimeto.Types.Devices;
using System.IO;

namespace Brimeto.Xnp.Wrapper.Reflection
{
    /// <summary>
    /// Maps a variable id to a VariableType instance, so there is at most one variable per id.
    /// </summary>
    internal class VariableMap : Dictionary<ushort, VariableType>
    {
        public VariableMap()
        {
        }

        /// <summary>
        /// Copies a VariableMap.
        /// </summary>
        public VariableMap(VariableMap variableMap)
        {
            // This is a shallow copy: both maps hold the same VariableType references, so a change
            // to a variable object made through either map is seen by both.
            foreach (var kvp in variableMap)
            {
                this.Add(kvp.Key, kvp.Value);
            }
        }
    }

    /// <summary>
    /// Indexes function prototypes by a 32-bit key that combines interface id and function id, so
    /// the same function id can appear under different interfaces.
    /// </summary>
    internal class FunctionMap : Dictionary<uint, DeviceFuncBase>
    {
        public static uint GetKey(ushort interfaceId, ushort functionId)
        {
            // The interface id goes into the upper 16 bits and the function id into the lower 16.
            // For example, interface 0x0012 and function 0x0034 give key 0x00120034, and no two id
            // pairs share a key.
            return (((uint)interfaceId) << 16) | ((uint)functionId);
        }

        public static ushort GetInterfaceId(uint key)
        {
            // Reverses GetKey: key 0x00120034 yields interface 0x0012 here, and GetFunctionId
            // yields 0x0034.
            return (ushort)((key & 0xffff0000) >> 16);
        }

        public static ushort GetFunctionId(uint key)
        {
            return (ushort)(key & 0x0000ffff);
        }
    }

    internal static class DeviceSetupHelper
    {
        #region Internal Members

        /// <summary>
        /// Search patterns for protocol assemblies.
        /// </summary>
        private static List<string> ProtocolAssemblySearchPatterns { get; set; }

        /// <summary>
        /// True to automatically load all XNP protocol assemblies
        /// </summary>
        public static bool LoadDefaultAssemblies { get; set; }

        /// <summary>
        /// Container of bitfield types
        /// </summary>
        public static TypeCollection ValueTypes { get; private set; }

        /// <summary>
        /// Container of possible request functions
        /// </summary>
        public static FunctionMap RequestFunctions { get; private set; }

        /// <summary>
        /// Container of possible response functions
        /// </summary>
        public static FunctionMap ResponseFunctions { get; private set; }

        /// <summary>
        /// Container of possible device event functions
        /// </summary>
        public static FunctionMap DeviceEventFunctions { get; private set; }

        /// <summary>
        /// Container of possible client event functions
        /// </summary>
        public static FunctionMap ClientEventFunctions { get; private set; }

        /// <summary>
        /// Container of possible trace channels
        /// </summary>
        public static TraceChannelMap TraceChannels { get; private set; }

        /// <summary>
        /// Container of virtual device variables
        /// </summary>
        public static VariableMap Variables { get; private set; }

        public static List<Type> DeviceTypeEnumTypes { get; private set; }
        public static List<Type> CapabilityIdEnumTypes { get; private set; }
        public static List<Type> EnumTypes { get; private set; }

        // User settable values
        public static List<string> AdditionalAssemblySearchPatterns { get; private set; }
        /// <summary>
        /// GetAvailablePaths appends these directories last. Clear does not empty this list, so its
        /// entries survive Reload.
        /// </summary>
        public static List<string> AdditionalAssemblyPaths { get; private set; }
        public static List<Assembly> LoadedAssemblies { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Runs first time DeviceSetupHelper is used to create the containers
        /// </summary>
        static DeviceSetupHelper()
        {
            // Create the containers
            ValueTypes = new TypeCollection("ValueTypes");
            // All containers must exist before Initialize runs at the end of this constructor.
            // Clear later empties these same instances instead of replacing them, so references
            // that callers hold stay valid across Reload.
            RequestFunctions = new FunctionMap();
            ResponseFunctions = new FunctionMap();
            DeviceEventFunctions = new FunctionMap();
            ClientEventFunctions = new FunctionMap();
            TraceChannels = new TraceChannelMap();
            EnumTypes = new List<Type>();
            DeviceTypeEnumTypes = new List<Type>();
            CapabilityIdEnumTypes = new List<Type>();
            Variables = new VariableMap();
            LoadedAssemblies = new List<Assembly>();
            AdditionalAssemblyPaths = new List<string>();
            ProtocolAssemblySearchPatterns = new List<string>();
            AdditionalAssemblySearchPatterns = new List<string>();

            LoadDefaultAssemblies = true;

            Initialize();
        }

        #endregion

        /// <summary>
        /// Clears all containers and initializes again
        /// </summary>
        public static void Reload()
        {
            // Clear runs first so that Initialize starts from empty registries. LoadedAssemblies
            // is emptied too, which lets LoadAssembly register the same assemblies again
            // afterwards.
            Clear();
            Initialize();
        }

        public static void Load(Assembly assembly)
        {
            LoadAssembly(assembly);
        }

        public static string GetDeviceName(int deviceType)
        {
            return string.Empty;
        }

        internal class CapabilityIdDescriptor
        {
            public CapabilityIdDescriptor(int id, string name, string description)
            {
                this.Id = id;
                this.Name = name;
                this.Description = description;
            }

            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
        }
        public static CapabilityIdDescriptor GetCapabilityDescriptor(int capabilityId)
        {
            return new CapabilityIdDescriptor(capabilityId, string.Empty, string.Empty);
        }

        /// <summary>
        /// A second call with the same Assembly object returns at the membership check. The
        /// assembly is recorded only after FindAllFunctions finishes. If scanning throws, the
        /// assembly stays unrecorded and a later call scans it again, while the entries added
        /// before the failure remain in the maps.
        /// </summary>
        public static void LoadAssembly(Assembly assembly)
        {
            if (LoadedAssemblies.Contains(assembly))
                return;

            FindAllFunctions(assembly);

            LoadedAssemblies.Add(assembly);
        }

        /// <summary>
        /// Returns the directories in a fixed order: this assembly's directory, the calling
        /// assembly's directory, the current working directory, then each AdditionalAssemblyPaths
        /// entry. The same directory can appear more than once when these coincide.
        /// </summary>
        internal static DirectoryInfo[] GetAvailablePaths()
        {
            List<DirectoryInfo> result = new List<DirectoryInfo>();

            string profcsCodeBase = Assembly.GetExecutingAssembly().GetName().CodeBase;
            // CodeBase is a file URI, so it is turned into a local path before the directory is
            // taken. GetDirectoryName returns null for a root path, and the check below skips that
            // case.
            string profcsPath = Path.GetDirectoryName(new Uri(profcsCodeBase).LocalPath);

            if (profcsPath != null)
                result.Add(new DirectoryInfo(profcsPath));

            string callingAssemblyCodeBase = Assembly.GetCallingAssembly().GetName().CodeBase;
            string callingAssemblyPath = Path.GetDirectoryName(new Uri(callingAssemblyCodeBase).LocalPath);

            if (callingAssemblyPath != null)
                result.Add(new DirectoryInfo(callingAssemblyPath));

            result.Add(new DirectoryInfo(Directory.GetCurrentDirectory()));

            if (AdditionalAssemblyPaths != null && AdditionalAssemblyPaths.Count > 0)
            {
                foreach (var path in AdditionalAssemblyPaths)
                {
                    result.Add(new DirectoryInfo(path));
                }
            }

            return result.ToArray();
        } 

        /// <summary>
        /// Searches each directory and all its subdirectories for files that match searchPattern,
        /// loads them, and appends the accepted ones without adding the same Assembly object twice.
        /// When assemblyVersions is null or empty, every loadable file is accepted. Otherwise an
        /// assembly must carry exactly one VersionTagAttribute whose Tag and Number both match some
        /// listed entry.
        /// </summary>
        internal static void GetProtocolAssemblies(DirectoryInfo[] paths, ref List<Assembly> assemblies, string searchPattern, 
            List<VersionTagAttribute> assemblyVersions)
        {
            if (paths == null || paths.Length == 0)
                return;

            foreach (DirectoryInfo path in paths)
            {
                try
                {
                    // If listing a directory throws, for example because it does not exist,
                    // control goes to the outer catch and only that directory is skipped.
                    var files = path.GetFiles(searchPattern, SearchOption.AllDirectories);

                    if (files.Length == 0)
                        continue;

                    foreach (FileInfo file in files)
                    {
                        // Subdirectories of path might be available as well. 
                        Assembly assembly = null;
                        
                        try
                        {
                            // A matching file that is not a loadable assembly makes LoadFrom
                            // throw; that file is skipped and the search goes on.
                            assembly = Assembly.LoadFrom(file.FullName);
                        }
                        catch
                        {
                            continue;
                        }

                        if (assembly == null)
                            continue;

                        if (assemblyVersions != null && assemblyVersions.Count  > 0)
                        {
                            VersionTagAttribute[] assemblyVersionTag = (VersionTagAttribute[])assembly.GetCustomAttributes(typeof(VersionTagAttribute), false);

                            // For example, with allowed entries {Tag A, Number 2} and {Tag A,
                            // Number 3}, an assembly tagged A/3 passes. An assembly tagged A/4, an
                            // untagged one or one with two tags is skipped.
                            if ((assemblyVersionTag.Length != 1) || (!(from pv in assemblyVersions
                                                                         where pv.Tag == assemblyVersionTag[0].Tag &&
                                                                               pv.Number == assemblyVersionTag[0].Number
                                                                         select pv).Any()))
                                continue;
                        }

                        if (!assemblies.Contains(assembly))
                            assemblies.Add(assembly);
                    }
                }
                catch (Exception)
                {
                    // LoadFrom can return error if the assembly being loaded has already been loaded
                    continue;
                }
            }
        }

        /// <summary>
        /// Empties the registries in place. AdditionalAssemblyPaths,
        /// AdditionalAssemblySearchPatterns and LoadDefaultAssemblies are left as they are.
        /// </summary>
        private static void Clear()
        {
            ValueTypes.Clear();
            RequestFunctions.Clear();
            ResponseFunctions.Clear();
            DeviceEventFunctions.Clear();
            ClientEventFunctions.Clear();
            TraceChannels.Clear();
            EnumTypes.Clear();
            DeviceTypeEnumTypes.Clear();
            CapabilityIdEnumTypes.Clear();
            Variables.Clear();
            ProtocolAssemblySearchPatterns.Clear();
            LoadedAssemblies.Clear();
        }

        private static void Initialize()
        {
        }

        private static void FindAllValueTypes(Assembly assembly)
        {
            FindAssemblyValueTypes(assembly, ValueTypes);
        }

        /// <summary>
        /// Adds every enum to EnumTypes and also sorts enums whose short name is exactly DeviceType
        /// or CapabilityId into their own lists. Namespaces are ignored, and nothing checks for
        /// duplicates, so scanning an assembly twice lists its enums twice.
        /// </summary>
        private static void FindAllDeviceTypeEnumTypes(Assembly assembly)
        {
            foreach (Type t in assembly.GetTypes())
            {
                if (t.GetTypeInfo().IsEnum)
                {
                    EnumTypes.Add(t);
                    if (t.Name.Equals("DeviceType"))
                    {
                        DeviceTypeEnumTypes.Add(t);
                    }
                    if (t.Name.Equals("CapabilityId"))
                    {
                        CapabilityIdEnumTypes.Add(t);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the attributes in a fixed order and returns the first matching map, so a type
        /// marked as both request and response is filed only as a request. Inherited attributes are
        /// not seen. Null means the type is not a function.
        /// </summary>
        private static FunctionMap FindValidTypeForFunctionMap(Type t)
        {
            if (t.GetTypeInfo().GetCustomAttributes(typeof(RequestAttribute), false).Length > 0)
                return RequestFunctions;
            if (t.GetTypeInfo().GetCustomAttributes(typeof(ResponseAttribute), false).Length > 0)
                return ResponseFunctions;
            if (t.GetTypeInfo().GetCustomAttributes(typeof(DeviceEventAttribute), false).Length > 0)
                return DeviceEventFunctions;
            if (t.GetTypeInfo().GetCustomAttributes(typeof(ClientEventAttribute), false).Length > 0)
                return ClientEventFunctions;
            return null;
        }

        private static void FindAllFunctions(Assembly assembly)
        {
            foreach (Type t in assembly.GetTypes())
            {
                FunctionMap map = FindValidTypeForFunctionMap(t);
                if (map != null)
                {
                    // IsSubclassOf excludes DeviceFuncBase itself. Each accepted type is created
                    // through its parameterless constructor; an abstract type or one without such
                    // a constructor makes CreateInstance throw, which stops the scan of the rest
                    // of the assembly.
                    if (t.GetTypeInfo().IsSubclassOf(typeof(DeviceFuncBase)))
                    {
                        // Create default info about the function
                        DeviceFuncBase function = (DeviceFuncBase)Activator.CreateInstance(t);
                        // The key comes from the instance's own id properties, so two classes that
                        // report the same interface and function id collide. The first one scanned
                        // is kept.
                        uint key = FunctionMap.GetKey(function.Func_InterfaceId, function.Func_Id);
                        // Check if this function exist in the set already by uniqueness of InterfaceId+FunctionId
                        if (!map.ContainsKey(key))
                            map.Add(key, function);
                    }
                }
            }
        }

        private static void FindAllTraceChannels(Assembly assembly)
        {
            foreach (Type t in assembly.GetTypes())
            {
                // The value__ field that holds an enum's underlying value is excluded, so only the
                // named constants become channels.
                if (t.Name.Equals("TraceChannel") && t.GetTypeInfo().IsEnum)
                {
                    var channelName = "No Description";
                    foreach (FieldInfo fi in t.GetFields())
                    {
                        if (!fi.Name.Equals("value__"))
                        {
                            // Enum constants are static fields, hence GetValue(null). A member
                            // equal to 3 gets key 3, and one equal to -1 gets key 0xFFFFFFFF. An
                            // unsigned member above int.MaxValue makes Convert.ToInt32 throw
                            // OverflowException.
                            var value = Convert.ToInt32(fi.GetValue(null));
                            var name = fi.Name;
                            var key = (uint)value;

                            if (!TraceChannels.ContainsKey(key))
                                TraceChannels.Add(key, new TraceChannelInfo(name, channelName));
                        }
                    }
                }
            }
        }

        private static void FindAllVariables(Assembly assembly)
        {
            foreach (Type t in assembly.GetTypes())
            {
                // Only direct subclasses of VariableType qualify, because a grandchild class has a
                // different BaseType. Each is created and stored under its own Variable_Id, and
                // the first instance for an id is kept.
                if (t.GetTypeInfo().BaseType == typeof(VariableType))
                {
                    // Create default info about the variable
                    var variableType = Activator.CreateInstance(t);
                    if (variableType is VariableType)
                    {
                        var variable = variableType as VariableType;
                        if (!Variables.ContainsKey(variable.Variable_Id))
                            Variables.Add(variable.Variable_Id, variable);
                    }
                }
            }
        }

        /// <summary>
        /// No duplicate check is made here; any handling of repeats is left to TypeCollection.Add.
        /// </summary>
        private static void FindAssemblyValueTypes(Assembly assembly, TypeCollection typeCollection)
        {
            foreach (Type t in assembly.GetTypes())
            {
                // Create default info about the value type
                if (t.GetTypeInfo().GetCustomAttributes(typeof(DataAttribute), false).ToArray().Length > 0 &&
                    t.GetTypeInfo().IsSubclassOf(typeof(DeviceValueType)))
                {
                    DeviceValueType valueType = (DeviceValueType)Activator.CreateInstance(t);
                    typeCollection.Add(valueType);
                }
            }
        }
    }
}

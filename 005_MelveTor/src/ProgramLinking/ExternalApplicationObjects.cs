using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace MelveTor.ProgramLinking
{
    /// <summary>
    /// Reaches the objects of the other applications of the suite (settings, schema checkers,
    /// connection information of linked databases) by loading their types by name, so this library
    /// does not reference their assemblies.
    /// </summary>
    public static partial class ExternalApplicationObjects
    {
        /// <summary>
        /// Gives null when the type or its assembly is not found, as the callers that offer a linked
        /// module's entries only when it is installed check.
        /// </summary>
        public static Type LoadType(string typeName, string assemblyName)
        {
            return LoadType(typeName, assemblyName, true);
        }

        /// <summary>
        /// Finds typeName in the assembly (a simple or full assembly name): first among the loaded
        /// assemblies, then as a .dll or .exe beside this library or the program. Gives null when it
        /// is not found and returnNullOnError is set; otherwise throws.
        /// </summary>
        public static Type LoadType(string typeName, string assemblyName, bool returnNullOnError)
        {
            try
            {
                string simpleName = new AssemblyName(assemblyName).Name;
                Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, simpleName, StringComparison.OrdinalIgnoreCase));
                if (assembly == null)
                {
                    string[] folders = { Path.GetDirectoryName(typeof(ExternalApplicationObjects).Assembly.Location), AppDomain.CurrentDomain.BaseDirectory };
                    string file = folders.SelectMany(folder => new[] { Path.Combine(folder, simpleName + ".dll"), Path.Combine(folder, simpleName + ".exe") }).FirstOrDefault(File.Exists);
                    if (file == null)
                    {
                        throw new FileNotFoundException("Assembly '" + simpleName + "' was not found.", simpleName + ".dll");
                    }
                    assembly = Assembly.LoadFrom(file);
                }
                Type type = assembly.GetType(typeName, false, true);
                if (type == null)
                {
                    throw new TypeLoadException("Type '" + typeName + "' was not found in '" + simpleName + "'.");
                }
                return type;
            }
            catch (Exception)
            {
                if (returnNullOnError)
                {
                    return null;
                }
                throw;
            }
        }
    }
}

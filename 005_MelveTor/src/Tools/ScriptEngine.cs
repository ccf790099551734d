/*
 * Compiles C# or VB source text into an assembly file with CodeDOM, and finds a type in a loaded
 * assembly that implements a named interface. ScriptEngine keeps the script text and hands it to
 * Scripting.CompileScript as C#. The Languages overload picks a CodeDomProvider and forwards to
 * the provider overload, which sets the compiler options.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;

namespace MelveTor.Tools
{
    /// <summary>
    /// This object wraps the Scripting object.
    /// </summary>
    public class ScriptEngine
    {
        private string _ScriptText;
        public string ScriptText
        {
            get { return _ScriptText; }
            set
            {
                if (_ScriptText == value)
                    return;

                _ScriptText = value;
            }
        }

        public ScriptEngine()
        {
        }


        public CompilerResults Compile(string interfaceReferencePath)
        {
            return Scripting.CompileScript(this.ScriptText, interfaceReferencePath, Scripting.Languages.CSharp);
        }
    }

    public class Scripting
    {
        public enum Languages
        {
            VB,
            CSharp
        }

        public static CompilerResults CompileScript(string source, string reference, Languages language)
        {
            CodeDomProvider provider = null;
            switch (language)
            {
                case Languages.VB:
                    provider = new Microsoft.VisualBasic.VBCodeProvider();
                    break;

                case Languages.CSharp:
                    provider = new Microsoft.CSharp.CSharpCodeProvider();
                    break;
            }
            return CompileScript(source, reference, provider);
        }


        public static CompilerResults CompileScript(string source, string reference, CodeDomProvider provider)
        {
            var cp = new CompilerParameters();
            cp.GenerateExecutable = false;
            // With GenerateInMemory off, the compiled library is written to the file path from
            // Path.GetTempFileName, which creates an empty temp file for it.
            cp.GenerateInMemory = false;
            cp.OutputAssembly = Path.GetTempFileName();
            cp.IncludeDebugInformation = false;

            // The extra reference is optional, while System.dll is added on every compile.
            if (!string.IsNullOrEmpty(reference))
                cp.ReferencedAssemblies.Add(reference);
            cp.ReferencedAssemblies.Add("System.dll");

            return provider.CompileAssemblyFromSource(cp, new string[] {source});
        }


        public static object FindInterface(Assembly dLL, string interfaceName)
        {
            foreach (Type type in dLL.GetTypes())
            {
                // GetInterface is called with ignoreCase true, so the interface name matches
                // regardless of case, and the first matching type in GetTypes order is created
                // through its parameterless constructor.
                if (type.GetInterface(interfaceName, true) != null)
                {
                    return dLL.CreateInstance(type.FullName);
                }
            }
            // Null means no type in the assembly implements the interface.
            return null;
        }
    }
}

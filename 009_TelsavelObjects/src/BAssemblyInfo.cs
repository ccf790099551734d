namespace Telsavel.Objects
{
    /// <summary>
    /// Names an application's plug-in: its assembly and the full name of its command handler type.
    /// </summary>
    public class BAssemblyInfo
    {
        public string AssemblyName { get; private set; }
        public string IsCommandHandlerType { get; private set; }

        public BAssemblyInfo(string assemblyName, string isCommandHandlerType)
        {
            AssemblyName = assemblyName;
            IsCommandHandlerType = isCommandHandlerType;
        }
    }
}

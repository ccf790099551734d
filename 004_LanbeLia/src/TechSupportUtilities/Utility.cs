namespace LanbeLia.TechSupportUtilities
{
    /// <summary>
    /// Base of the tech support utilities: each has a display name and runs when picked.
    /// </summary>
    public abstract class Utility : IUtility
    {
        public abstract string Name { get; }

        public abstract void Run();

        public override string ToString()
        {
            return Name;
        }
    }
}

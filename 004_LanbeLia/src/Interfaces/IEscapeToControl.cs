namespace LanbeLia.Interfaces
{
    /// <summary>
    /// A view that a record control escapes back to; ViewCreator records it under its control name.
    /// </summary>
    public interface IEscapeToControl
    {
        string ControlName { get; }
    }
}

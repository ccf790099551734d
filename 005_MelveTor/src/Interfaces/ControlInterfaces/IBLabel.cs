/*
 * Label abstraction exposing just text and visibility.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBLabel
    {
        string Text { get; set; }
        bool Visible { get; set; }
    }
}

/*
 * Button abstraction exposing only caption text and visibility.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBButton
    {
        string Text { get; set; }
        bool Visible { get; set; }
    }
}

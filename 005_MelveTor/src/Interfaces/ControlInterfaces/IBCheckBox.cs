/*
 * Checkbox abstraction exposing caption text, checked state and visibility.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBCheckBox
    {
        string Text { get; set; }
        bool Checked { get; set; }
        bool Visible { get; set; }
    }
}

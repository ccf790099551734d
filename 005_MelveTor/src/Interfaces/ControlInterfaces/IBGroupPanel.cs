/*
 * Group panel abstraction with header text plus enabled and visible flags.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBGroupPanel
    {
        string HeaderText { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
    }
}

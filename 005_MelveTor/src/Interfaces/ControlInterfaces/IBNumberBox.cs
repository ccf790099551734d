/*
 * Number box exposing both a double Value and a Text string.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBNumberBox
    {
        double Value { get; set; }
        string Text { get; set; }
    }
}

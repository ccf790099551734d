/*
 * Callback raised with the colour slot and its new colour.
 */
using System.Drawing;

namespace MelveTor.Security.User
{
    public delegate void ColorChangeEventHandler(ColorHashKeys type, Color newColor);
}

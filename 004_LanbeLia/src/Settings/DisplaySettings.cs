/*
 * An empty public class with no fields, properties or methods.
 */
using Leadtools;
using Leadtools.Drawing;

namespace LanbeLia.Settings
{
    public class DisplaySettings
    {
    }
}

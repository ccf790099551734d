/*
 * Lazily walks a control tree depth-first in pre-order, yielding each control before its
 * descendants. There is one overload for form collections and one for ordinary control
 * collections. Both recurse through control.Controls, which always reaches the
 * Control.ControlCollection overload.
 */
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Forms
{
    public static class ControlCollectionExtensions
    {
        public static IEnumerable<Control> Flatten(this Form.ControlCollection controlCollection)
        {
            foreach (Control control in controlCollection.Cast<Control>())
            {
                yield return control;
                foreach (Control c in Flatten(control.Controls))
                    yield return c;
            }
        }

        public static IEnumerable<Control> Flatten(this Control.ControlCollection controlCollection)
        {
            foreach (Control control in controlCollection.Cast<Control>())
            {
                yield return control;
                foreach (Control c in Flatten(control.Controls))
                    yield return c;
            }
        }
    }
}

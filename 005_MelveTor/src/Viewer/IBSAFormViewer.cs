/*
 * Lets callers fetch a form control by name, typed as T.
 */
using System;

namespace MelveTor.Viewer
{
    public interface IBSAFormViewer
    {
        T GetControl<T>(String controlName);
    }
}

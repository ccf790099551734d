/*
 * View exposing an object to bind, a SetupBindings event and a SetupBinding method.
 */
using System;

namespace MelveTor.Interfaces
{
    public interface IBindableView
    {
        object BindableObject { get; }
        event EventHandler SetupBindings;
        void SetupBinding();
    }
}

using System;
using System.ComponentModel;

namespace MelveTor.Attributes
{
    /// <summary>Lets designers and property grids treat an abstract type as a concrete type.</summary>
    /// <typeparam name="TAbstract">The abstract type.</typeparam>
    /// <typeparam name="TBase">The concrete type used in place of the abstract type.</typeparam>
    public abstract class AbstractDescriptionProviderBase<TAbstract, TBase> : TypeDescriptionProvider
    {
        /// <summary>
        /// Chains to the provider already registered for TAbstract, so anything not overridden here
        /// keeps its normal behaviour.
        /// </summary>
        protected AbstractDescriptionProviderBase() : base(TypeDescriptor.GetProvider(typeof(TAbstract))) { }

        /// <summary>
        /// Designers reflect over TBase in place of TAbstract, so they see a concrete type.
        /// </summary>
        public override Type GetReflectionType(Type objectType, object instance)
        {
            if (objectType == typeof(TAbstract))
                return typeof(TBase);

            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            // TBase must have a constructor matching argTypes, or the base call fails.
            if (objectType == typeof(TAbstract))
                objectType = typeof(TBase);

            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }

    /// <summary>Determines if a property is visible in the property grids used in Data Studio.</summary>
    public class VisibleAttribute : System.Attribute
    {
        private bool _Visible;
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                // Setting the same value is a no-op.
                if (_Visible == value)
                    return;
                else
                    _Visible = value;
            }
        }

        public VisibleAttribute(bool visible)
        {
            _Visible = visible;
        }
    }
}

/*
 * An attribute usable only on properties, carrying one read-only boolean flag set by its only
 * constructor argument.
 */
using System;

namespace MelveTor.Settings
{
    [AttributeUsage(AttributeTargets.Property)]
    public class SavePropertyAttribute : Attribute
    {

        private bool _SaveAttribute = true;
        public bool SaveAttribute { get { return _SaveAttribute; } }

        public SavePropertyAttribute(bool saveAttribute)
        {
            _SaveAttribute = saveAttribute;
        }
    }
}

/*
 * Marker attribute, allowed only on classes, that flags settings objects for deep copying; it
 * carries no data.
 */
using System;

namespace MelveTor.Settings
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DeepCopySettingsObjectAttribute : Attribute
    {
        public DeepCopySettingsObjectAttribute()
        {
        }
    }
}

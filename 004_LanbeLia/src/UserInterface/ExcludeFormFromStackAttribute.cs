/*
 * Marker attribute for classes only; it takes no arguments and carries no data.
 */
using System;

namespace LanbeLia.UserInterface
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExcludeFormFromStackAttribute : System.Attribute
    {
        public ExcludeFormFromStackAttribute()
        {
        }
        
    }
}

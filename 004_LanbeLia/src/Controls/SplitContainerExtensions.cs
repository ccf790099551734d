/*
 * Sets a SplitContainer's splitter distance, ignoring any InvalidOperationException from the
 * assignment so the previous distance stays in place.
 */
using System;
using System.Windows.Forms;

namespace LanbeLia.Controls
{
    public static class SplitContainerExtensions
    {
        public static void SetSplitterDistanceSafely(this SplitContainer splitContainer, int distance)
        {
            try
            {
                splitContainer.SplitterDistance = distance;
            }
            catch (InvalidOperationException) { }
        }
    }
}

using System;
using System.ComponentModel;
using System.Reflection;

namespace MelveTor.Tools
{
   public class BRALANORBackgroundWorker : BackgroundWorker
   {
      private object _Parent;
      public BRALANORBackgroundWorker()
         : this(null)
      {
      }
      /// <summary>
      /// Provide a parent control, or anything with a bool IsDisposed property, to be checked prior to calling its RunWorkerCompleted.
      /// </summary>
      /// <param name="parentControl">Instance Reference to Control</param>
      public BRALANORBackgroundWorker(object parentControl)
         :base()
      {
         this._Parent = parentControl;
      }

      /// <summary>
      /// Completion handlers are skipped once the parent reports IsDisposed, so they never touch a
      /// disposed control. A parent without an IsDisposed property gets the event as usual.
      /// </summary>
      protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
      {
         if (this._Parent != null)
         {
            Type parentControlType = this._Parent.GetType();
            PropertyInfo isDisposedPropertyInfo = parentControlType.GetProperty("IsDisposed");
            if (isDisposedPropertyInfo != null)
            {
               bool isDisposed = DataTools.ToType<bool>(isDisposedPropertyInfo.GetValue(this._Parent, null));
               if (isDisposed)
               {
                  return;
               }
            }
         }

         base.OnRunWorkerCompleted(e);
      }
   }
}

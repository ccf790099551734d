using System;
using System.Reflection;

namespace MelveTor.Viewer.Base {
   public class BRALANORFormViewerBase : Interfaces.IViewer {
      #region Implementation of IViewer
      private IBSAFormViewer _BRALANORFormViewer;
      /// <summary>
      /// Gets the form viewer.
      /// </summary>
      /// <value>The form viewer.</value>
      public IBSAFormViewer BRALANORFormViewer {
         get { return _BRALANORFormViewer; }
      }

      /// <summary>
      /// SetValidatorError is found by reflection on the viewer's runtime type. A viewer without
      /// that public method ignores the error. If the method throws, Invoke wraps the exception in
      /// TargetInvocationException.
      /// </summary>
      public void AddWebValidatorError(Object control, string errorMessage) {
         if(BRALANORFormViewer == null) return;
         Type rvType = BRALANORFormViewer.GetType();
         MethodInfo miSetValidatorError = rvType.GetMethod("SetValidatorError");
         if(miSetValidatorError == null) return;
         miSetValidatorError.Invoke(BRALANORFormViewer, new Object[] { control, errorMessage });
      }

      private bool _IsPostBack;
      /// <summary>
      /// Gets a value indicating whether this instance is post back.
      /// </summary>
      public bool IsPostBack {
         get { return _IsPostBack; }
         set {
            if(_IsPostBack == value) return;
            _IsPostBack = value;
         }
      }

      private ViewerType _ViewerType;
      /// <summary>
      /// Gets the type of the viewer.
      /// </summary>
      public ViewerType ViewerType {
         get { return _ViewerType; }
      }

      public BRALANORFormViewerBase(IBSAFormViewer bralanorFormViewer) {
         this._BRALANORFormViewer = bralanorFormViewer;
      }

      /// <summary>
      /// Called when [view loaded].
      /// </summary>
      public virtual void OnViewLoaded() { }

      /// <summary>
      /// Gets the control.
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="controlName">Name of the control.</param>
      /// <returns></returns>
      public virtual T GetControl<T>(string controlName) {
         // Requires a viewer. With a null one, this throws NullReferenceException.
         return BRALANORFormViewer.GetControl<T>(controlName);
      }

      /// <summary>
      /// Sets the type of the viewer.
      /// </summary>
      /// <param name="viewerType">Type of the viewer.</param>
      public void SetRecordViewerType(ViewerType viewerType) {
         // ViewerType stays at the enum's zero value until this is called.
         this._ViewerType = viewerType;
      }

      public virtual void SetupBinding() { }
      #endregion
   }
}

using System;
using System.Data;
using System.Reflection;
using MelveTor.RecordManagement;

namespace MelveTor.Viewer.Base {
   /// <summary>
   /// Wraps an IRecordView that may be null. With no view, members return null or default and
   /// AddWebValidatorError does nothing.
   /// </summary>
   public class RecordViewerBase : Interfaces.IViewer {
      #region Implementation of IViewer
      /// <summary>
      /// Gets the <see cref="DisplayMessage" />.
      /// </summary>
      /// <value>The <see cref="DisplayMessage" />.</value>
      public Interfaces.IDisplayMessage DisplayMessage {
         // Returns null when the view does not implement IDisplayMessage.
         get { return RecordView == null || !(RecordView is Interfaces.IDisplayMessage) ? null : RecordView as Interfaces.IDisplayMessage; }
      }

      /// <summary>
      /// Gets the <see cref="DataSet" />.
      /// </summary>
      /// <value>The <see cref="DataSet" />.</value>
      public DataSet DataSet {
         get { return RecordView == null ? null : RecordView.DataSet; }
      }

      public void AddWebValidatorError(Object control, string errorMessage) {
         if(RecordView == null) return;
         Type rvType = RecordView.GetType();
         // The method is looked up by name on the view's runtime type. Views that lack it silently
         // drop the error.
         MethodInfo miSetValidatorError = rvType.GetMethod("SetValidatorError");
         if(miSetValidatorError == null) return;
         miSetValidatorError.Invoke(RecordView, new Object[] { control, errorMessage });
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
      private IRecordView _RecordView;
      /// <summary>
      /// Gets the record view.
      /// </summary>
      public IRecordView RecordView {
         get { return _RecordView; }
      }

      private ViewerType _ViewerType;
      /// <summary>
      /// Gets the type of the viewer.
      /// </summary>
      public ViewerType ViewerType {
         get { return _ViewerType; }
      }

      public RecordViewerBase(IRecordView recordView) {
         this._RecordView = recordView;
         // The handler routes the view's SetupBindings event to the overridable SetupBinding.
         // While subscribed, the view holds a reference to this viewer.
         if(RecordView != null)
            RecordView.SetupBindings += RecordView_SetupBindings;
      }

      void RecordView_SetupBindings(object sender, EventArgs e) {
         this.SetupBinding();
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
         // For reference types, default(T) is null, so callers must handle a missing view.
         if(RecordView == null) return default(T);
         return RecordView.GetControl<T>(controlName);
      }

      /// <summary>
      /// Sets the type of the viewer.
      /// </summary>
      /// <param name="viewerType">Type of the viewer.</param>
      public void SetRecordViewerType(ViewerType viewerType) {
         this._ViewerType = viewerType;
      }

      public virtual void SetupBinding() { }
      #endregion
   }
}

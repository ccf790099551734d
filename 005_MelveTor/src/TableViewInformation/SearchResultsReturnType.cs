namespace MelveTor.TableViewInformation {
   /// <summary>
   /// Outcome of a record search as handed back to its caller. The flags are set independently and
   /// nothing here keeps them consistent with SelectedKey or SelectedRow.
   /// </summary>
   public class SearchResultsReturnType {
      private bool _UserClearedField;
      /// <summary>
      /// Gets or sets a value indicating whether [user cleared field].
      /// </summary>
      /// <value><c>true</c> if [user cleared field]; otherwise, <c>false</c>.</value>
      public bool UserClearedField {
         get { return _UserClearedField; }
         set {
            if(_UserClearedField == value) return;
            _UserClearedField = value;
         }
      }
      private bool _UserCancelledSearch;
      /// <summary>
      /// Gets or sets a value indicating whether [user cancelled search].
      /// </summary>
      /// <value><c>true</c> if [user cancelled search]; otherwise, <c>false</c>.</value>
      public bool UserCancelledSearch {
         get { return _UserCancelledSearch; }
         set {
            if(_UserCancelledSearch == value) return;
            _UserCancelledSearch = value;
         }
      }
      private bool _RecordSelected;
      /// <summary>
      /// Gets or sets a value indicating whether [record selected].
      /// </summary>
      /// <value><c>true</c> if [record selected]; otherwise, <c>false</c>.</value>
      public bool RecordSelected {
         get { return _RecordSelected; }
         set {
            if(_RecordSelected == value) return;
            _RecordSelected = value;
         }
      }
      private object _SelectedKey;
      /// <summary>
      /// Gets or sets the selected key.
      /// </summary>
      /// <value>The selected key.</value>
      public object SelectedKey {
         get { return _SelectedKey; }
         set {
            // For object, == compares references, so an equal boxed value held in a different
            // instance still replaces the stored one.
            if(_SelectedKey == value) return;
            _SelectedKey = value;
         }
      }
      private object _SortColumnValue;
      public object SortColumnValue {
         get { return _SortColumnValue; }
         set {
            if(_SortColumnValue == value) return;
            _SortColumnValue = value;
         }
      }
      private System.Data.DataRow _SelectedRow;
      /// <summary>
      /// Gets or sets the selected row.
      /// </summary>
      /// <value>The selected row.</value>
      public System.Data.DataRow SelectedRow {
         get { return _SelectedRow; }
         set {
            if(_SelectedRow == value) return;
            _SelectedRow = value;
         }
      }
      private bool _EditRequestClicked;
      /// <summary>
      /// Gets or sets a value indicating whether [edit request clicked].
      /// </summary>
      /// <value><c>true</c> if [edit request clicked]; otherwise, <c>false</c>.</value>
      public bool EditRequestClicked {
         get { return _EditRequestClicked; }
         set {
            if(_EditRequestClicked == value) return;
            _EditRequestClicked = value;
         }
      }
      public SearchResultsReturnType() {
         // A new result reports no selection, and SelectedKey, SortColumnValue and SelectedRow
         // start null.
         this.RecordSelected = false;
      }
   }
}

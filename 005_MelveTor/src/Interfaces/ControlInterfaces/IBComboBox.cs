/*
 * Combo box abstraction with selection by index or by text, an item count, visibility, and methods
 * that clear items or add them singly or as an array. AssociatedLabelId is read-only.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBComboBox
    {
		#region Properties

		string AssociatedLabelId { get; }
        bool IndexBased { get; set; }
        int SelectedIndex { get; set; }
        int ItemCount { get; }
		bool Visible { get; set; }
		string SelectedText { get; set; }

        #endregion

        #region Methods

        void ClearItems();
		void AddRange(string[] values);
		void AddItem(string values);
		void SetSelectedItem(string value);

        #endregion
    }
}

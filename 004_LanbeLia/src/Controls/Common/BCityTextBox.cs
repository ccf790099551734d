using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelveTor.Data.ZipCode;
using LanbeLia.Controls.Base;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// City entry box. When the form commits data, it trims the text and, if enabled, fills in the
	/// zip and state controls from a lookup.
	/// </summary>
	public class BCityTextBox : BTextBox
	{
		#region Properties

		/// <summary>
		/// Flag signifying that all validation is turned off.
		/// </summary>
		private bool _OverrideTurnOffValidation = false;
		/// <summary>
		/// Gets/Sets a flag signifying that all validation is turned off.
		/// </summary>
		[DefaultValue( false )]
		public bool OverrideTurnOffValidation
		{
			get
			{
				return _OverrideTurnOffValidation;
			}
			set
			{
				if ( _OverrideTurnOffValidation == value ) {
					return; // No change
				}
				_OverrideTurnOffValidation = value;

				// The override takes priority over the application setting, so the effective flag
				// is recomputed here.
				SetValidation();
			}
		}

		/// <summary>
		/// Reference to the state control.
		/// </summary>
		private Control _StateControl = null;
		/// <summary>
		/// Gets/Sets a reference to the state control.
		/// </summary>
		[DefaultValue( null )]
		public Control StateControl
		{
			get
			{
				return _StateControl;
			}
			set
			{
				if ( _StateControl == value ) {
					return; // No change
				}
				_StateControl = value;
			}
		}

		/// <summary>
		/// Reference to the zip control.
		/// </summary>
		private Control _ZipControl = null;
		/// <summary>
		/// Gets/Sets the zip control.
		/// </summary>
		[DefaultValue( null )]
		public Control ZipControl
		{
			get
			{
				return _ZipControl;
			}
			set
			{
				if ( _ZipControl == value ) {
					return; // No change
				}
				_ZipControl = value;
			}
		}

		/// <summary>
		/// Gets/Sets the text of the control.
		/// </summary>
		public override String Text
		{
			get
			{
				return base.Text;
			}

			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Got/Sets a flag indicating that the City/State/Zip lookup and validation should be performed.
		/// </summary>
		[DefaultValue( true )]
		public bool DoValidateAndLookup
		{
			get
			{
				return _DoValidateAndLookup;
			}
			set
			{
				// This value can be overwritten by SetValidation when the control is created or
				// becomes visible.
				if ( _DoValidateAndLookup == value ) {
					return; // No change
				}
				_DoValidateAndLookup = value;
			}
		}

		#endregion

		#region Member Variables

		/// <summary>
		/// An instance of the zip code class.
		/// </summary>
		private LanbeLia.Tools.ZipCodeTools zipTools = new LanbeLia.Tools.ZipCodeTools();
		/// <summary>
		/// Flag indicating that the City/State/Zip lookup and validation should be performed.
		/// </summary>
		private bool _DoValidateAndLookup = true;
		#endregion

		#region Event Handlers

		/// <summary>
		/// Handle the control creation event.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			zipTools = new LanbeLia.Tools.ZipCodeTools();
			// City text is limited to 25 characters.
			this.MaxLength = 25;
			SetValidation();
		}

		/// <summary>
		/// Handle the visible change event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnVisibleChanged( EventArgs e )
		{
			base.OnVisibleChanged( e );
			// The handler is removed before it is added again because this runs on every
			// visibility change. Without the removal, each show would subscribe it once more and
			// the lookup would run several times.
			if ( TopLevelControl != null ) {
				if ( !DesignMode ) {
					if ( TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm ) {
						SetValidation();
						(TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).CommitControlData -= new LanbeLia.Dialog.Base.CommitControlDataEvent( CityTextBox_CommitControlData );
						(TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent( CityTextBox_CommitControlData );
					}
				}
			}
		}

		/// <summary>
		/// Handle the commit control data event.
		/// </summary>
		/// <param name="previousValue">Reference to the previous data.</param>
		/// <param name="control">Reference to this control.</param>
		/// <param name="e">Event arguments.</param>
		void CityTextBox_CommitControlData( object previousValue, Control control, CancelEventArgs e )
		{
			// The form raises this event for every control, so only commits for this box are
			// handled.
			if ( !control.Equals( this ) ) {
				return;
			}
			if ( !String.IsNullOrEmpty( Text ) ) {
				Text = Text.Trim();
			}
			// Empty text, or text that is only whitespace once trimmed, skips the lookup, and so
			// does a disabled lookup.
			if ( String.IsNullOrEmpty( Text ) || !_DoValidateAndLookup ) {
				return;
			}
			if ( !Validate() ) {
				// Setting Cancel stops the form from committing this control's data.
				e.Cancel = true;
				return;
			}
			DoLookup();
		}
		#endregion

		#region Protected/Private Methods

		/// <summary>
		/// Set the validation flags.
		/// </summary>
		private void SetValidation()
		{
			// The settings are not loaded yet, so the current flag is left unchanged until a later
			// call.
			if ( LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings == null ) {
				return; // Not yet set
			}
			if ( OverrideTurnOffValidation ) {
				_DoValidateAndLookup = false;
				return;
			}
			_DoValidateAndLookup = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.UseCityStateZipValidation;
		}

		/// <summary>
		/// Perform a lookup of the zip/city/state data.
		/// </summary>
		private void DoLookup()
		{
			if ( _ZipControl == null || _StateControl == null ) {
				return; // No controls to do a lookup with
			}
			// The lookup is skipped when the zip box uses the Canadian mask.
			if ( ZipControl != null && (ZipControl is BZipTextBox) && (ZipControl as BZipTextBox).IsCanadianMask == true ) {
				return;
			}
			ZipCode zip = zipTools.DoLookup( _ZipControl.Text, Text, _StateControl.Text, LanbeLia.Tools.ZipCodeTools.ZipChange.City );
			// When no match is found, the city text is cleared.
			if ( zip == null ) {
				Text = "";
				return;
			}
			_ZipControl.Text = zip.Zip;
			// ForceCaps upper-cases both the city and the state taken from the lookup.
			if ( LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps ) {
				Text = zip.City.ToUpper();
				_StateControl.Text = zip.State.ToUpper();
			}
			else {
				Text = zip.City;
				_StateControl.Text = zip.State;
			}
			// If either the zip or the state control comes after this box in tab order, focus
			// moves to whichever of the two has the higher TabIndex.
			if ( _ZipControl.TabIndex > this.TabIndex || _StateControl.TabIndex > this.TabIndex ) {
				if ( _ZipControl.TabIndex > _StateControl.TabIndex ) {
					_ZipControl.Focus();
				}
				else {
					_StateControl.Focus();
				}
			}
		}

		/// <summary>
		/// Validate that there is the proper data in the zip/state controls to do a lookup.
		/// </summary>
		/// <returns>Returns true when ok, false if not.</returns>
		private bool Validate()
		{
			if ( _ZipControl == null || _StateControl == null ) {
				return true; // No controls to validate
			}
			return true;
		}
		#endregion
	}
}

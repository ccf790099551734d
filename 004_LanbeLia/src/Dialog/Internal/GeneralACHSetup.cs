/*
 * Edits a persistent object's ACH settings. The combo box is filled with ACH ID type names, and
 * four text boxes plus the combo are linked to named fields of the object. Closing is refused
 * until the ACH ID number validates for the chosen type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MelveTor;

namespace LanbeLia.Dialog.Internal
{
    public partial class GeneralACHSetup : LanbeLia.Dialog.Base.PersistentForm
    {

        public GeneralACHSetup(MelveTor.Interfaces.IPersistent persistObject)
            : base(persistObject)
		{    
            InitializeComponent();

            ShowAuditButton = false;
            ShowViewChanges = false;
            AlwaysSave = true;
      		
            SetupDialog();
		}

		#region Setup Methods

        private void SetupDialog()
		{
            cbACHIDType.Items.Clear();
            cbACHIDType.Items.AddRange(ACHIDTypeStrings.GetArray());

            // The combo is switched to index-based so the selected position is what counts.
            // OnClosing casts that same index to ACHIDType, so the order of GetArray must line up
            // with the enum.
            cbACHIDType.IndexBased = true;
            cbACHIDType.SelectedIndex = 0;
		}

        #endregion

		#region Binding Routines

        public override void SetupBinding()
		{
			base.SetupBinding();

            // Local controls
            AddObjectLink(tbACHID, "achIDNum", 14);
            AddObjectLink(tbDiscretionaryData, "achDiscretionaryData", 20);
            AddObjectLink(tbEntryDescription, "achEntryDescription", 10);
            AddObjectLink(tbMunicipalityName, "achUnitName", 16);
            AddObjectLink(cbACHIDType, "achIDType");
        }

        #endregion

        #region Event Handlers

        protected override void OnClosing(CancelEventArgs e)
        {
            var tmpACHType = (ACHIDType)cbACHIDType.SelectedIndex;
            var check = MelveTor.Processes.ACH.ACHTools.ValidateACHIDNumber(tbACHID.Text, tmpACHType);
            if (!check.Success)
            {
                var message = check.Message;
                var title = "Error";
                var balloon = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                    balloon.Format(tbACHID, 
                        LanbeLia.UserInterface.BalloonTipType.MessageBalloon, title, message,
                        LanbeLia.UserInterface.BalloonAlignment.BottomRight, 
                        LanbeLia.UserInterface.BalloonTipIcon.Error);
                    balloon.Show();

                // Cancelling keeps the dialog open, with the error balloon pointing at the ID box.
                // base.OnClosing still runs and receives e.Cancel already set.
                e.Cancel = true;
            }
            
            // Default behavior
            base.OnClosing(e);
        }

		#endregion
    }
}

/*
 * Runs the ACH settings child form. The constructor builds the designer controls, fills the ID
 * type list, then links each field to a named setting through AddObjectLink. When the base form
 * runs its closing check, the ACH ID number is validated against the selected type; on failure an
 * error balloon points at the ID box and false is returned.
 */
using System.Windows.Forms;
using LanbeLia.Controls;
using MelveTor;
using LanbeLia;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor.Interfaces;
using MelveTor.Processes.ACH;

namespace LanbeLia.Dialog.Internal
{
    /// <summary>
    /// Edits the general ACH settings and validates the ACH ID number against the
    /// selected ACH ID type before the form closes.
    /// </summary>
    public partial class GeneralACHSetupChildForm : PersistentChildForm
    {
        #region [ Members ]

        /// <summary>
        /// Chains to the main constructor with no persistent view.
        /// </summary>
        private GeneralACHSetupChildForm()
            : this(null)
        {
        }

        public GeneralACHSetupChildForm(IPersistentView persistentView)
            : base(persistentView)
        {
            // InitializeComponent must run first, because SetupDialog fills and links the controls
            // it creates.
            InitializeComponent();
            SetupDialog();
        }

        private void SetupDialog() 
        {
            // ACHIDTypes:
            cbACHIDType.Items.Clear();
            cbACHIDType.Items.AddRange(ACHIDTypeStrings.GetArray());
            // Replaces the designer's IndexBased = false once the items are loaded; index 0 picks
            // the first type.
            cbACHIDType.IndexBased = true;
            cbACHIDType.SelectedIndex = 0;
                        
            SetupControlBindings();
        }

        private void SetupControlBindings()
        {
            AddObjectLink(tbACHID, "achIDNum", 14);
            AddObjectLink(tbDiscretionaryData, "achDiscretionaryData", 20);
            AddObjectLink(tbEntryDescription, "achEntryDescription", 10);
            AddObjectLink(tbMunicipalityName, "achUnitName", 16);
            AddObjectLink(cbACHIDType, "achIDType");
        }

        protected override bool OnPersistentChildFormClosing()
        {
            // The cast relies on the item order from ACHIDTypeStrings.GetArray matching the
            // ACHIDType numbering.
            var achIDType = (ACHIDType)cbACHIDType.SelectedIndex;

            var error =  ACHTools.ValidateACHIDNumber(tbACHID.Text, achIDType);

            if (!error.Success)
            {
                // Give the user an error message.
                string tipText = error.Message;
                string headerText = "Error";
                var tip = BalloonTip.GetBallonTip();
                tip.Format(tbACHID, BalloonTipType.MessageBalloon, headerText, tipText,
                    BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                tip.Show();

                // False reports a failed closing check to the base class.
                return false;
            }

            return true;
        }
        #endregion
    }
}

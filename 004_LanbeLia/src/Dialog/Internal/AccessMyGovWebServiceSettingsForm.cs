/*
 * Edits the settings for an alternate web service address and a manually set unit ID, held in the
 * application database settings that are passed to the base form. SetupBinding first runs the base
 * setup, then links each input's Enabled property to its checkbox's Checked property, and links
 * each of the four controls to a named setting.
 */
namespace LanbeLia.Dialog.Internal
{
    public partial class AccessMyGovWebServiceSettingsForm : LanbeLia.Dialog.Base.PersistentForm
    {
        public AccessMyGovWebServiceSettingsForm()
            : base(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings)
        {
            InitializeComponent();
        }

        public override void SetupBinding()
        {
            base.SetupBinding();

            LanbeLia.UserInterface.ControlTools.AddObjectLink(tbAlternateAddress, "Enabled", "Checked", ckUseAlternate);
            LanbeLia.UserInterface.ControlTools.AddObjectLink(nbUnitId, "Enabled", "Checked", ckManualUnitId);

            AddObjectLink(ckUseAlternate, "UseAlternateAccessMyGovWebService");
            AddObjectLink(tbAlternateAddress, "AlternateAccessMyGovWebServiceAddress");
            AddObjectLink(ckManualUnitId, "UseManualAccessMyGovWebUnitId");
            AddObjectLink(nbUnitId, "ManualAccessMyGovWebUnitId");
        }
    }
}

/*
 * Collects how a workflow denial should proceed: cancel the record permanently or send it back to
 * one of the levels passed in, plus a required brief reason and optional notes. The caller shows
 * the form and reads Settings afterward, which copies the controls into a new Options object.
 * OnLoad fills the level list from the dictionary, and OnClosing refuses an OK close until a
 * reason is entered.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using MelveTor.Tools;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.WorkFlow
{
    /// <summary>
    /// Form that is used to see if this node should be denied or just sent back to a certain level.
    /// </summary>
    public partial class WorkFlowDenialOptionsForm : Dialog.Base.BRALANORForm
    {
        #region Private Properties
        /// <summary>
        /// Level ID to display name; the names are shown in the combo and mapped back to IDs by
        /// SelectedLevel.
        /// </summary>
        private Dictionary<long, string> dictPreviousLevels;
        #endregion

        public class Options
        {
            public bool PermanentDeny;
            public string BriefReason = string.Empty;
            public string Notes = string.Empty;
            /// <summary>
            /// -1 means no previous level was chosen, as when permanent deny is selected.
            /// </summary>
            public long PreviousLevelID = -1;
        }

        public string PermanentlyCancelText
        {
            get { return this.rbDeny.Text; }
            set { this.rbDeny.Text = value; }
        }

        public Options Settings
        {
            get
            {
                Options options = new Options();
                options.BriefReason = this.tbBriefReason.Text;
                options.Notes = this.tbNotes.Text;
                options.PermanentDeny = this.rbDeny.Checked;
                options.PreviousLevelID = SelectedLevel;
                return options;
            }
        }

        public long SelectedLevel
        {
            get
            {
                // Finds the key whose name equals the selected combo text, e.g. {5:"Manager",
                // 9:"Director"} with "Director" selected gives 9; if two levels share a name, the
                // first one enumerated wins. Returns -1 when deny is selected, no dictionary was
                // given, or no name matches.
                if (this.rbPrevious.Checked && this.dictPreviousLevels != null)
                    foreach (var level in this.dictPreviousLevels)
                    {
                        if (level.Value == this.comboPreviousLevel.SelectedItem.GetString())
                        {
                            return level.Key;
                        }
                    }

                return -1;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dictLevels">A list of work flow levels the user can go back to</param>
        public WorkFlowDenialOptionsForm(Dictionary<long, string> dictLevels, bool hideLevels)
        {
            InitializeComponent();

            this.dictPreviousLevels = dictLevels;

            // A zero-height first row collapses the options panel, leaving only the reason and
            // notes.
            if(hideLevels)
                this.tableLayoutPanel.RowStyles[0].Height = 0;

            this.tbBriefReason.MaxLength = 49;

            // Deny is the default choice; OnLoad switches to sending back when any level exists.
            this.rbDeny.Checked = true;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // The close is cancelled and DialogResult reset first, so a missing reason keeps
                // the form open; both are restored only once the reason is non-empty.
                this.DialogResult = DialogResult.None;

                e.Cancel = true;

                if (string.IsNullOrEmpty(this.tbBriefReason.Text))
                {
                    BalloonTip.Show(this.tbBriefReason, "Error", "You must enter a reason.");
                    return;
                }

                e.Cancel = false;
                this.DialogResult = DialogResult.OK;
            }

            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (ControlTools.DesignMode())
                return;

            this.comboPreviousLevel.Items.Clear();
            foreach (var node in this.dictPreviousLevels.Values)
                this.comboPreviousLevel.Items.Add(node);

            // With at least one level, the first is preselected and send-back becomes the default,
            // overriding the constructor's deny choice.
            if (this.comboPreviousLevel.Items.Count > 0)
            {
                this.comboPreviousLevel.SelectedIndex = 0;
                this.rbPrevious.Checked = true;
            }

            // Keeps the level combo enabled only while send-back is checked.
            this.comboPreviousLevel.DataBindings.Add(new Binding("Enabled", this.rbPrevious, "Checked"));

            this.tbBriefReason.Select();
            this.tbBriefReason.Focus();
        }
    }
}

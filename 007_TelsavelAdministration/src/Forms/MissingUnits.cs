using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace Telsavel.Administration.Forms
{
    /// <summary>
    /// Lists the units that the recovery of missing units created.
    /// </summary>
    public class MissingUnits : BRALANORForm
    {
        private ListBox lbUnits;
        private BButton btnOk;

        public MissingUnits(List<string> unitNames)
        {
            this.lbUnits = new ListBox();
            this.btnOk = new BButton();
            this.SuspendLayout();
            // With all four anchors the list grows with the form, while the button below stays
            // pinned to the lower right corner.
            this.lbUnits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbUnits.Location = new Point(12, 12);
            this.lbUnits.Size = new Size(360, 290);
            // Items are copied from the list once, so later changes to unitNames do not show in
            // the box; a null list throws here.
            this.lbUnits.Items.AddRange(unitNames.ToArray());
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(296, 312);
            this.btnOk.Size = new Size(76, 23);
            this.btnOk.Text = "&OK";
            // When shown with ShowDialog, OK closes the form with DialogResult.OK, and
            // AcceptButton makes Enter do the same.
            this.btnOk.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(384, 347);
            this.Controls.Add(this.lbUnits);
            this.Controls.Add(this.btnOk);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Created Units";
            this.ResumeLayout(false);
        }
    }
}

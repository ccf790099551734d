/*
 * Supplies Windows Forms designer snap lines by adding fixed inset lines to the base list, with a
 * GroupPanel's top line depending on whether it has header text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;

namespace LanbeLia.Controls
{
    public class GroupPanelDesigner : ParentControlDesigner
    {
        public override IList SnapLines
        {
            get
            {
                ArrayList snapLines = base.SnapLines as ArrayList;
                bool hasHeader = false;

                if(this.Control is GroupPanel)
                {
                    GroupPanel pnl = this.Control as GroupPanel;
                    if(pnl != null)
                    {
                        hasHeader = !string.IsNullOrEmpty(pnl.HeaderText);
                    }

                    // The top line sits at 24 pixels when HeaderText is non-empty and at 6
                    // otherwise; controls that are not a GroupPanel get no added top line.
                    if(hasHeader)
                    {
                        snapLines.Add(new SnapLine(SnapLineType.Top, 24));
                    }
                    else
                    {
                        //extend the snap height
                        snapLines.Add(new SnapLine(SnapLineType.Top, 6));
                    }
                }

                snapLines.Add(new SnapLine(SnapLineType.Left, 6));
                // Right and bottom lines sit 7 pixels in from the edges, so a 200-pixel-wide
                // control snaps at 193.
                snapLines.Add(new SnapLine(SnapLineType.Right, Control.Width - 7));
                snapLines.Add(new SnapLine(SnapLineType.Bottom, Control.Height - 7));
                return snapLines;
            }
        }
    }
}

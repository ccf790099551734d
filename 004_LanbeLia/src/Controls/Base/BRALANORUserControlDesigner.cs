/*
 * Adds baseline snap lines for a user control's child controls to the lines the base
 * ControlDesigner already reports, so the Windows Forms designer can align other controls to these
 * children.
 */
using System.Collections;
using LanbeLia.Controls.Common;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Collections.Generic;
using LanbeLia.UserInterface;
using System.Drawing.Design;

namespace LanbeLia.Controls.Base
{
    public class BRALANORUserControlDesigner : ControlDesigner
    {
        public override IList SnapLines
        {
            get
            {
                ArrayList snapLines = base.SnapLines as ArrayList;
                foreach (Control ctrl in this.Control.Controls)
                { 
                    // IsSubclassOf excludes the exact types, so only classes derived from Label,
                    // TextBoxBase or BLookupTextBox count. For Top 10 and Height 23 the baselines
                    // are 33, 27 and 28.
                    if (ctrl.GetType().IsSubclassOf(typeof(Label)))
                    {
                        snapLines.Add(new SnapLine(SnapLineType.Baseline, ctrl.Top + ctrl.Height)); 
                    }
                    else if (ctrl.GetType().IsSubclassOf(typeof(TextBoxBase)))
                    {
                        snapLines.Add(new SnapLine(SnapLineType.Baseline, ctrl.Top + ctrl.Height - 6));
                    }
                    else if (ctrl.GetType().IsSubclassOf(typeof(BLookupTextBox)))
                    {
                        snapLines.Add(new SnapLine(SnapLineType.Baseline, ctrl.Top + ctrl.Height - 5));
                    }
                }

                return snapLines;

            }
        }
    }
}

/*
 * Draws a one-pixel silver BLabel along the bottom of an owner control while Underline is true,
 * and detaches it when Underline turns false. The label and its SubControlHelper are created
 * together on first use. The helper gets MoveUnderline as its callback, and MoveUnderline sets the
 * label's visibility, width and position. The owner must be passed to the constructor before
 * Underline is set, because creating and moving the label both read it.
 */
using LanbeLia.Controls.Common;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace LanbeLia.Controls.Internal
{
    public class ControlUnderlineHelper
    {
        #region "Custom 2003 Style"
        private SubControlHelper _subControlHelper;

        public bool Underline
        {
            get
            {
                return _Underline;
            }
            set
            {
                // Setting the same value again does nothing, so a second true never builds a
                // second label.
                if (_Underline == value)
                    return;
                _Underline = value;
                if (value && labelUnderline == null)
                {
                    CreateUnderline();
                    // MoveUnderline can still hide the label again if the owner control is not
                    // visible.
                    labelUnderline.Visible = value;
                    MoveUnderline();
                }
                else if (!value && labelUnderline != null)
                {
                    RemoveUnderine();
                }

            }
        }
        private void RemoveUnderine()
        {
            if (labelUnderline == null)
                return;
            //detach
            if (labelUnderline.Parent != null)
            {
                // Detaching removes the line from the screen; clearing both fields lets a later
                // true build a fresh label and helper.
                labelUnderline.Parent.Controls.Remove(labelUnderline);
            }
            _subControlHelper = null;
            labelUnderline = null;
        }
        private void CreateUnderline()
        {
            if (labelUnderline == null)
            {
                labelUnderline = new BLabel();
                labelUnderline.AssociatedControl = null;
                labelUnderline.BackColor = System.Drawing.Color.Silver;
                labelUnderline.FlatStyle = System.Windows.Forms.FlatStyle.System;
                labelUnderline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                labelUnderline.ForeColor = System.Drawing.SystemColors.ControlText;
                labelUnderline.Location = new System.Drawing.Point(0, 20);
                labelUnderline.Name = "labelUnderline";
                labelUnderline.OverrideCustomBackColorWithDefault = true;
                labelUnderline.ReadOnly = false;
                labelUnderline.RequiredField = false;
                labelUnderline.Size = new System.Drawing.Size(120, 1);
                labelUnderline.TabIndex = 1;
                // The helper is handed MoveUnderline so it can reposition the label for the owner.
                _subControlHelper = new SubControlHelper(ownerControl,labelUnderline, new SubControlHelper.MoveControlDelegate(MoveUnderline));
                labelUnderline.Visible = false;
                labelUnderline.BringToFront();          
            }

        }
        private void MoveUnderline()
        {
            if (labelUnderline == null)
                return;
            // With Underline off, the label is only hidden, not removed.
            if (!_Underline) {
                if (labelUnderline.Visible)
                    labelUnderline.Visible = false;
                return;
            }

            // The underline follows the owner's visibility, so a hidden owner never shows a stray
            // line.
            if (!ownerControl.Visible)
            {
                labelUnderline.Visible = false;
                return;
            }
            if (!labelUnderline.Visible)
                labelUnderline.Visible = true;

            //we need to calculate a y position near the bottom of the ctonrol
            labelUnderline.Width = ownerControl.Width;
            // This is the screen position of the owner's client origin; it is later turned into
            // the parent's coordinates.
            Point sPoint = ownerControl.PointToScreen(new Point(ownerControl.ClientRectangle.X, ownerControl.ClientRectangle.Y));

            if (labelUnderline.Parent == null)
            {
                // If the helper still finds no parent, placement is skipped, but the label is
                // still brought to front.
                _subControlHelper.UpdateChildControlParent();
            }
            if (labelUnderline.Parent != null)
            {
                int height = ownerControl.Height;
                if (ownerControl.Parent != null)
                {
                    // This matches BToggleTextBox itself or any subclass of it.
                    if (ownerControl.Parent.GetType() == typeof(BToggleTextBox) || ownerControl.Parent.GetType().IsSubclassOf(typeof(BToggleTextBox)))
                    {
                        Graphics g = ownerControl.CreateGraphics();
                        SizeF szF = g.MeasureString("1", ownerControl.Font);
                        // Example: Height 20 and a measured height of 13.6 give (int)14.5 = 14, so
                        // excess is 6 and height becomes 13 + 3 = 16.
                        int excess = ownerControl.Height - (int)(szF.Height + .9);
                        height = (int)szF.Height + (excess / 2);
                    }
                }
                Point newPos = new Point(sPoint.X, sPoint.Y + height);
                // Screen coordinates are mapped into the label parent's client space so Location
                // is correct there.
                newPos = labelUnderline.Parent.PointToClient(newPos);
                labelUnderline.Location = new Point(newPos.X,newPos.Y);
            }
            labelUnderline.BringToFront();         
        }

        private BLabel labelUnderline ;
        private Control ownerControl;   
        private bool _Underline = false;
        #endregion
       /// <summary>
       /// The owner is stored here; no label exists until Underline is set to true.
       /// </summary>
       public ControlUnderlineHelper(Control control){
            this.ownerControl = control;
        }
    }
}

using System;
using System.Windows.Forms;
using MelveTor.RecordManagement;
using LanbeLia.Controls.Internal;
using System.Windows;
using MelveTor.Data;
using MelveTor;
using LanbeLia.Dialog.Base;
using MelveTor.Tools;
using LanbeLia.Controls.Common;

namespace LanbeLia.Tools
{
    /// <summary>
    /// Context menu item that adds a bound form field, described by its label or text, to the
    /// user's report favorites.
    /// </summary>
    public class AddToReportFavoritesMenuItem : MenuItem
    {
        private Control _ParentControl;
        /// <summary>
        /// The Control that this MenuItem is within
        /// </summary>
        public Control ParentControl
        {
            get { return _ParentControl; }
        }

        /// <summary>
        /// Creates a new instance of the AddToReportFavoritesMenuItem
        /// </summary>
        /// <param name="parentControl">The Parent Control of this instance</param>
        public AddToReportFavoritesMenuItem(Control parentControl)
            : base()
        {
            _ParentControl = parentControl;
            this.Name = "menuItemAddToReportFavorites";
            this.Text = "&Add To Report Favorites";
            this.Click += new EventHandler(menuItemAddToReportFavorites_Click);
        }

        /// <summary>
        /// Adds the description and databindings for the current field to the ReportFavoritesTable
        /// </summary>
        private void menuItemAddToReportFavorites_Click(object sender, EventArgs e)
        {
            //Save the control passed to ContextMenuStrip Opening
            Control ctrl = ParentControl;
            
            //Ensure that the Control is not null
            if (ParentControl == null) return;
            
            //String that is the Description of the Field being shown
            string description = string.Empty;

            //Label of the Control, Getting the attached label
            Label lbl = null;
            // Defaults to the control's own bindings; a label uses the bindings of the control it
            // is attached to.
            ControlBindingsCollection dataBindings = ParentControl.DataBindings;
                                                
            //if the currentControl is a type of IControlUsesAssociatedLabel
            if (ParentControl is IControlUsesAssociatedLabel)
            {
                //Use the label associated with the currentControl
                lbl = (ParentControl as IControlUsesAssociatedLabel).AssociatedLabel;
            }
            else if (ParentControl is BLabel)
            {
                BLabel blbl = ParentControl as BLabel;
                // A label with no attached control has no bindings to save, so the click is
                // ignored.
                if (blbl.AssociatedControl == null) return;

                dataBindings = blbl.AssociatedControl.DataBindings;
                lbl = ParentControl as Label;
            }
            
            // A non-empty associated label wins; otherwise the control's own text is used for
            // check boxes, radio buttons and labels, and the description stays empty for any other
            // control.
            if (lbl != null && !String.IsNullOrEmpty(lbl.Text))
            {
                //Description = the label associated with the currentControl
                description = lbl.Text;
            }
            else if (ParentControl is BCheckBox)
            {
                //Description = the Text of the CheckBox
                description = (ParentControl as BCheckBox).Text;
            }
            else if (ParentControl is BRadioButton)
            {
                //Description = the Text of the RadioButton
                description = (ParentControl as BRadioButton).Text;
            }
            else if (ParentControl is BLabel)
            {
                //Description = the Text of the Label
                description = (ParentControl as BLabel).Text;
            }
            
            //RecordType where this is Happening
            string recordType = string.Empty;
            Control parent = ParentControl.Parent;

            //Get Recordtype
            AddToReportFavoritesMenuItem.GetRecordTypeStringFromControl(ref recordType, ref parent);
            DatabaseFormLinker.UpdateReportFavoritesList(recordType, description, dataBindings);
        }

        /// <summary>
        /// Walks up the parent chain to the first record view or record child form and sets
        /// recordType to its record type name in title case. recordType is left unchanged when none
        /// is found or the record manager or table info is null. parent ends on the control where
        /// the search stopped, or null.
        /// </summary>
        public static void GetRecordTypeStringFromControl(ref string recordType, ref Control parent)
        {
            if (parent != null)
            {
                while (parent != null)
                {
                    if (parent is IRecordView)
                    {
                        RecordManagerBase rm = (parent as IRecordView).GetRecordManager();
                        if (rm == null || rm.TableInfo == null) break;
                        recordType = StringTools.ToTitleCase(rm.TableInfo.RecordTypeName);
                        break;
                    }
                    else if (parent is RecordChildForm)
                    {
                        if ((parent as RecordChildForm).RecordView == null) break;
                        RecordManagerBase rm = (parent as RecordChildForm).RecordView.GetRecordManager();
                        if (rm == null || rm.TableInfo == null) break;
                        recordType = StringTools.ToTitleCase(rm.TableInfo.RecordTypeName);
                        break;
                    }

                    // Reaching a record view always ends the search, even when it yields no record
                    // type.
                    parent = parent.Parent;
                }
            }
        }
    }
}

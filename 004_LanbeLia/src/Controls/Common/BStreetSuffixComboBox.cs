/*
 * A combo box limited to choosing from its list, filled with AddressPickListItems.StreetSuffixes
 * sorted by the default comparer once the control is created.
 */
using System;
using System.Collections.Generic;
using LanbeLia.UserInterface;
using System.Windows.Forms;
using System.ComponentModel;

namespace LanbeLia.Controls.Common
{
    public class BStreetSuffixComboBox : BComboBox
    {
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        #endregion

        public BStreetSuffixComboBox()
        {
        }

        #region Overrides

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // DropDownList prevents free typing, so only listed suffixes can be selected.
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            AddItems();
        }

        #endregion

        #region Add Items

        private void AddItems()
        {
            // Clearing first means each call replaces the list instead of adding to it.
            Items.Clear();

            List<object> tempAddresses = new List<object>();
            tempAddresses.AddRange(AddressPickListItems.StreetSuffixes);
            // List.Sort uses the default comparer, so the entries have to be comparable with each
            // other, or Sort throws InvalidOperationException.
            tempAddresses.Sort();

            Items.AddRange(tempAddresses.ToArray());
        }

        #endregion

        #region Designer Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

/*
 * Dialog with one button per pick list: title, division, office and two user fields. Each click
 * opens a modal PickListForm for that category on the admin database connection. The user-field
 * buttons and their pick list titles use the custom labels from the administration settings in
 * place of the fixed category strings.
 */
using System;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
namespace LanbeLia.UserManagement.Forms
{
    /// <summary>
    /// Form that allows the user to setup the pick lists for title, division, office and the user fields
    /// </summary>
    public partial class UserSetupLists : BRALANORForm
    {
        public UserSetupLists()
        {
            InitializeComponent();
            // Colons are removed from the stored labels, so "Region:" gives the button text
            // "Region...".
            btnUserField1.Text = ApplicationGlobal.AdministrationSettings.UserSetupUserField1.Replace(":", string.Empty).Trim() + "...";
            btnUserField2.Text = ApplicationGlobal.AdministrationSettings.UserSetupUserField2.Replace(":", string.Empty).Trim() + "...";
        }

        private void ShowPickList(PickListCategories pickListId)
        {
            // The default title is looked up in PickListCategoryStrings by the category's numeric
            // value.
            string formName = PickListCategoryStrings.Categories[(long)pickListId];

            // The user fields override that title with their custom label, which is trimmed but
            // keeps any colon.
            if (pickListId == PickListCategories.UserField1)
            {
                formName = ApplicationGlobal.AdministrationSettings.UserSetupUserField1.Trim();                
            }

            if (pickListId == PickListCategories.UserField2)
            {
                formName = ApplicationGlobal.AdministrationSettings.UserSetupUserField2.Trim();
            }

            // The using block disposes the pick list form once ShowDialog returns.
            using (PickListForm p = new PickListForm("AdminPickList", (long)pickListId, formName, 50, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
            {
                p.ShowDialog();
            }
        }

        private void btnTitle_Click(object sender, EventArgs e)
        {            
            ShowPickList(PickListCategories.Title);
        }

        private void btnDepartment_Click(object sender, EventArgs e)
        {
            ShowPickList(PickListCategories.Department);
        }

        private void btnOffice_Click(object sender, EventArgs e)
        {
            ShowPickList(PickListCategories.Office);
        }

        private void btnUserField1_Click(object sender, EventArgs e)
        {
            ShowPickList(PickListCategories.UserField1);
        }

        private void btnUserField2_Click(object sender, EventArgs e)
        {
            ShowPickList(PickListCategories.UserField2);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

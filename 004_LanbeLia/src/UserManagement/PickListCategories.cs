namespace LanbeLia.UserManagement
{
    /// <summary>
    /// This enum indicates which category a user is editing in the context in which it appearss.
    /// </summary>
    public enum PickListCategories
    {
        Title = 0,
        Department = 1,
        Office = 2,
        /// <summary>
        /// UserField1 and UserField2 share names with the AdminSystemSettings keys; keep both sets
        /// aligned when renaming.
        /// </summary>
        UserField1 = 3,
        UserField2 = 4,
        BusinessFranchise = 5,
        SaleTerms = 6,
        SaleVerifiedBy = 7
    }
}

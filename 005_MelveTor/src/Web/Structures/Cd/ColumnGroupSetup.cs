using System;

namespace MelveTor.Web.Structures.Cd
{
    /// <summary>
    /// The column groups of a grid, as GetColumnGroupsDto carries them.
    /// </summary>
    [Serializable]
    public class ColumnGroupSetup
    {
    }
}

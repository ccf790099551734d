/*
 * Base operation codes: SaveGenericDataSet is 1, and MaxOperation, 2000, is where each module's
 * operation enum starts.
 */
using System;
using MelveTor;
using Microsoft.SqlServer.Types;


namespace MelveTor.Web.Structures
{
  public static partial class FaWeb
    {
        #region "Enum Items"

        public enum BaseOperation
        {
            SaveGenericDataSet=1,
            MaxOperation=2000
        }



        #endregion


    }
    





}

// Typed DataSet AttachmentDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;

namespace MelveTor.DataSets
{
    [Serializable]
    public partial class AttachmentDataSet : DataSet
    {
        public AttachmentDataSet()
        {
            DataSetName = "AttachmentDataSet";
        }

    }
}

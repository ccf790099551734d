// Typed DataSet SiteSearchResultDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.Web.DataSets
{
    [Serializable]
    public partial class SiteSearchResultDataSet : DataSet
    {
        public SiteSearchResultDataSet()
        {
            DataSetName = "SiteSearchResultDataSet";
        }

    }
}

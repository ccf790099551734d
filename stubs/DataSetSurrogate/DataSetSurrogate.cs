// Stand-in for the DataSetSurrogate library, which no registry serves: a serializable carrier
// that takes a DataSet through a BinaryFormatter and rebuilds it, holding only the members that
// DataSetSerializer calls. It carries the schema and the rows as a DiffGram, so row states and
// original values survive the trip.
using System;
using System.Data;
using System.IO;

namespace BRALANORDataSetSurrogate
{
    [Serializable]
    public class DataSetSurrogate
    {
        private readonly string _Schema;
        private readonly string _DiffGram;

        public DataSetSurrogate(DataSet dataSet)
        {
            using (var schema = new StringWriter())
            using (var diffGram = new StringWriter())
            {
                dataSet.WriteXmlSchema(schema);
                dataSet.WriteXml(diffGram, XmlWriteMode.DiffGram);
                _Schema = schema.ToString();
                _DiffGram = diffGram.ToString();
            }
        }

        /// <summary>
        /// A new T with the carried rows; a T without tables of its own first takes the carried schema.
        /// </summary>
        public T ConvertToDataSet<T>() where T : DataSet, new()
        {
            var dataSet = new T();
            if (dataSet.Tables.Count == 0)
            {
                dataSet.ReadXmlSchema(new StringReader(_Schema));
            }
            dataSet.ReadXml(new StringReader(_DiffGram), XmlReadMode.DiffGram);
            return dataSet;
        }
    }
}

/*
 * Reads a CSV file embedded as a manifest resource in the executing assembly and yields each line
 * as an array of fields. Lines are read lazily as enumeration proceeds, and the reader is never
 * rewound.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Collections;

namespace RallaTia.AddressParser.Data
{ 
    internal class CsvReader : IEnumerable<string[]>, IDisposable
    { 
        private StreamReader _streamReader;
        public CsvReader(string resourceName){
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name must include the full default namespace and folder path, as in
            // "RallaTia.AddressParser.Data.CSV.UsCities.csv".
            Stream resourceStream = assembly.GetManifestResourceStream(resourceName);
            // GetManifestResourceStream returns null for an unknown name, and the StreamReader
            // constructor then throws ArgumentNullException.
            _streamReader = new StreamReader(resourceStream);
        }

        public IEnumerator<string[]> GetEnumerator()
        {
            // A second enumeration yields nothing, because the stream is already at its end.
            while (!_streamReader.EndOfStream)
            {
                string line = _streamReader.ReadLine();
                // Fields are split at every comma, and quotes get no special treatment.
                yield return line.Split(',');
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region IDisposable Members

        /// <summary>
        /// Disposing the StreamReader also closes the resource stream beneath it.
        /// </summary>
        public void Dispose()
        {
            if (_streamReader != null)
            {
                _streamReader.Dispose();
            }
        }

        #endregion
    }
}

/*
 * Declares an abstract attachment search manager and the result type its parcel-number lookup
 * returns. The manager only stores the two connection settings given to its constructor and
 * exposes them read-only. A result starts with an empty data set and an ErrorCode built from true.
 * Its path list is filled from the constructor arguments.
 */
using System.Collections.Generic;
using MelveTor.DataSets;

namespace MelveTor.Attachments
{
    public abstract class AttachmentSearchManager
    {
        /// <summary>
        /// Each subclass supplies the lookup; the base class holds no search logic.
        /// </summary>
        public abstract AttachmentSearchResult GetByParcelNumber(string parcelNumber);

        public MelveTor.Data.DatabaseConnectionInformation ConnectionInformation
        {
            get
            {
                return _ConnectionInformation;
            }
        }

        public MelveTor.Data.DatabaseConnectionInformation AdminConnectionInformation
        {
            get
            {
                return _AdminConnectionInformation;
            }
        }

        private MelveTor.Data.DatabaseConnectionInformation _ConnectionInformation;
        private MelveTor.Data.DatabaseConnectionInformation _AdminConnectionInformation;

        /// <summary>
        /// Both settings are stored exactly as passed, with no null check.
        /// </summary>
        public AttachmentSearchManager(MelveTor.Data.DatabaseConnectionInformation connectionInformation, MelveTor.Data.DatabaseConnectionInformation adminConnectionInformation)
        {
            _ConnectionInformation = connectionInformation;
            _AdminConnectionInformation = adminConnectionInformation;
        }
    }

    public class AttachmentSearchResult
    {
        public AttachmentDataSet DataSet
        {
            get
            {
                return _DataSet;
            }
        }

        /// <summary>Retrieves the first attachment path in the paths property (or string.Empty if there are none).</summary>
        public string AttachmentPath
        {
            get
            {
                if (AttachmentPaths.Count > 0)
                {
                    return AttachmentPaths[0];
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The live list is returned, so a caller that adds or removes entries also changes what
        /// AttachmentPath reports.
        /// </summary>
        public List<string> AttachmentPaths
        {
            get
            {
                return _AttachmentPaths;
            }
        }

        public ErrorCode ErrorCode
        {
            get
            {
                return _ErrorCode;
            }
        }

        private AttachmentDataSet _DataSet = new AttachmentDataSet();
        private List<string> _AttachmentPaths = new List<string>();
        /// <summary>
        /// Nothing in this class replaces this initial error code.
        /// </summary>
        private MelveTor.ErrorCode _ErrorCode = new ErrorCode(true);

        /// <summary>
        /// Paths keep argument order, and duplicates are kept. For example, ("a", "b") gives
        /// AttachmentPath "a", and no arguments gives an empty list.
        /// </summary>
        public AttachmentSearchResult(params string[] attachmentPaths)
        {
            foreach (string attachmentPath in attachmentPaths)
            {
                AttachmentPaths.Add(attachmentPath);
            }
        }
    }
}

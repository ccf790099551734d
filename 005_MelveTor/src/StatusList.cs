using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;

namespace MelveTor
{
    /// <summary>
    /// Used to provide a list of status codes that may also be serialized.
    /// </summary>
    [Serializable]
    public class StatusList
    {
        /// <summary>
        /// An empty status list (should not be modified)
        /// </summary>
        public static readonly StatusList Empty = new StatusList();

        /// <summary>
        /// Initializes an empty status list
        /// </summary>
        public StatusList()
        {
        }

        /// <summary>
        /// Initializes a status list with statuses to merge
        /// </summary>
        /// <param name="statusCodes"></param>
        public StatusList(IEnumerable<StatusCode> statusCodes)
        {
            // Every entry is counted, including empty ones.
            foreach (StatusCode code in statusCodes) AddStatusCode(code, false);
        }

        /// <summary>
        /// Initializes a status list with Success
        /// </summary>
        /// <param name="success"></param>
        public StatusList(bool success)
        {
            _Success = success;
        }

        /// <summary>
        /// Initializes a status list initialized from an error code
        /// </summary>
        /// <param name="errorCode"></param>
        public StatusList(ErrorCode errorCode)
        {
            // Success is not copied from errorCode. It turns false only if an Error entry is
            // added, so a failed code without messages yields a successful list. Entries with an
            // empty Message are skipped even when they have details.
            if (errorCode.MainErrorMessage != null && !string.IsNullOrEmpty(errorCode.MainErrorMessage.Message))
                AddStatusCode(new StatusCode(StatusType.Error, errorCode.Message, errorCode.MainErrorMessage.Details));

            foreach (var m in errorCode.Messages)
                if (!string.IsNullOrEmpty(m.Message)) AddStatusCode(new StatusCode(StatusType.Error, m.Message, m.Details));
        }

        /// <summary>
        /// Creates a copy of the supplied statuslist
        /// </summary>
        /// <param name="statusList"></param>
        /// <returns></returns>
        public static StatusList Create(StatusList statusList)
        {
            // Success is rebuilt from Error entries rather than copied, and the counts are
            // recounted. For example, a list made with StatusList(false) and no entries copies as
            // successful. Entries are shared instances.
            var nSl = new StatusList();
            nSl.Merge(statusList);
            return nSl;
        }

        /// <summary>
        /// Add statuses from an error code instance
        /// </summary>
        /// <param name="errorCode">Error code</param>
        public void AddErrorCode(ErrorCode errorCode)
        {
            // A failed code with no non-empty messages leaves Success and the counts unchanged.
            if (errorCode.Success) return;

            if (errorCode.MainErrorMessage != null && !string.IsNullOrEmpty(errorCode.MainErrorMessage.Message))
                AddStatusCode(new StatusCode(StatusType.Error, errorCode.Message, errorCode.MainErrorMessage.Details));

            foreach (var m in errorCode.Messages)
                if (!string.IsNullOrEmpty(m.Message)) AddStatusCode(new StatusCode(StatusType.Error, m.Message, m.Details));
        }

        /// <summary>
        /// Add a status only if an identical status doesn't already exist.
        /// </summary>
        /// <param name="statusType"></param>
        /// <param name="message"></param>
        /// <param name="details"></param>
        public void AddStatusIfNotExists(StatusType statusType, string message, string details = "")
        {
            var testStatus = new StatusCode(statusType, message, details);
            // Identity is the status type, message and details together.
            if (_UniqueStatuses.ContainsKey(testStatus)) return;
            AddStatusCode(testStatus);
        }

        /// <summary>
        /// Add a status
        /// </summary>
        /// <param name="statusCode"></param>
        /// <param name="dontCountEmptyStatus">If true, a status with empty message and details is added
        /// and may update success, but is not counted.</param>
        public void AddStatusCode(StatusCode statusCode, bool dontCountEmptyStatus = false)
        {
            // Only a NotSet status with empty message and details is dropped. A Success, Warning
            // or Error status with no text is still queued.
            if (statusCode.StatusType == StatusType.NotSet && string.IsNullOrEmpty(statusCode.Message) && string.IsNullOrEmpty(statusCode.Details))
                return; // Ignore empty status

            // Success only ever moves from true to false here; adding a success never restores it.
            if (statusCode.StatusType == StatusType.Error)
                Success = false;

            _Statuses.Enqueue(statusCode);
            // Duplicates are still queued. The dictionary records presence only, and its value is
            // always true.
            _UniqueStatuses[statusCode] = true;

            if (dontCountEmptyStatus && string.IsNullOrEmpty(statusCode.Message) && string.IsNullOrEmpty(statusCode.Details)) return;
            // NotSet entries are queued but raise no counter, so the three counts can sum to less
            // than Statuses.Length.
            switch (statusCode.StatusType)
            {
                case StatusType.Success:
                    _SuccessCount++;
                    break;
                case StatusType.Warning:
                    _WarningCount++;
                    break;
                case StatusType.Error:
                    _ErrorCount++;
                    break;
            }
        }

        /// <summary>
        /// Add a warning
        /// </summary>
        /// <param name="message"></param>
        public void AddWarning(string message)
        {
            AddWarning(message, string.Empty);
        }

        /// <summary>
        /// Add a warning
        /// </summary>
        /// <param name="message"></param>
        /// <param name="details"></param>
        public void AddWarning(string message, string details)
        {
            AddStatusCode(new StatusCode(StatusType.Warning, message, details));
        }

        /// <summary>
        /// Add an error
        /// </summary>
        /// <param name="message"></param>
        public void AddError(string message)
        {
            AddError(message, string.Empty);
        }

        /// <summary>
        /// Add an error
        /// </summary>
        /// <param name="message"></param>
        /// <param name="details"></param>
        public void AddError(string message, string details)
        {
            AddStatusCode(new StatusCode(StatusType.Error, message, details));
        }

        /// <summary>
        /// Add a success message
        /// </summary>
        /// <param name="message"></param>
        public void AddSuccess(string message)
        {
            AddSuccess(message, string.Empty);
        }

        /// <summary>
        /// Add a success message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="details"></param>
        public void AddSuccess(string message, string details)
        {
            AddStatusCode(new StatusCode(StatusType.Success, message, details));
        }

        /// <summary>
        /// Merge one status list into the other
        /// </summary>
        /// <param name="statusList"></param>
        /// <param name="dontCountEmptyStatus">If true, a status with empty message and details is added
        /// and may update success, but is not counted.</param>
        public void Merge(StatusList statusList, bool dontCountEmptyStatus = false)
        {
            // Statuses returns a snapshot array, so merging a list into itself ends after doubling
            // each entry. The source list's Success is not copied; only its Error entries make
            // this list fail.
            foreach (StatusCode code in statusList.Statuses) AddStatusCode(code, dontCountEmptyStatus);
        }

        /// <summary>
        /// Outputs all messages as a single string, separated by new lines.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (StatusCode statuscode in _Statuses)
            {
                // StatusCode.ToString already ends with "\n", so entries are separated by a blank
                // line.
                builder.Append(statuscode.ToString()); builder.Append("\n");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Status codes, in sequential order. Read only
        /// </summary>
        public StatusCode[] Statuses { get { return _Statuses.ToArray(); } }

        /// <summary>
        /// Not serialized: a serialized copy carries only Success and the counts.
        /// </summary>
        [NonSerialized] protected ConcurrentQueue<StatusCode> _Statuses = new ConcurrentQueue<StatusCode>();

        [NonSerialized]
        readonly ConcurrentDictionary<StatusCode, bool> _UniqueStatuses = new ConcurrentDictionary<StatusCode, bool>();

        /// <summary>
        /// Return a list of distinct status codes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ConcurrentDictionary<StatusCode, bool> UniqueStatuses
        {
            // This is the live dictionary, so changing it changes what AddStatusIfNotExists treats
            // as existing.
            get { return _UniqueStatuses; }
        }

        private bool _Success = true;

        /// <summary>
        /// Success indicator. Defaults to true.
        /// </summary>
        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }

        private int _SuccessCount = 0;

        /// <summary>
        /// Number of successes in list
        /// </summary>
        public int SuccessCount
        {
            get { return _SuccessCount; }
            // The counts can be set freely and then no longer match the entries.
            set { _SuccessCount = value; }
        }

        private int _WarningCount = 0;

        /// <summary>
        /// Number of warnings in list
        /// </summary>
        public int WarningCount
        {
            get { return _WarningCount; }
            set { _WarningCount = value; }
        }

        private int _ErrorCount = 0;

        /// <summary>
        /// Number of errors in list
        /// </summary>
        public int ErrorCount
        {
            get { return _ErrorCount; }
            set { _ErrorCount = value; }
        }
    }

    /// <summary>
    /// Describes a status that can be added to a status list
    /// </summary>
    public class StatusCode : IEquatable<StatusCode>
    {
        /// <summary>
        /// Represents an empty status code (should not be modified)
        /// </summary>
        public static readonly StatusCode Empty = new StatusCode();

        public bool Equals(StatusCode other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Equality includes the status type, so the same text as a warning and as an error are
            // different entries.
            return _StatusType == other._StatusType && string.Equals(_Message, other._Message) && string.Equals(_Details, other._Details);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((StatusCode)obj);
        }

        /// <summary>
        /// The hash is built from mutable fields. A StatusCode changed after being added stays
        /// filed under its old hash in UniqueStatuses.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (int)_StatusType;
                hashCode = (hashCode * 397) ^ (_Message != null ? _Message.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_Details != null ? _Details.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(StatusCode left, StatusCode right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(StatusCode left, StatusCode right)
        {
            return !Equals(left, right);
        }

        private StatusType _StatusType;

        /// <summary>
        /// Message severity type
        /// </summary>
        public StatusType StatusType
        {
            get { return _StatusType; }
            set { _StatusType = value; }
        }

        private string _Message;

        /// <summary>
        /// Message
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        private string _Details;

        /// <summary>
        /// Message details
        /// </summary>
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        /// <summary>
        /// Initialize an empty message
        /// </summary>
        public StatusCode()
        {
        }

        /// <summary>
        /// Type only
        /// </summary>
        /// <param name="statusType"></param>
        public StatusCode(StatusType statusType)
        {
            this._StatusType = statusType;
        }

        /// <summary>
        /// Message only
        /// </summary>
        /// <param name="message"></param>
        public StatusCode(string message)
        {
            _Message = message;
        }

        /// <summary>
        /// Message and details
        /// </summary>
        /// <param name="message"></param>
        /// <param name="details"></param>
        public StatusCode(string message, string details) : this(message)
        {
            _Details = details;
        }

        /// <summary>
        /// Type and message
        /// </summary>
        /// <param name="statusType"></param>
        /// <param name="message"></param>
        public StatusCode(StatusType statusType, string message)
            : this(message)
        {
            this._StatusType = statusType;
        }

        /// <summary>
        /// Type, message and details
        /// </summary>
        /// <param name="statusType"></param>
        /// <param name="message"></param>
        /// <param name="details"></param>
        public StatusCode(StatusType statusType, string message, string details)
            : this(statusType, message)
        {
            this._Details = details;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Example: Error, "Save failed", "Access denied" gives "Error: Save failed\nAccess
            // denied\n". Details are omitted when empty, and an empty message prints "No Message".
            builder.Append(_StatusType.ToString() + ": ");

            if (!string.IsNullOrEmpty(_Message))
                builder.Append(_Message + "\n");
            else builder.Append("No Message\n");

            if (!string.IsNullOrEmpty(_Details))
            {
                builder.Append(_Details + "\n");
            }

            return builder.ToString();
        }
    }
}

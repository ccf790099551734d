using System;
using System.Data.SqlClient;
using System.Management;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace MelveTor
{
    /// <summary>
    /// An error code used to show success status, summary information, and a list of
    /// details about whatever happened.  
    /// Also includes a Message and Details for user consumption, whether a single 
    /// low level error like "The process cannot access the file because it is being 
    /// used by another process" or a longer summary message such as "Parsing failed 
    /// because the file itself may be corrupt" but also includes a list of detailed 
    /// error messages.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("S={Success} Msg={Message}")]
    public class ErrorCode
    {
        #region Properties

        private bool _Success;
        /// <summary>
        /// Success indicator
        /// </summary>
        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }

        /// <summary>
        /// Is anything other than Success
        /// </summary>
        public bool Failed { get { return !Success; } }

        /// <summary>
        /// Starts non-null so Message, Details and GetCombinedErrorString work on a fresh instance.
        /// GetCombinedErrorString reads MainErrorMessage without a null check.
        /// </summary>
        private ErrorMessage _MainErrorMessage = new ErrorMessage(string.Empty, string.Empty);

        /// <summary>
        /// May also be stored in the Messages collection below.
        /// </summary>
        public ErrorMessage MainErrorMessage
        {
            get
            {
                return _MainErrorMessage;
            }
            set
            {
                // The overloaded == compares Message and Details, so assigning an equal message
                // keeps the current instance. Null may be assigned; Message and Details then read
                // as empty, and their setters create a new main message.
                if (_MainErrorMessage == value || (value != null && _MainErrorMessage != null && _MainErrorMessage.Message == value.Message && _MainErrorMessage.Details == value.Details)) return;
                _MainErrorMessage = value;
            }
        }

        /// <summary>
        /// A user visible message that describes this error.
        /// Alias for MainErrorMessage.Message.
        /// </summary>
        public string Message { get { return _MainErrorMessage != null ? _MainErrorMessage.Message : string.Empty; } set { if (_MainErrorMessage == null) _MainErrorMessage = new ErrorMessage(value); else _MainErrorMessage.Message = value; } }

        /// <summary>
        /// A user visible message that has additional details.
        /// Alias for MainErrorMessage.Details.
        /// </summary>
        public string Details { get { return _MainErrorMessage != null ? _MainErrorMessage.Details : string.Empty; } set { if (_MainErrorMessage == null) _MainErrorMessage = new ErrorMessage(string.Empty, value); else _MainErrorMessage.Details = value; } }

        private List<ErrorMessage> _Messages = new List<ErrorMessage>();

        /// <summary>
        /// List to store individual messages that are not important for user visible summaries
        /// </summary>
        public List<ErrorMessage> Messages
        {
            get { return _Messages; }
            private set { _Messages = value; }
        }

        #endregion

        public ErrorCode()
        {
            _Success = true;
        }

        public ErrorCode(string message, Exception ex)
        {
            _Success = false;
            _MainErrorMessage = new ErrorMessage(message, Tools.ExceptionTools.GetExceptionDetailsString(ex));
        }

        public ErrorCode(Exception ex)
        {
            _Success = false;
            // The main message's Details stays null here; readers use IsNullOrEmpty.
            _MainErrorMessage = new ErrorMessage(Tools.ExceptionTools.GetExceptionDetailsString(ex));
        }

        /// <summary>
        /// Success is copied from the list, not derived from its entries, and status types are
        /// dropped. Exactly one status becomes the main message. Zero or several statuses go to
        /// Messages and leave the main message empty.
        /// </summary>
        public ErrorCode(StatusList statusList)
        {
            _Success = statusList.Success;
            if (statusList.Statuses.Length == 1)
            {
                _MainErrorMessage = new ErrorMessage(statusList.Statuses[0].Message, statusList.Statuses[0].Details);
                return;
            }

            foreach (var status in statusList.Statuses)
            {
                Messages.Add(new ErrorMessage(status.Message, status.Details));
            }
        }

        public ErrorCode(bool success)
        {
            _Success = success;
            _MainErrorMessage = new ErrorMessage(string.Empty, string.Empty);
        }

        public ErrorCode(bool success, string message)
        {
            _Success = success;
            _MainErrorMessage = new ErrorMessage(message);
        }

        public ErrorCode(bool success, string message, string details): this(success, message)
        {
            _MainErrorMessage.Details = details;
        }

        /// <summary>
        /// Returns this for chaining. A null or successful error changes nothing. Otherwise this
        /// code becomes failed and the other code's main message is flattened into Messages, while
        /// this code's own main message is left as is.
        /// </summary>
        public ErrorCode CombineErrorCode(ErrorCode error)
        {
            if (error == null) return this;
            if (error.Success) return this;

            Success = false;

            if (error.Messages.Count > 0)
            {
                // An empty main message is skipped only when sub-messages follow; without them it
                // is added even if empty.
                if (!string.IsNullOrEmpty(error.Message) || !string.IsNullOrEmpty(error.Details))
                    Messages.Add(new ErrorMessage(error.Message, error.Details));
                // Adds the same ErrorMessage instances, so later edits made through either code
                // show in both.
                Messages.AddRange(error.Messages);
            }
            else Messages.Add(new ErrorMessage(error.Message, error.Details));

            return this;
        }

        /// <summary>
        /// Combine main error message and list of messages (if they exist) into a string.
        /// </summary>
        /// <returns></returns>
        public string GetCombinedErrorString()
        {
            // Example: main message "Load failed" and one entry "Bad header" with details "Offset
            // 12" give "Main Error Message:\t\tLoad failed\r\nError:\t\tBad
            // header\r\nDetails:\tOffset 12". The prefixes must match the ones
            // ParseCombinedErrorStringIntoErrorCode looks for.
            StringBuilder builder = new StringBuilder();

            if (!string.IsNullOrEmpty(MainErrorMessage.Message))
            {
                if (Messages.Count > 0) builder.Append("Main Error Message:\t\t"); // Prefix the main message if other messages follow
                builder.Append(MainErrorMessage.Message);
            }

            if (!string.IsNullOrEmpty(MainErrorMessage.Details))
            {
                if (Messages.Count > 0) builder.Append(builder.Length > 0 ? "\r\nMain Error Details:\t" : "Main Error Details:\t");
                else builder.Append("\r\nError Details:\t");
                builder.Append(MainErrorMessage.Details);
            }

            for (int i = 0; i < Messages.Count; i++)
            {
                if (!string.IsNullOrEmpty(Messages[i].Message))
                {
                    if (Messages.Count > 0 || !string.IsNullOrEmpty(MainErrorMessage.Message)) builder.Append(builder.Length > 0 ? "\r\nError:\t\t" : "Error:\t\t");
                    // A blank line inside a message collapses to one line break, and parsing does
                    // not restore it.
                    builder.Append(Messages[i].Message.Replace("\n\n", "\r\n"));
                }

                if (!string.IsNullOrEmpty(Messages[i].Details))
                {
                    if (Messages.Count > 0 || !string.IsNullOrEmpty(MainErrorMessage.Message)) builder.Append(builder.Length > 0 ? "\r\nDetails:\t" : "Details:\t");
                    else builder.Append("\r\nError Details:\t");
                    builder.Append(Messages[i].Details.Replace("\n\n", "\r\n"));
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Removes the duplicate messages in the collection 
        /// </summary>
        public void RemoveDuplicates()
        {
            // Distinct keeps the first of each equal Message and Details pair, in order. It
            // assigns a new list, so a reference held to the old Messages list no longer tracks
            // this code.
            Messages = Messages.Distinct().ToList();
        }

        /// <summary>
        /// Try to parse a combined error string back into an error code.
        /// It won't preserve all of the multipe messages, but it should preserve one to many.
        /// </summary>
        /// <param name="errorString"></param>
        public void ParseCombinedErrorStringIntoErrorCode(string errorString)
        {
            string mainMessage = string.Empty;
            string mainDetails = string.Empty;
            Dictionary<int, string> errors = new Dictionary<int, string>();
            Dictionary<int, string> errorDetails = new Dictionary<int, string>();

            // errorString must not be null. Sections are read in the order GetCombinedErrorString
            // writes them. Each cut stops at the first later prefix found, so text that itself
            // contains such a prefix is split there.
            if (errorString.StartsWith("Main Error Message:\t\t"))
            {
                errorString = errorString.Substring("Main Error Message:\t\t".Length);
                int index = errorString.Length;

                if (errorString.Contains("\r\nMain Error Details"))
                    index = errorString.IndexOf("\r\nMain Error Details");
                else if (errorString.Contains("\r\nError:\t\t"))
                    index = errorString.IndexOf("\r\nError:\t\t");
                else if (errorString.Contains("\r\nDetails:\t"))
                    index = errorString.IndexOf("\r\nDetails:\t");

                mainMessage = errorString.Substring(0, index);
                // Trim drops the leading "\r\n" so the next StartsWith check can match. It also
                // strips whitespace at both ends of the remaining text.
                errorString = errorString.Substring(index).Trim();
            }

            if (errorString.StartsWith("Main Error Details:\t"))
            {
                errorString = errorString.Substring("Main Error Details:\t".Length);
                int index = errorString.Length;

                if (errorString.Contains("\r\nError:\t\t"))
                    index = errorString.IndexOf("\r\nError:\t\t");
                else if (errorString.Contains("\r\nDetails:\t"))
                    index = errorString.IndexOf("\r\nDetails:\t");

                mainDetails = errorString.Substring(0, index);
                errorString = errorString.Substring(index).Trim();
            }

            int count = 0;

            // Entries are numbered from 1. Details read before any "Error:" entry are stored under
            // 0, which no key in errors uses.
            while (!string.IsNullOrEmpty(errorString))
            {
                bool hasMatched = false;

                if (errorString.StartsWith("Error:\t\t"))
                {
                    count++;
                    errorString = errorString.Substring("Error:\t\t".Length);
                    int index = errorString.Length;

                    if (errorString.Contains("\r\nError:\t\t"))
                        index = errorString.IndexOf("\r\nError:\t\t");
                    else if (errorString.Contains("\r\nDetails:\t"))
                        index = errorString.IndexOf("\r\nDetails:\t");

                    string result = errorString.Substring(0, index);
                    errors[count] = result;
                    errorDetails[count] = string.Empty;

                    errorString = errorString.Substring(index).Trim();
                    hasMatched = true;
                }

                if (errorString.StartsWith("Details:\t"))
                {
                    errorString = errorString.Substring("Details:\t".Length);
                    int index = errorString.Length;

                    if (errorString.Contains("\r\nError:\t\t"))
                        index = errorString.IndexOf("\r\nError:\t\t");

                    string result = errorString.Substring(0, index);
                    // Replaces the empty details recorded with the matching "Error:" entry.
                    errorDetails[count] = result;
                    errorString = errorString.Substring(index).Trim();
                    hasMatched = true;
                }

                // Stops on text with neither prefix so the loop cannot spin. Such leftover text is
                // dropped unless nothing else was parsed.
                if (!hasMatched) break;
            }

            // Messages is cleared only when something was recognised. Either way Success becomes
            // false, even for an empty string.
            if (errors.Count > 0 || !string.IsNullOrEmpty(mainMessage) || !string.IsNullOrEmpty(mainDetails))
            {
                Messages.Clear();
                Success = false;
                Message = mainMessage;
                Details = mainDetails;
                foreach (var pair in errors)
                {
                    Messages.Add(new ErrorMessage(pair.Value, errorDetails[pair.Key]));
                }
            }
            else
            {
                Success = false;
                string text = "\r\n" + errorString;
                int index = text.IndexOf("\r\nError Details:\t");
                if (index >= 0)
                {
                    // A main message followed by its details and no other messages.
                    Messages.Clear();
                    Message = errorString.Substring(0, Math.Max(index - 2, 0));
                    Details = text.Substring(index + "\r\nError Details:\t".Length);
                }
                else
                {
                    // Unrecognised text becomes the message as a whole; Details and Messages keep
                    // their earlier values.
                    Message = errorString;
                }
            }
        }
    }
}

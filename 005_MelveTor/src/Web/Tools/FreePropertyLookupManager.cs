/*
 * Keeps a per-user list of names in the UserFreeLookups table, capped at MAX_LOOKUPS rows per
 * user, and decides whether a given name matches any stored one. TryAccess reads the user's stored
 * names and passes each with every candidate to IsNameMatch. IsNameMatch tries, in turn, empty
 * checks, a case-insensitive equality, an order-free word match (IsTokenMatch) and a containment
 * or edit-distance test (IsCloseMatch). TryAddName counts the user's rows and inserts only while
 * the count is below the cap; TotalFreeAvailable reports the remaining room from the same count
 * query. Database errors in TryAccess and TryAddName are swallowed and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace MelveTor.Web.Tools
{
    public class FreePropertyLookupManager
    {
        /// <summary>
        /// The connection information for connecting to SQL server
        /// </summary>
        public DatabaseConnectionInformation ConnectionInformation { get; private set; }

        /// <summary>
        /// Per-user cap on stored names, shared by TotalFreeAvailable and TryAddName.
        /// </summary>
        public readonly int MAX_LOOKUPS = 5;

        /// <summary>
        /// Constructor
        /// </summary>
        public FreePropertyLookupManager(DatabaseConnectionInformation connectionInformation)
        {
            this.ConnectionInformation = connectionInformation;
        }

        public bool TryAccess(int userId, string testName)
        {
            return TryAccess(userId, new List<string> { testName });
        }

        /// <summary>
        /// Try and gain access to the specified account based on the input ID/Parcel ID
        /// </summary>
        public bool TryAccess(int userId, List<string> testNames)
        {
            // Any exception, including a failed open or query, makes the method return false, so a
            // database fault reads the same as no match.
            try
            {
                using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation))
                {
                    connection.Open();

                    string commandText = string.Format("SELECT {0} FROM UserFreeLookups WHERE {1}", connection.Provider.DelimitColumn("Name"), connection.Provider.DelimitEqual("UserID", userId));

                    using (LorreviaCommand command = new LorreviaCommand(connection.DBType, commandText, connection))
                    {
                        int recordCount = 0;
                        bool hadSameName = false;

                        using (IDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                recordCount++;

                                string name = reader["name"].ToType<string>();

                                // The break only leaves this inner loop; reading continues, and
                                // the result is true once any stored name matches any candidate.
                                // An empty testNames list always yields false.
                                foreach (var testName in testNames)
                                {
                                    if (this.IsNameMatch(name, testName))
                                    {
                                        hadSameName = true;
                                        break;
                                    }
                                }
                            }

                            reader.Close();
                        }

                        return hadSameName;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        public int TotalFreeAvailable(int userId)
        {
            // Example: 3 stored rows gives 5 - 3 = 2; 7 rows gives -2, clamped to 0.
            return Math.Max(MAX_LOOKUPS - DataTools.ExecuteScalar(ConnectionInformation, GetRecordCountCommand(userId)).ToType<int>(), 0);
        }

        public bool TryAddName(int userId, string newName)
        {
            try
            {
                using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation))
                {
                    connection.Open();

                    using (LorreviaCommand recordCountCommand = new LorreviaCommand(connection.DBType, GetRecordCountCommand(userId), connection))
                    {
                        // The same command object runs the count here and is reused for the insert
                        // below, so both run on one open connection.
                        int recordCount = recordCountCommand.ExecuteScalar().ToType<int>();

                        // Example: a user with 5 stored rows is refused, and nothing is inserted.
                        if (recordCount >= MAX_LOOKUPS)
                        {
                            return false;
                        }

                        SqlInsertCommandString insertNewName = new SqlInsertCommandString("UserFreeLookups", connection.DBType);
                        insertNewName.AddField("UserID", userId);
                        insertNewName.AddField("Name", newName);

                        recordCountCommand.CommandText = insertNewName.ToString();
                        recordCountCommand.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        private static string GetRecordCountCommand(int userId)
        {
            // The WHERE clause is delimited with the Microsoft SQL provider whatever the
            // connection's database type, since this helper has no connection to ask.
            LorreviaProvider testProvider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
            return string.Format("SELECT COUNT(1) FROM UserFreeLookups WHERE {0}", testProvider.DelimitEqual("UserID", userId));
        }

        /// <summary>
        /// Checks if the name is a match, taking into account differnces in spacing and stuff
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="testName"></param>
        /// <returns></returns>
        public bool IsNameMatch(string sourceName, string testName)
        {
            // If the source name IS empty but the test is not empty
            if (sourceName.IsNullOrEmpty() && !testName.IsNullOrEmpty())
            {
                return false;
            }

            // If the source name IS NOT empty but the test is empty
            if (!sourceName.IsNullOrEmpty() && testName.IsNullOrEmpty())
            {
                return false;
            }

            // If both are empty, consider them a match
            if (sourceName.IsNullOrEmpty() && testName.IsNullOrEmpty())
            {
                // Both empty counts as a match; past this point neither string is null or empty,
                // which the later token and distance checks rely on.
                return true;
            }

            // If the names are identical (case insensitively)
            if (!testName.IsNullOrEmpty() && testName.Equals(sourceName, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            // Check if the names reasonably describe the same thing
            if(this.IsTokenMatch(sourceName, testName))
            {
                return true;
            }

            // Up to 6 single-character edits are tolerated in the fallback distance test.
            int allowedDifferenceCount = 6;

            return IsCloseMatch(sourceName, testName, allowedDifferenceCount);

        }

        /// <summary>
        /// Scrub the tokens
        /// </summary>
        /// <param name="tokens"></param>
        private void ScrubTokens(List<string> tokens)
        {
            for (int i = 0; i < tokens.Count; i++)
            {
                string word = tokens[i];

                word = word.Trim().ToLower();

                // See if the last character is a period, comma, semi colon, etc.
                if (word.Length > 0)
                {
                    // Only one trailing non-alphanumeric character is dropped, so "jr.," becomes
                    // "jr.", not "jr".
                    if (!Char.IsLetterOrDigit(word[word.Length - 1]))
                    {
                        word = word.Substring(0, word.Length - 1);
                    }

                    tokens[i] = word;
                }
            }
        }

        private bool IsTokenMatch(string sourceString, string testString)
        {
            // Splits on spaces alone; tabs or other whitespace stay inside a token until
            // ScrubTokens trims its ends.
            List<string> sourceList = new List<string>(sourceString.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> testList = new List<string>(testString.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

            this.ScrubTokens(sourceList);
            this.ScrubTokens(testList);

            List<bool> masterList = new List<bool>();

            foreach (string token in testList)
            {
                if (token.Length == 1 && !char.IsLetterOrDigit(token[0]))
                {
                    continue;
                }

              // Records whether this test word occurs anywhere among the source words, so word
              // order and repeats make no difference.
              masterList.Add(sourceList.Count(m => m == token) > 0);
            }

            // True when every test word was found; extra source words are ignored, so "John"
            // matches "John Q Smith", and an empty list counts as a match.
            return masterList.Count == masterList.Count(m =>  m == true);
        }

        private bool IsCloseMatch(string sourceString, string testString, int maxLevenshteinDistance)
        {
            // Test if one is contained within the other
            if (testString.Length > sourceString.Length)
            {
                if (testString.Contains(sourceString))
                {
                    return true;
                }
            }
            else if (testString.Length < sourceString.Length)
            {
                if (sourceString.Contains(testString))
                {
                    return true;
                }
            }

            bool isCloseMatch = false;

            int levenshteinDistance = StringExtensions.LevenshteinDistance(sourceString, testString);


            if (levenshteinDistance <= maxLevenshteinDistance)
            {
                isCloseMatch = true;


                // Maxlength
                int maxLength = Math.Max(sourceString.Length, testString.Length);

                // Rejects pairs whose distance equals or exceeds the test string's length, e.g.
                // "Ann" against "Bob" has distance 3, 3 - 3 = 0, so wholly different short names
                // fail.
                if ((testString.Length - levenshteinDistance) <= 0)
                {
                    isCloseMatch = false;
                }
            }


            return isCloseMatch;
        }
    }
}

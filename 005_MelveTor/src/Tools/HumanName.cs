/*
 * Splits a free-form personal name into first, middle and last parts plus a suffix, and rebuilds a
 * display name from those parts. Setting FullName, or using the string constructor, runs
 * ParseFullName. It strips some punctuation, splits on spaces, pulls out the first suffix-like
 * token and assigns the first and last tokens around any middle tokens; reading FullName joins the
 * parts again. Equality and hashing use the four parts, not the text that was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelveTor.Tools
{
    public class HumanName : IEquatable<HumanName>
    {
        private string _FullName;
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string MiddleName { get; set; }
        public string FullName
        {
            get
            {
                // Rebuilt on every read, overwriting the stored text; Suffix is not joined here
                // because parsing already appends it to LastName, so "John A. Smith Jr." reads
                // back as "John A Smith Jr".
                _FullName = $"{FirstName} {MiddleName} {LastName}".Replace("  ", " ");
                return _FullName;
            }
            set
            {
                _FullName = value;
                ParseFullName();
            }
        }

        /// <summary>
        /// Tokens are compared against this list after non-alphanumerics are removed and case is
        /// ignored, so a lone "V" or "2" is taken as a suffix.
        /// </summary>
        private static readonly List<string> Suffixes = new List<string> { "jr", "sr", "esq", "ii", "iii", "iv", "v", "2nd", "3rd", "4th", "5th", "2", "esquire" };
        
        public HumanName()
        {   
        }

        public HumanName(string fullName)
        {
            FullName = fullName;
        }

        public bool Equals(HumanName other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // string.Equals is ordinal and case-sensitive, so "smith" and "Smith" make two names
            // unequal.
            return string.Equals(FirstName.ToType<string>(), other.FirstName.ToType<string>()) && string.Equals(LastName.ToType<string>(), other.LastName.ToType<string>()) && string.Equals(Suffix.ToType<string>(), other.Suffix.ToType<string>()) && string.Equals(MiddleName.ToType<string>(), other.MiddleName.ToType<string>());
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires an exact type match, so an instance of a derived type never equals a base
            // HumanName.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((HumanName)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets the repeated multiply-and-xor wrap on overflow instead of
                // throwing.
                var hashCode = FirstName.HasValue() ? FirstName.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (LastName.HasValue() ? LastName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Suffix.HasValue() ? Suffix.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (MiddleName.HasValue() ? MiddleName.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(HumanName left, HumanName right)
        {
            // object.Equals handles the both-null and one-null cases before calling the overridden
            // Equals, so null operands are allowed.
            return Equals(left, right);
        }

        public static bool operator !=(HumanName left, HumanName right)
        {
            return !Equals(left, right);
        }

        private void ParseFullName()
        {
            try
            {
                if (_FullName.IsNullOrEmpty())
                {
                    LastName = FirstName = MiddleName = Suffix = string.Empty;
                    return;
                }

                // These characters are deleted rather than turned into spaces, so "J.R. Smith"
                // yields the token "JR", which then matches the suffix list.
                var periodSplit = new[] { ".", "/", "\\" };

                foreach (var s in periodSplit)
                {
                    _FullName = _FullName.Replace(s, string.Empty);
                }

                var tokens = _FullName.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();

                // Only the first suffix-like token is taken, and Remove deletes that same first
                // occurrence from the list.
                Suffix = tokens.FirstOrDefault(IsSuffix).ToType<string>();

                if (!string.IsNullOrWhiteSpace(Suffix))
                {
                    tokens.Remove(Suffix);
                }

                // A name made only of a suffix stops here with Suffix set.
                if (tokens.Count == 0)
                {
                    return;
                }

                // LastName <last name>
                if (tokens.Count == 1)
                {
                    LastName = tokens.First();
                }

                // LastName <last name>, FirstName <first name>
                if (tokens.Count == 2)
                {
                    FirstName = tokens[0];
                    LastName = tokens[1];
                }

                // LastName <last name>, FirstName <first name> MiddleName <middle name>
                if (tokens.Count == 3)
                {
                    // With three tokens the middle one stays in the list and becomes MiddleName
                    // below.
                    FirstName = tokens[0];
                    LastName = tokens[2];
                }

                // LastName <last name>, FirstName <first name> MiddleName <middle names...>
                if (tokens.Count > 3)
                {
                    FirstName = tokens.First();
                    LastName = tokens.Last();
                }

                // Removing by value leaves only the middle tokens, in their original order, for
                // MiddleName.
                tokens.Remove(FirstName);
                tokens.Remove(LastName);

                FirstName = FirstName.SafeTrim();
                // The suffix is folded into LastName, e.g. tokens [John, A, Smith] with Suffix
                // "Jr" give LastName "Smith Jr" and MiddleName "A".
                LastName = string.Format("{0} {1}", LastName, Suffix).SafeTrim();
                MiddleName = string.Join(" ", tokens.ToArray()).SafeTrim();
            }
            catch
            {
                // Any exception while parsing clears all four parts rather than leaving a partial
                // result.
                LastName = FirstName = MiddleName = Suffix = string.Empty;
            }
        }

        /// <summary>
        /// Walks left past whitespace and then past the word, stopping at index 0 or at the
        /// whitespace before the word; for "ab cd" starting at index 4 it returns 2.
        /// </summary>
        private static int FindWordStart(string s, int startIndex)
        {
            while (startIndex > 0 && Char.IsWhiteSpace(s[startIndex])) startIndex--;
            while (startIndex > 0 && !Char.IsWhiteSpace(s[startIndex])) startIndex--;
            return startIndex;
        }

        private static bool IsSuffix(string s)
        {
            // Strip out non alpha characters
            var sb = new StringBuilder();
            // Only letters and digits are kept, so "Jr," and "(III)" still match.
            foreach ( var c in s.Where(char.IsLetterOrDigit))
            {
                sb.Append(c);
            }
            
            // Case-insensitive search in list
            return Suffixes.Contains(sb.ToString(), StringComparer.OrdinalIgnoreCase);
        }

    }
}

/*
 * Wraps System.DirectoryServices for reading, writing and searching directory objects.
 * ActiveDirectoryEntry sits over a DirectoryEntry: its indexer turns large-integer attributes into
 * DateTime on read and commits writes at once while AutoSaveChanges is true. The static
 * ActiveDirectory class funnels its search overloads into one lazy GetEntries iterator over
 * DirectorySearcher, and the folder, group and entry lookups build escaped filters and take the
 * first result.
 */
using System;
using System.DirectoryServices;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace MelveTor.Tools.ActiveDirectory
{
	public class ActiveDirectoryEntry
	{
		public readonly DirectoryEntry Entry;
		/// <summary>
		/// When true, each change through the indexer setter calls CommitChanges immediately; set
		/// it false to make several changes and commit once.
		/// </summary>
		public bool AutoSaveChanges = true;
		internal ActiveDirectoryEntry(DirectoryEntry Entry)
		{
			if (Entry == null)
			{
				throw new ArgumentNullException();
			}
			this.Entry = Entry;
		}
		public static implicit operator ActiveDirectoryEntry(DirectoryEntry de)
		{
			if (de == null)
			{
				return null;
			}
			return new ActiveDirectoryEntry(de);
		}
		public static implicit operator DirectoryEntry(ActiveDirectoryEntry de)
		{
			return de.Entry;
		}
		public PropertyCollection Properties
		{
			get
			{
				return this.Entry.Properties;
			}
		}
		public string Path
		{
			get
			{
				return this.Entry.Path;
			}
		}
		public void Invoke(string methodName, params object[] args)
		{
			this.Entry.Invoke(methodName, args);
		}
		public object InvokeGet(string methodName)
		{
			return this.Entry.InvokeGet(methodName);
		}
		public void InvokeSet(string methodName, params object[] args)
		{
			this.Entry.InvokeSet(methodName, args);
		}
		public void CommitChanges()
		{
			this.Entry.CommitChanges();
		}
		public void RefreshCache()
		{
			this.Entry.RefreshCache();
		}
		public DirectoryEntry Parent
		{
			get
			{
				return this.Entry.Parent;
			}
		}
		private const string memberof = "memberof";
		private const string members = "member";
		public IEnumerable<ActiveDirectoryEntry> EnumerateMemberOf()
		{
			foreach (string key in Properties[memberof])
			{
				string folder = Path.Remove(Path.LastIndexOf('/') + 1) + key;
				yield return new DirectoryEntry(folder);
			}
		}
		public bool IsTop
		{
			get
			{
				// Loads the parent on each call; true when the parent's schema class is the domain
				// object class.
				return Entry.Parent.SchemaClassName == "domainDNS";
			}
		}
		public string SchemaClassName
		{
			get
			{
				return Entry.SchemaClassName;
			}
		}
		public List<ActiveDirectoryEntry> GetMemberOf()
		{
			List<ActiveDirectoryEntry> ret = new List<ActiveDirectoryEntry>();

			foreach (var item in EnumerateMemberOf())
			{
				ret.Add(item);
			}
			return ret;
		}
		public PropertyValueCollection MemberOf
		{
			get
			{
				return Properties[memberof];
			}
		}
		public PropertyValueCollection Members
		{
			get
			{
				return Properties[members];
			}
		}
		/// <summary>
		/// Same path rewrite as EnumerateMemberOf, but yields raw DirectoryEntry objects rather
		/// than wrappers.
		/// </summary>
		public IEnumerable<DirectoryEntry> GetMembers()
		{
			foreach (string key in Members)
			{
				string folder = Path.Remove(Path.LastIndexOf('/') + 1) + key;
				var de = new DirectoryEntry(folder);
				yield return de;
			}
		}
		public string Name
		{
			get
			{
				object cn = this["cn"];
				if (cn != null)
				{
					return cn.ToString();
				}
				object ou = this["ou"];
				if (ou != null)
				{
					return ou.ToString();
				}
				return Entry.Name;
			}
		}
		public T GetValue<T>(string Property)
		{
			object value = this[Property];
			if (value == null)
			{
				return default(T);
			}
			// A direct cast, so T must match the stored type; GetValue<DateTime> works on
			// large-integer attributes because the indexer has already converted them.
			return (T)value;
		}
		public object GetValue(string Property)
		{
			return this[Property];
		}
		public object this[string PropertyName]
		{
			get
			{
				// Missing or empty attributes read as null; other values pass through
				// ActiveDirectory.Convert, so large integers come back as DateTime.
				var pv = Properties[PropertyName];
				if (pv == null)
				{
					return null;
				}
				var value = pv.Value;
				if (value == null)
				{
					return null;
				}
				return ActiveDirectory.Convert(value);
			}
			set
			{
				var pv = Properties[PropertyName];
				if (pv == null)
				{
					if (value == null)
					{
						return;
					}
					throw new Exception(PropertyName + " not found");
				}
				if (pv.Value == value)
				{
					return;
				}
				// Null clears the current value; a DateTime written over a large-integer value is
				// packed into that existing COM object instead of replacing it.
				if (value == null)
				{
					pv.Remove(pv.Value);
				}
				else if ((pv.Value is IADsLargeInteger) && (value is DateTime))
				{
					ActiveDirectory.SetDateTime(pv, (DateTime)value);
				}
				else
				{
					pv.Value = value;
				}
				if (AutoSaveChanges)
				{
					CommitChanges();
				}
			}
		}
		public DirectoryEntries Children
		{
			get
			{
				return Entry.Children;
			}
		}
		public override int GetHashCode()
		{
			// Equality and hashing both use the path string, compared case-sensitively, so two
			// wrappers are equal only when their paths match exactly.
			return Path.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			return obj is ActiveDirectoryEntry && (obj as ActiveDirectoryEntry).Path == Path;
		}
		public override string ToString()
		{
			return Path;
		}
		public bool ImplementsClass(params string[] classes)
		{
			object[] props = this.Properties["objectClass"].Value as object[];
			// Returns on the first objectClass value that equals any requested class, compared
			// ordinally and case-sensitively.
			foreach (string prop in props)
			{
				for (var i = 0; i < classes.Length; i++)
				{
					if (classes[i] == prop)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
	public static class ActiveDirectory
	{
		public static IEnumerable<ActiveDirectoryEntry> GetEntries(string Filter, bool findOne)
		{
			return GetEntries(Filter, (ActiveDirectoryEntry)null, findOne);
		}
		public static IEnumerable<ActiveDirectoryEntry> GetEntries(string Filter, string RootFilter, bool findOne)
		{
			ActiveDirectoryEntry root = null;
			if (RootFilter != null)
			{
				// If the root filter finds nothing, root stays null and the search falls back to
				// the default root below.
				root = GetFirstEntry(RootFilter);
			}
			return GetEntries(Filter, root, findOne);
		}
		public static IEnumerable<ActiveDirectoryEntry> GetEntries(string Filter, ActiveDirectoryEntry root, bool findOne)
		{
			return GetEntries(Filter, root, SearchScope.Subtree, findOne);
		}
		public static IEnumerable<ActiveDirectoryEntry> GetEntries(string Filter, ActiveDirectoryEntry root, SearchScope Scope, bool findOne)
		{
			Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("Calling GetEntries with filter {0}, scope {1}.", Filter, Scope));
			// As an iterator, none of this, the trace included, runs until the caller starts
			// enumerating.
			if (root == null)
			{
				root = new DirectoryEntry();
			}
			// The searcher stays open for as long as the caller keeps enumerating.
			using (var ds = new DirectorySearcher(root, Filter) { SearchScope = Scope })
			{
				ds.PropertiesToLoad.Add("sAMAccountName");
				ds.PropertiesToLoad.Add("userPrincipalName");
				ds.PropertiesToLoad.Add("mail");
				// findOne yields at most one entry and does not apply the root-name skip used for
				// FindAll.
				if (findOne)
				{
					var res = ds.FindOne();
					Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("DirectorySearcher called FindOne and found {0} results.", ((res == null) ? (0) : (1))));
					if (res == null)
					{
						yield break;
					}
					yield return (ActiveDirectoryEntry)res.GetDirectoryEntry();
					yield break;
				}
				var ie = ds.FindAll();
				Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("DirectorySearcher called FindAll and found {0} results.", ie.Count));
				using (ie)
				foreach (SearchResult item in ie)
				{
					var de = item.GetDirectoryEntry();
					// Subtree searches include the search base itself; any result whose relative
					// name equals the root's is skipped.
					if (de.Name == root.Name)
					{
						continue;
					}
					yield return (ActiveDirectoryEntry)de;
				}
			}
		}
		public static ActiveDirectoryEntry GetFirstEntry(string Filter)
		{
			return GetFirstEntry(Filter, (ActiveDirectoryEntry)null);
		}
		public static ActiveDirectoryEntry GetFirstEntry(string Filter, ActiveDirectoryEntry root)
		{
			// Returning on the first item ends the iteration, which disposes the searcher.
			foreach (var item in GetEntries(Filter, root, true))
			{
				return item;
			}
			return null;
		}
		public static ActiveDirectoryEntry GetFolder(params string[] Path)
		{
			ActiveDirectoryEntry parent = null;
			// Each name is looked up one level below the previous match, starting under the
			// default root, e.g. ("Staff","Sales") finds ou=Staff, then ou=Sales inside it; any
			// missing step returns null.
			foreach (var item in Path)
			{
				parent = GetFolder(item, parent);
				if (parent == null)
				{
					return null;
				}
			}
			return parent;
		}
		public static ActiveDirectoryEntry GetFolder(string name, ActiveDirectoryEntry parent)
		{
			foreach (var item in GetFolders(name, parent))
			{
				return item;
			}
			return null;
		}
		public static IEnumerable<ActiveDirectoryEntry> GetFolders(string name, ActiveDirectoryEntry parent)
		{
			// OneLevel with findOne false, so the FindAll path and its root-name skip apply.
			return GetEntries(string.Format("(ou={0})", EscapeFilterValue(name)),
				parent,
				SearchScope.OneLevel,
				false);
		}
		public static ActiveDirectoryEntry GetSecurityGroup(string group)
		{
			return GetFirstEntry(GetFilter(group, "group"));
		}
		public static ActiveDirectoryEntry GetEntry(string cn)
		{
			return GetEntry(cn, null);
		}
		public static ActiveDirectoryEntry GetEntry(string cn, string objectclass)
		{
			return GetFirstEntry(GetFilter(cn, objectclass));
		}
		public static ADFilter GetFilter(string cn, string objectclass)
		{
			ADFilter ret = new ADFilter();
			if (objectclass != null)
			{
				ret.objectClass = objectclass;
			}
			// A null cn becomes an unescaped "*" presence test, e.g. GetFilter(null, "group")
			// matches every group that has a cn.
			if (cn == null)
			{
				ret["cn"] = "*";
			}
			else
			{
				// Escaped so characters in the name cannot change the filter, e.g. "A (x)" becomes
				// "A \28x\29".
				ret["cn"] = EscapeFilterValue(cn);
			}
			return ret;
		}
		private static string EscapeFilterValue(string value)
		{
			if (value == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				// Each LDAP filter special character becomes a backslash followed by its two-digit
				// hex code.
				switch (c)
				{
					case '\\':
						sb.Append("\\5c");
						break;
					case '*':
						sb.Append("\\2a");
						break;
					case '(':
						sb.Append("\\28");
						break;
					case ')':
						sb.Append("\\29");
						break;
					case '\0':
						sb.Append("\\00");
						break;
					default:
						sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// Masks the low 32 bits of a 64-bit value.
		/// </summary>
		const long lowmask = 4294967295;
		public static bool IsDateTimeComObject(object o)
		{
			return o is IADsLargeInteger;
		}
		public static DateTime GetDateTime(object ComObject)
		{
			IADsLargeInteger iAdsLargeInteger = (IADsLargeInteger)ComObject;
			/*see http://support.microsoft.com/kb/186995/en-gb */
			if (iAdsLargeInteger.LowPart == -1)
			{
				// A LowPart of -1 is treated as no date and maps to DateTime.MinValue.
				return DateTime.MinValue;
			}
			// LowPart goes through uint so its sign bit does not spread over HighPart, e.g.
			// HighPart 1 and LowPart -2 give 0x1FFFFFFFE.
			Int64 i = ((Int64)iAdsLargeInteger.HighPart) << 32 | ((uint)iAdsLargeInteger.LowPart);
			// Values that FromFileTime rejects also yield MinValue.
			try
			{
				return DateTime.FromFileTime(i);
			}
			catch (Exception)
			{
				return DateTime.MinValue;
			}
		}
		internal static void SetDateTime(PropertyValueCollection pv, DateTime value)
		{
			IADsLargeInteger iAdsLargeInteger = (IADsLargeInteger)pv.Value;
			var f = value.ToFileTime();
			// Splits the file time back into halves; the int cast wraps low halves of 2^31 and
			// above to negative, matching how GetDateTime reads LowPart.
			iAdsLargeInteger.HighPart = (int)(f >> 32);
			iAdsLargeInteger.LowPart = (int)(f & lowmask);
			pv.Value = iAdsLargeInteger;
		}
		internal static object Convert(object o)
		{
			if (IsDateTimeComObject(o))
			{
				return GetDateTime(o);
			}
			return o;
		}
		public static string FormatDateTime(DateTime dt)
		{
			// Two-digit year, then month, day, hour, minute and second, e.g. 5 March 2024 14:07:09
			// gives 240305140709 followed by a literal Z.
			return dt.ToString("yyMMddHHmmssZ");
		}
	}
}

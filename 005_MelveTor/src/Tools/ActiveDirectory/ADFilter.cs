/*
 * Builds compound LDAP filter strings: the list holds criteria or nested filters, and ToString
 * joins their strings under the logical operator. The string indexer reads or adds a plain
 * equality criterium by property name, and the implicit string conversion lets a filter go
 * straight to the string-filter search methods.
 */
using System;
using System.DirectoryServices;
using System.Collections.Generic;

namespace MelveTor.Tools.ActiveDirectory
{
	public class ADFilter : List<IADCriterium>, IADCriterium
	{
		public ADLogicalOperator LogicalOperator;
		public override string ToString()
		{
			// No criteria yields null, and a single criterium is returned on its own without the
			// operator wrapper.
			if (Count == 0)
			{
				return null;
			}
			else if (Count == 1)
			{
				return base[0].ToString();
			}
			else
			{
				string filters = null;
				foreach (var item in this)
				{
					filters += item.ToString();
				}
				// E.g. two criteria with OR give "(|(cn=a)(mail=b))".
				return string.Format("({0}{1})", GetOperator(), filters);
			}
		}
		private string GetOperator()
		{
			switch (LogicalOperator)
			{
				case ADLogicalOperator.AND:
					return "&";
				case ADLogicalOperator.OR:
					return "|";
				case ADLogicalOperator.NOT:
					return "!";
				default:
					return null;
			}
		}
		public object this[string Property]
		{
			get
			{
				var c = GetCriterium(Property);
				if (c == null)
				{
					return null;
				}
				return c.Value;
			}
			set
			{
				var c = GetCriterium(Property);
				if (c == null)
				{
					// A missing property is appended as an Equals criterium, so output keeps
					// insertion order.
					Add(new ADCriterium(Property, value));
				}
				else
				{
					c.Value = value;
				}
			}
		}
		public ADCriterium GetCriterium(string Property)
		{
			foreach (var item in this)
			{
				// Nested ADFilter items fail the cast and are skipped; names match
				// case-insensitively and the first match wins.
				ADCriterium c = item as ADCriterium;
				if (c != null && String.Equals(c.Property, Property, StringComparison.OrdinalIgnoreCase))
				{
					return c;
				}
			}
			return null;
		}
		public string objectClass
		{
			get
			{
				return this["objectClass"] as string;
			}
			set
			{
				this["objectClass"] = value;
			}
		}
		public static implicit operator string(ADFilter f)
		{
			if (f == null)
			{
				return null;
			}
			return f.ToString();
		}
	}
}

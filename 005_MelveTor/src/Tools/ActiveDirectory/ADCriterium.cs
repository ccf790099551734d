/*
 * Renders one LDAP filter comparison such as (cn=Smith) from a property name, an Operator flag set
 * and a value, passing DateTime values through ActiveDirectory.FormatDateTime; ADFilter nests
 * these into compound filters.
 */
using System;
using System.DirectoryServices;

namespace MelveTor.Tools.ActiveDirectory
{
	public class ADCriterium : IADCriterium
	{
		public readonly string Property;
		public Operator Operator;
		public object Value;
		public ADCriterium(string Property, object Value)
		{
			this.Property = Property;
			this.Operator = Operator.Equals;
			this.Value = Value;
		}
		public ADCriterium(string Property, Operator Operator, object Value)
			: this(Property, Value)
		{
			this.Operator = Operator;
		}
		protected virtual string GetFormattedValue()
		{
			if (Value == null)
			{
				return null;
			}
			if (Value is DateTime)
			{
				return ActiveDirectory.FormatDateTime((DateTime)Value);
			}
			return Value.ToString();
		}
		private bool Implements(Operator o)
		{
			// True only when every bit of o is also set in Operator, so LessThan|Equals implements
			// both LessThan and Equals.
			return (o & Operator) == o;
		}
		private string GetOperator()
		{
			if (Operator == Operator.Equals)
			{
				return "=";
			}
			// Starts null because null + "~" yields "~"; flags are appended in fixed order, e.g.
			// LessThan|Equals gives "<=" and Approxamately|Equals gives "~=".
			string ret = null;
			if (Implements(Operator.Approxamately))
			{
				ret += "~";
			}
			if (Implements(Operator.LessThan))
			{
				ret += "<";
			}
			if (Implements(Operator.GreaterThan))
			{
				ret += ">";
			}
			if (Implements(Operator.Equals))
			{
				ret += "=";
			}
			return ret;
		}
		public override string ToString()
		{
			return string.Format("({0}{1}{2})", Property, GetOperator(), GetFormattedValue());
		}
	}
}

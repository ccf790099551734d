/*
 * Reads dashboard metadata from enum members through reflection, and lists the sub-category enum
 * that belongs to each dashboard category. The four attribute classes below carry a detailed
 * description, an expected trend, a decimal precision and a format type. Each of them may appear
 * once on a member and is read without inheritance. GetTrendType, GetFormatType and
 * GetNumberOfDecimals use the generic GetAttribute, while the two description readers repeat the
 * same field lookup inline. Every reader falls back to a fixed default when the member lacks the
 * attribute.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Reflection;

namespace MelveTor.Web
{
    public static class IsMunicipalDashboardHelper
    {

        /// <summary>
        /// Each known category maps to all values of its own sub-category enum type. The result is
        /// an untyped Array, so elements must be cast to that enum. Any other category gives null
        /// rather than an empty array.
        /// </summary>
        public static Array GetSubCategories(IsMunicipalDashboard_Categories category)
        {
            switch (category)
            {
                case IsMunicipalDashboard_Categories.FiscalStability:
                    return Enum.GetValues(typeof(IsMunicipalDashboard_FiscalStability));
                case IsMunicipalDashboard_Categories.EconomicStrength:
                    return Enum.GetValues(typeof(IsMunicipalDashboard_EconomicStrength));
                case IsMunicipalDashboard_Categories.PublicSafety:
                    return Enum.GetValues(typeof(IsMunicipalDashboard_PublicSafety));
                case IsMunicipalDashboard_Categories.QualityOfLife:
                    return Enum.GetValues(typeof(IsMunicipalDashboard_QualityOfLife));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the numeric USER_DEFINED value of the same sub-category enum that
        /// GetSubCategories lists for the category, so the two stay paired. Other categories give
        /// -1.
        /// </summary>
        public static int GetSubCategoryUserDefinedValue(IsMunicipalDashboard_Categories category)
        {
            switch (category)
            {
                case IsMunicipalDashboard_Categories.FiscalStability:
                    return (int)IsMunicipalDashboard_FiscalStability.USER_DEFINED;
                case IsMunicipalDashboard_Categories.EconomicStrength:
                    return (int)IsMunicipalDashboard_EconomicStrength.USER_DEFINED;
                case IsMunicipalDashboard_Categories.PublicSafety:
                    return (int)IsMunicipalDashboard_PublicSafety.USER_DEFINED;
                case IsMunicipalDashboard_Categories.QualityOfLife:
                    return (int)IsMunicipalDashboard_QualityOfLife.USER_DEFINED;
                default:
                    return -1;
            }
        }

        public static String GetDescription(Enum value)
        {
            Type type = value.GetType();
            // The member is found as a field by its name, so value must be a single named member.
            // For a number with no member, ToString yields digits, GetField returns null and the
            // next line throws.
            FieldInfo fieldInfo = type.GetField(value.ToString());
            DescriptionAttribute[] descriptionAttribute = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // A member without a DescriptionAttribute gives String.Empty, never null.
            if (descriptionAttribute != null && descriptionAttribute.Length > 0)
                return descriptionAttribute[0].Description;
            return String.Empty;
        }

        /// <summary>
        /// Same lookup as GetDescription, but for DetailedDescriptionAttribute. A member lacking it
        /// gives String.Empty.
        /// </summary>
        public static String GetDetailedDescription(Enum value)
        {
            Type type = value.GetType();
            FieldInfo fieldInfo = type.GetField(value.ToString());
            DetailedDescriptionAttribute[] detailedDescriptionAttribute = (DetailedDescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DetailedDescriptionAttribute), false);
            if (detailedDescriptionAttribute != null && detailedDescriptionAttribute.Length > 0)
                return detailedDescriptionAttribute[0].DetailedDescription;
            return String.Empty;
        }

        public static IsMunicipalDashboard_TrendTypes GetTrendType(Enum value)
        {
            // Members without a TrendTypeAttribute are treated as ExpectedIncrease.
            TrendTypeAttribute trendTypeAttribute = GetAttribute<TrendTypeAttribute>(value);
            if (trendTypeAttribute == null)
                return IsMunicipalDashboard_TrendTypes.ExpectedIncrease;
            else
                return trendTypeAttribute.TrendType;
        }

        public static IsMunicipalDashboard_FormatType GetFormatType(Enum value)
        {
            FormatTypeAttribute formatTypeAttribute = GetAttribute<FormatTypeAttribute>(value);
            if (formatTypeAttribute == null)
                return IsMunicipalDashboard_FormatType.None;
            else
                return formatTypeAttribute.FormatType;
        }

        public static int GetNumberOfDecimals(Enum value)
        {
            // No DecimalPrecisionAttribute means 0 decimals. A present one has already been
            // clamped to at least 0 by its Precision getter.
            DecimalPrecisionAttribute precisionAttribute = GetAttribute<DecimalPrecisionAttribute>(value);
            if (precisionAttribute == null)
                return 0;
            else
                return precisionAttribute.Precision;
        }

        /// <summary>
        /// Resolves the member's field by name and returns the first attribute of type T, or null
        /// when there is none. For the attribute classes in this file AllowMultiple is false, so
        /// the first is the only one.
        /// </summary>
        private static T GetAttribute<T>(Enum value) where T : Attribute
        {
            Type type = value.GetType();
            FieldInfo fieldInfo = type.GetField(value.ToString());
            T[] customAttributes = (T[])fieldInfo.GetCustomAttributes(typeof(T), false);
            if (customAttributes != null && customAttributes.Length > 0)
                return customAttributes[0];
            return null;
        }

        private static bool HasAttribute<T>(Enum value) where T : Attribute
        {
            return (GetAttribute<T>(value) == null) ? false : true;
        }
    }

    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)]
    public class DetailedDescriptionAttribute : Attribute
    {

        /// <summary>
        /// The empty-string initializer is always overwritten by the constructor, so passing null
        /// makes DetailedDescription null.
        /// </summary>
        private string _DetailedDescription = string.Empty;

        public DetailedDescriptionAttribute(String detailedDescription)
        {
            _DetailedDescription = detailedDescription;
        }

        public String DetailedDescription
        {
            get { return _DetailedDescription; }
        }
    }

    [AttributeUsage(AttributeTargets.All,  Inherited = false, AllowMultiple = false)]
    public class TrendTypeAttribute : Attribute
    {
        private IsMunicipalDashboard_TrendTypes _TrendType;

        public TrendTypeAttribute(IsMunicipalDashboard_TrendTypes trendType)
        {
            _TrendType = trendType;
        }

        public IsMunicipalDashboard_TrendTypes TrendType
        {
            get { return _TrendType; }
        }
    }
    
    [AttributeUsage(AttributeTargets.All,  Inherited = false, AllowMultiple = false)]
    public class DecimalPrecisionAttribute : Attribute
    {
        private int _Precision;
        public int Precision
        {
            // Negative precisions are clamped: [DecimalPrecision(-2)] reads back as 0, so callers
            // never see a negative decimal count.
            get { return (_Precision < 0) ? 0 : _Precision; }
        }
        public DecimalPrecisionAttribute(int precision)
        {
            _Precision = precision;
        }
    }

    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)]
    public class FormatTypeAttribute : Attribute
    {
        IsMunicipalDashboard_FormatType _FormatType;
        public FormatTypeAttribute(IsMunicipalDashboard_FormatType formatType)
        {
            _FormatType = formatType;   
        }

        public IsMunicipalDashboard_FormatType FormatType
        {
            get { return _FormatType; }
        }
    }
}

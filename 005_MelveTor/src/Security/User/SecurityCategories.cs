using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MelveTor.Security.User
{
    /// <summary>
    /// The security categories of an application. The categories every application has are static;
    /// an application adds its own as SecurityCategory fields of a subclass, which its startup
    /// loads (ApplicationStartup.LoadSecurityCategories).
    /// </summary>
    public class SecurityCategories
    {
        public static readonly DatabaseCategory Database = new DatabaseCategory();
        public static readonly ProgramSetupCategory ProgramSetup = new ProgramSetupCategory();
        public static readonly BankingCategory Banking = new BankingCategory();
        public static readonly ReportingCategory Reporting = new ReportingCategory();
        public static readonly HelpMenuCategory HelpMenu = new HelpMenuCategory();
        public static readonly GISCategory GIS = new GISCategory();

        /// <summary>
        /// Every category of this object, the common ones first: the SecurityCategory fields, static
        /// or not, of this class and its subclasses.
        /// </summary>
        public virtual List<SecurityCategory> GetCategories()
        {
            var categories = new List<SecurityCategory>();
            for (var type = GetType(); type != typeof(object); type = type.BaseType)
            {
                categories.InsertRange(0, type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                                              .Where(field => typeof(SecurityCategory).IsAssignableFrom(field.FieldType))
                                              .Select(field => (SecurityCategory)field.GetValue(field.IsStatic ? null : this))
                                              .Where(category => category != null));
            }
            return categories;
        }
    }
}

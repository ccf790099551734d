/*
 * Prepares table view definitions in a fixed order. First every registered table gets the
 * application type and its column information, added through a field-information manager. Only
 * then is a caller-supplied creator class built from the global view manager, table dictionary,
 * database settings and user. After that, every public void method the creator type exposes is
 * invoked by reflection.
 */
using System;
using MelveTor.Data;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;

namespace LanbeLia.TableViewInformation
{
    public static class TableViewCreator
    {

        public static void CreateTableViews(Type createTableViewInformationClassType, Type tableFieldInformationManagerType)
        {
            // Used when no manager type is given; a supplied type needs a parameterless
            // constructor and must derive from TableFieldInformationManager, or the cast throws.
            TableFieldInformationManager tfim = new TableFieldInformationManager();
            if (tableFieldInformationManagerType != null)
                tfim = (TableFieldInformationManager)Activator.CreateInstance(tableFieldInformationManagerType);

            foreach (TableInformation ti in ApplicationGlobal.TableInformationDictionary.Values)
            {
                ti.ApplicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
                tfim.AddColumnInformation(ti);
            }
            // The creator type needs a public constructor that takes these four arguments in
            // exactly this order.
            MelveTor.TableViewInformation.CreateTableViewInformationBase tableViewCreatorObject = (MelveTor.TableViewInformation.CreateTableViewInformationBase)Activator.CreateInstance(createTableViewInformationClassType, new object[] { ApplicationGlobal.TableViewInformationManager, ApplicationGlobal.TableInformationDictionary, ApplicationGlobal.ApplicationDatabaseSettings, ApplicationGlobal.User});
            // GetMembers returns public members, inherited ones included, so inherited public void
            // methods are run as well.
            System.Reflection.MemberInfo[] func = createTableViewInformationClassType.GetMembers();
            for (int i = 0; i < func.GetLength(0); i++)
            {
                if (func[i].MemberType == System.Reflection.MemberTypes.Method)
                {
                    // Looking the method up again by name throws AmbiguousMatchException if the
                    // type has several public overloads with that name.
                    System.Reflection.MethodInfo methodInfoTest = createTableViewInformationClassType.GetMethod(func[i].Name);
                    if (methodInfoTest.ReturnType.Name.Equals("Void", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Methods are called with no arguments, so a public void method that takes
                        // parameters makes Invoke throw TargetParameterCountException.
                        methodInfoTest.Invoke(tableViewCreatorObject, null);
                    }
                }
            }
        }
    }
}

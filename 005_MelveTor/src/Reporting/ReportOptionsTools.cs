using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace MelveTor.Reporting
{
    public static class ReportOptionsTools
    {
        /// <summary>
        /// Copies every public writable property of settingsObject's runtime type onto newObject,
        /// skipping XmlIgnore properties. Reference values are shared, not cloned, except
        /// List&lt;string&gt;. Returns newObject.
        /// </summary>
        public static object CopyProperties(object settingsObject, object newObject)
        {
            Type type = settingsObject.GetType();

            System.Reflection.MemberInfo[] members = type.GetMembers();

            for (int i = 0; i < members.Length; i++)
            {
                if (members[i].MemberType == System.Reflection.MemberTypes.Property)
                {
                    System.Reflection.PropertyInfo settingPropertyInfo = type.GetProperty(members[i].Name);

                    object[] attribs = settingPropertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);

                    if(attribs.Length == 0 && settingPropertyInfo.CanWrite)
                    {
                        // When both lists exist, the destination keeps its own list instance and
                        // only its contents are replaced. The two objects therefore never share
                        // the same List<string>.
                        if (settingPropertyInfo.PropertyType == typeof(List<string>))
                        {
                            List<string> firstList = settingPropertyInfo.GetValue(settingsObject, null) as List<string>;

                            List<string> secondList = settingPropertyInfo.GetValue(newObject, null) as List<string>;

                            if(secondList == null || firstList == null)
                            {
                                // Fall Through to need to set it, i.e. this should never happens,
                                // it would have already thrown an exception
                                settingPropertyInfo.SetValue(newObject, settingPropertyInfo.GetValue(settingsObject, null), null);
                            }
                            else
                            {
                                // somehow in the Property Cloning, since the array when it is cloned is actually empty
                                // we get back empty clones only so we add its contents with list.AddRange() instead so that
                                // we dont have to add it at run-time...
                                string[] items = firstList.ToArray();
                                secondList.Clear();
                                secondList.AddRange(items);
                            }
                        }
                        else
                        {
                            settingPropertyInfo.SetValue(newObject, settingPropertyInfo.GetValue(settingsObject, null), null);
                        }
                    }
                }
            }

            return newObject;
        }

        /// <summary>
        /// Copies by property name between objects of possibly different types. It skips names
        /// missing on the destination, XmlIgnore or read-only source properties, and properties
        /// whose types differ. Any error on a property is swallowed and the copy moves on to the
        /// next property.
        /// </summary>
        public static object CopyPropertiesTypeIndependant(object settingsObject, object newObject)
        {
            Type firstType = settingsObject.GetType();
            Type secondType = newObject.GetType();

            System.Reflection.MemberInfo[] members = firstType.GetMembers();

            for (int i = 0; i < members.Length; i++)
            {
                try
                {
                    // copy properties only, i dont have
                    //  time to go through the fields too...
                    if (members[i].MemberType != System.Reflection.MemberTypes.Property)
                    {
                        continue;
                    }

                    System.Reflection.PropertyInfo sourcePropertyInfo = firstType.GetProperty(members[i].Name);

                    System.Reflection.PropertyInfo destinationPropertyInfo = secondType.GetProperty(members[i].Name);

                    // it is possible that since the <T> type is the same
                    //  on the reportMetoOrigin but not on the undderlying properties
                    //  so skip this property if it does not exist on the destination object
                    if (destinationPropertyInfo == null)
                    {
                        continue;
                    }

                    object[] attribs = sourcePropertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), true);

                    if (attribs.Length != 0 || !sourcePropertyInfo.CanWrite)
                    {
                        continue;
                    }

                    // its possible that the type is mismatched!!!!
                    if (sourcePropertyInfo.PropertyType != destinationPropertyInfo.PropertyType)
                    {
                        continue;
                    }

                    // List<string> is handled as in CopyProperties: the destination list's
                    // contents are replaced, not its reference.
                    if (sourcePropertyInfo.PropertyType == typeof(List<string>))
                    {
                        List<string> firstList = sourcePropertyInfo.GetValue(settingsObject, null) as List<string>;

                        List<string> secondList = destinationPropertyInfo.GetValue(newObject, null) as List<string>;

                        if (secondList == null || firstList == null)
                        {
                            // Fall Through to need to set it, i.e. this should never happens,
                            // it would have already thrown an exception
                            destinationPropertyInfo.SetValue(newObject, sourcePropertyInfo.GetValue(settingsObject, null), null);
                        }
                        else
                        {
                            // somehow in the Property Cloning, since the array when it is cloned is actually empty
                            // we get back empty clones only so we add its contents with list.AddRange() instead so that
                            // we dont have to add it at run-time...
                            string[] items = firstList.ToArray();
                            secondList.Clear();
                            secondList.AddRange(items);
                        }
                    }
                    else
                    {
                        destinationPropertyInfo.SetValue(newObject, sourcePropertyInfo.GetValue(settingsObject, null), null);
                    }
                }
                catch (Exception)
                {
                }
            }

            return newObject;
        }
    }
}

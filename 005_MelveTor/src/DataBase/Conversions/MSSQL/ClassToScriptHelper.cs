using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveTor.DataBase.Conversions.MSSQL
{
    /// <summary>
    /// Flattens a record type into one ClassInfo by reflection. Nested struct fields become columns
    /// named parent_child, and the stack of prefixes tracks the current nesting path.
    /// </summary>
    public class ClassToScriptHelper
    {

        Stack<KeyValuePair<Type, string>> fieldPrefixes = new Stack<KeyValuePair<Type, string>>();

        public ClassToScriptHelper()
        {            
        }

        /// <summary>
        /// The prefix stack is cleared on each call so one helper can script several types. The
        /// underscores from prefixing are kept because ModifyUnderscores is turned off.
        /// </summary>
        public string GetScript<T>() where T : new()
        {
            StringBuilder stringBuilder = new StringBuilder();
            T dataObject = new T();
            ClassInfo classInfo = new ClassInfo(dataObject.GetType().Name);
            fieldPrefixes.Clear();
            ExtractFieldsFromObject(classInfo, stringBuilder, string.Empty, dataObject);
            ScriptGenerator scriptGenerator = new ScriptGenerator(classInfo);
            scriptGenerator.ModifyUnderscores = false;
            return scriptGenerator.GenerateScript();
        }

        private void ExtractFieldsFromObject(
            ClassInfo classInfo, 
            StringBuilder stringBuilder, 
            string fieldPrefix, 
            object dataObject)
        {
            FieldInfo[] fieldInfos = dataObject.GetType().GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                //removes prefixes until it reaches the field type matching the current field type
                while (fieldInfo.ReflectedType != null && fieldPrefixes.Count > 0)
                {
                    KeyValuePair<Type, string> keyVal = fieldPrefixes.Peek();
                    if (keyVal.Key != fieldInfo.ReflectedType)
                    {
                        fieldPrefixes.Pop();
                    }
                    else
                    {
                        break;
                    }
                }

                //removes the last prefix if it has just returned from gathering the data of the last prefix
                if (fieldPrefixes.Count > 0)
                {
                    KeyValuePair<Type, string> keyVal = fieldPrefixes.Peek();
                    if (keyVal.Key == fieldInfo.FieldType)
                    {
                        keyVal = fieldPrefixes.Peek();
                        if (keyVal.Value != fieldInfo.Name)
                        {
                            fieldPrefixes.Pop();
                        }
                    }
                }

                //Adds field, since it is a primitive type.
                if (fieldInfo.FieldType.FullName.StartsWith("System."))
                {
                    //if the field type is a string arrray it will need to look like a char
                    string useFieldType = fieldInfo.FieldType.Name;
                    // Strings, bytes and byte arrays are all recorded as char, so ScriptGenerator
                    // treats them as text of the MarshalAs SizeConst length.
                    if (fieldInfo.FieldType == typeof(string) || fieldInfo.FieldType == typeof(byte))
                    {
                        useFieldType = "char";
                    }
                    if (useFieldType.Equals("Byte[]"))
                    {
                        useFieldType = "char";
                    }

                    //gets the field size from the MarshalAsAttribute
                    int fieldSize = 0;
                    object[] attributes = fieldInfo.GetCustomAttributes(typeof(MarshalAsAttribute), false);
                    // Without exactly one MarshalAs attribute the size stays 0, which
                    // FieldInformation turns into a single byte for char fields.
                    if (attributes != null && attributes.Length == 1)
                    {
                        fieldSize = ((MarshalAsAttribute)attributes[0]).SizeConst;
                    }

                    //builds the field name from the prefixes
                    string fieldPrefixDirty = string.Empty;
                    KeyValuePair<Type, string>[] keyVals = fieldPrefixes.ToArray();
                    // ToArray returns the stack from top to bottom, so walking it backward builds
                    // the prefix from the outermost level inward. Example: Head then Date gives
                    // Head_Date_Day.
                    for (int i = keyVals.Length - 1; i >= 0; i--)
                    {
                        KeyValuePair<Type, string> keyVal = keyVals[i];
                        fieldPrefixDirty += keyVal.Value + "_";
                    }
                    string useFieldName = fieldPrefixDirty + fieldInfo.Name;

                    //creates FieldInformation from details, and adds it to the ClassInfo
                    FieldInformation fieldInformation = new FieldInformation(useFieldType, useFieldName, fieldSize);
                    classInfo.AddField(fieldInformation);

                    stringBuilder.Append(fieldInfo.FieldType.FullName + " " + useFieldName + ";\r\n");
                }
                //if the field type is not a primtive type, add the field type to the prefix, and get the information from the child types.
                else
                {
                    fieldPrefixes.Push(new KeyValuePair<Type, string>(fieldInfo.FieldType, fieldInfo.Name));
                    // A new instance of the nested type is created for reflection, so every nested
                    // type needs a public parameterless constructor or must be a struct.
                    ExtractFieldsFromObject(classInfo, stringBuilder, fieldPrefix, Activator.CreateInstance(fieldInfo.FieldType));
                }
            }
        }
    }
}

using System;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using System.Collections.Concurrent;
using MelveTor.Web.Structures.Hr.Questions.QuestionTypes;

namespace MelveTor.Web.Structures.Hr.Questions
{
    /// <summary>
    /// Each question type needs it's own serializer, since we do some nifty interface serialization and we need
    /// to limit that functionality to only certain allowed question types - don't need it used by arbitrary
    /// types (yet)
    /// </summary>
    public static class QuestionSerializer
    {
        private static readonly ConcurrentDictionary<Type, XmlSerializer> RootedSerializers = new ConcurrentDictionary<Type, XmlSerializer>();
        /// <summary>
        /// Any question type not listed returns null rather than throwing.
        /// </summary>
        public static BaseQuestion DeserializeQuestion(String xml, QuestionType questionType)
        {
            switch( questionType ) {
                case QuestionType.Date:            return DeserializeFromXml<DateQuestion>(xml);
                case QuestionType.MultipleChoice:  return DeserializeFromXml<MultipleChoiceQuestion>(xml);
                case QuestionType.CheckBox:        return DeserializeFromXml<CheckBoxQuestion>(xml);
                case QuestionType.Number:          return DeserializeFromXml<NumberQuestion>(xml);
                case QuestionType.Text:            return DeserializeFromXml<TextQuestion>(xml);
            }

            return null;
        }



        /// <summary>
        /// The root element is the default one for T. It is not "BaseQuestion", which
        /// DeserializeFromXml expects.
        /// </summary>
        public static String SerializeToXml<T>( T value)
        {
            // The invariant culture keeps the output independent of the server locale.
            var writer = new StringWriter( CultureInfo.InvariantCulture );
            var serializer = new XmlSerializer( typeof(T) );

            serializer.Serialize(writer, value);

            return writer.ToString();
        }



        public static T DeserializeFromXml<T>(string xml) where T: class
        {
          // Null and empty input return null rather than letting XmlSerializer throw.
          if( String.IsNullOrEmpty(xml)) {
              return null;
          }

          // Looks like the interface inheritance issue needs a class-based serializer - odd - but ok
          var serializer = RootedSerializers.GetOrAdd( typeof(T), type => {
              var attrib = new XmlRootAttribute("BaseQuestion");
              attrib.IsNullable = true;

              return new XmlSerializer( type, attrib);
          });

          var reader = new StringReader(xml);

          // The cast gives null only if the result is not a T. Malformed XML throws instead.
          return serializer.Deserialize(reader) as T;
        }
    }
}

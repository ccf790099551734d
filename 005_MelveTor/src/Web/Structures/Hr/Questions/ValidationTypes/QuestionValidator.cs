/*
 * Checks an answered question in two stages: first whether a required question has an answer, then
 * answer checks that derived validators supply by overriding AnswerValidation. The XmlInclude
 * attributes let XmlSerializer read and write the date, range and text validators through this
 * base type.
 */
using System;
using System.Xml.Serialization;
using MelveTor.Web.Structures.Hr.Questions.QuestionTypes;

namespace MelveTor.Web.Structures.Hr.Questions.ValidationTypes
{
    [XmlInclude(typeof(DateValidator))]
    [XmlInclude(typeof(RangeValidator))]
    [XmlInclude(typeof(TextValidator))]
    [Serializable]
    public class QuestionValidator  
    {
        public ErrorCode Validate(BaseQuestion question)
        {
            // Easy test, see if required is met.
            var result = new ErrorCode(RequiredValidator(question), "This question is required");

            if (!result.Success){
                return result;
            }

            // An optional question left unanswered skips answer validation, so AnswerValidation
            // only sees required questions or ones with an answer.
            if( !question.Required && question.Answer.IsNullOrEmpty() ) {
                return new ErrorCode();
            }
            
            // then delegate the rest somewhere
            return AnswerValidation(question);
        }

        protected virtual ErrorCode AnswerValidation(BaseQuestion question)
        {
            //  No validation BY DEFAULT
            return new ErrorCode();
        }

        private static bool RequiredValidator(BaseQuestion question)
        {
            var result = !question.Required || (question.Required && !question.Answer.IsNullOrEmpty());

            var checkBox = question as CheckBoxQuestion;

            if (checkBox != null && checkBox.Required)
            {
                // A required check box also needs AnswerAsBoolean to be true, so an answer that is
                // present still fails when it is false.
                result &= checkBox.AnswerAsBoolean;
            }

            return result;
        }
    }
}

/*
 * Abstract, XML-serializable base for questionnaire questions, holding text, answer and
 * validators. Validate runs each validator against the question and merges their errors into one
 * ErrorCode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using MelveTor.Web.Structures.Hr.Questions.ValidationTypes;

namespace MelveTor.Web.Structures.Hr.Questions.QuestionTypes
{
	[Serializable]
	[XmlInclude(typeof(DateQuestion))]
	[XmlInclude(typeof(MultipleChoiceQuestion))]
	[XmlInclude(typeof(NumberQuestion))]
	[XmlInclude(typeof(TextQuestion))]
	[XmlInclude(typeof(CheckBoxQuestion))]
	[XmlInclude(typeof(QuestionValidator))]
	public abstract class BaseQuestion
	{
		public string Text { get; set; }

		public bool Required { get; set; }

		public string Answer { get; set; }

		public List<QuestionValidator> Validators { get; set; }

		/// <summary>
		/// Index is not serialized, so it must be set again after deserialization before FieldName
		/// is used.
		/// </summary>
		[XmlIgnore] 
		public int Index { get; set; }

		[XmlIgnore] 
		public string FieldName { get { return string.Format(CultureInfo.InvariantCulture, "Answers[{0}]", Index); } }

		protected BaseQuestion()
		{
			Validators = new List<QuestionValidator>();
		}

		public ErrorCode Validate()
		{
			// A default QuestionValidator is stored on the question, so later calls reuse it.
			if (!HasValidators())
			{
				Validators = new List<QuestionValidator>
					{
						new QuestionValidator()
					};
			}

			var errors = new ErrorCode();
			foreach (var validator in Validators)
				errors.CombineErrorCode(validator.Validate(this));

			return errors;
		}

		protected bool HasValidators()
		{
			return Validators != null && Validators.Count > 0;
		}
	}
}

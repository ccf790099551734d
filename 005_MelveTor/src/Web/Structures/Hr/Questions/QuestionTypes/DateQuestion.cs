/*
 * Date question that reads its date range from its first DateValidator and parses Answer in the
 * current culture.
 */
using System;
using System.Linq;
using MelveTor.Web.Structures.Hr.Questions.ValidationTypes;

namespace MelveTor.Web.Structures.Hr.Questions.QuestionTypes
{
	[Serializable]
	public class DateQuestion : BaseQuestion
	{
		public DateTime? MinDate
		{
			get
			{
				var validator = GetValidator();
				return validator != null ? validator.MinDate : null;
			}
		}

		public DateTime? MaxDate
		{
			get
			{
				var validator = GetValidator();
				return validator != null ? validator.MaxDate : null;
			}
		}

		public DateTime? AnswerAsDate
		{
			get
			{
				DateTime result;
				var parsed = DateTime.TryParse(Answer, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out result);
				if (parsed)
					return result;

				// Null when Answer is null, empty, or not a date in the current culture.
				return null;
			}
			set { Answer = value.ToDateString(); }
		}

		private DateValidator GetValidator()
		{
			if (!HasValidators())
				return null;

			// The match is on the exact type, so a subclass of DateValidator is not picked up.
			return Validators.FirstOrDefault(o => o.GetType() == typeof(DateValidator)) as DateValidator;
		}
	}
}

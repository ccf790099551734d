/*
 * Text question that may be a text area and takes its maximum length from its first TextValidator.
 */
using System;
using System.Linq;
using MelveTor.Web.Structures.Hr.Questions.ValidationTypes;

namespace MelveTor.Web.Structures.Hr.Questions.QuestionTypes
{
	[Serializable]
	public class TextQuestion : BaseQuestion
	{
		public bool IsTextArea { get; set; }

		public int? MaxLength
		{
			get
			{
				if (!HasValidators())
					return null;

				// The match is on the exact type, giving null when no TextValidator is present.
				var validator = Validators.FirstOrDefault(o => o.GetType() == typeof(TextValidator)) as TextValidator;
				return validator == null ? null : validator.MaxLength;
			}
		}
	}
}

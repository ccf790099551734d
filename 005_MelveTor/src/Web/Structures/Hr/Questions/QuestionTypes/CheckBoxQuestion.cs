/*
 * Check box question whose answer reads as true only when Answer parses as the boolean true.
 */
using System;

namespace MelveTor.Web.Structures.Hr.Questions.QuestionTypes
{
	[Serializable]
    public class CheckBoxQuestion: BaseQuestion
    {

		public bool AnswerAsBoolean
		{
			get
			{
				bool result;
				var parsed = Boolean.TryParse(Answer, out result);
				return parsed && result;
			}
		}
	}
}

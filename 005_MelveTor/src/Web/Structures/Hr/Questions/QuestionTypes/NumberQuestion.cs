/*
 * Number question with a flag for whether decimal answers are allowed.
 */
using System;

namespace MelveTor.Web.Structures.Hr.Questions.QuestionTypes
{
	[Serializable]
    public class NumberQuestion: BaseQuestion
    {
		public bool AllowDecimals { get; set; }
	}
}

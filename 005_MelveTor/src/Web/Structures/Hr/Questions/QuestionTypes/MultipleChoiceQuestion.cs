/*
 * Multiple choice question that carries the list of possible answers.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Structures.Hr.Questions.QuestionTypes
{
	[Serializable]
	public class MultipleChoiceQuestion: BaseQuestion
	{
		public virtual List<string> PossibleAnswers { get; set; }
	}
}

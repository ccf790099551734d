/*
 * Question node of the tree, holding its text and the answers offered. Each answer's NextQuestion
 * is again a question, so questions and answers alternate down the tree.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class PermitApplicationQuestionModelDto
	{
		private List<PermitApplicationAnswerModelDto> _permitApplicationAnswerModelDtos;
		/// <summary>
		/// Reading a null field returns a new empty list.
		/// </summary>
		public List<PermitApplicationAnswerModelDto> PermitApplicationAnswerModelDtos { get {
			if (_permitApplicationAnswerModelDtos == null) { _permitApplicationAnswerModelDtos = new List<PermitApplicationAnswerModelDto>(); }
			return _permitApplicationAnswerModelDtos; }
			set
			{ _permitApplicationAnswerModelDtos = value; } }
		public string QuestionText { get; set; }
	}
}

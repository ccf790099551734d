/*
 * One answer in the permit application question tree: its text, the question it leads to, and the
 * permit types it maps to, given both as bare Guids and as
 * PermitApplicationAnswerPermitTypeModelDto rows.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class PermitApplicationAnswerModelDto
	{
		private List<Guid> _permitTypeGuids;
		private List<PermitApplicationAnswerPermitTypeModelDto> _permitApplicationAnswerPermitTypeModelDtos;
		public Guid Guid { get; set; }
		public string AnswerText { get; set; }
		/// <summary>
		/// Null unless set, so an answer without it leaves nothing further to follow from
		/// GetPermitApplicationQuestionTreeModelDto.FirstQuestion.
		/// </summary>
		public PermitApplicationQuestionModelDto NextQuestion { get; set; }
		/// <summary>
		/// Both list getters create an empty list when their field is null, so neither ever returns
		/// null.
		/// </summary>
		public List<Guid> PermitTypeGuids { get {
			if (_permitTypeGuids == null) { _permitTypeGuids = new List<Guid>(); }
			return _permitTypeGuids; }
			set
			{ _permitTypeGuids = value; } }
		public List<PermitApplicationAnswerPermitTypeModelDto> PermitApplicationAnswerPermitTypeModelDtos { get {
			if (_permitApplicationAnswerPermitTypeModelDtos == null) { _permitApplicationAnswerPermitTypeModelDtos = new List<PermitApplicationAnswerPermitTypeModelDto>(); }
			return _permitApplicationAnswerPermitTypeModelDtos; }
			set
			{ _permitApplicationAnswerPermitTypeModelDtos = value; } }
	}
}

/*
 * Result list of projects; the getter swaps a null field for a new empty list, so it never returns
 * null.
 */
using System.Collections.Generic;
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
	public class GetProjectsUserCanApplyForPzeProcessesForResultDto
	{
		private List<ProjectDto> _projects;
		public List<ProjectDto> Projects { get {
			if (_projects == null) { _projects = new List<ProjectDto>(); }
			return _projects; }
			set
			{ _projects = value; } }
	}
}

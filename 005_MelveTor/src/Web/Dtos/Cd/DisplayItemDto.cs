/*
 * Holds a label, a field value and an optional record link for display.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class DisplayItemDto
	{

    #region Properties

    public string Field { get; set; }

    public string Label { get; set; }

    public RecordLinkDto RecordLinkDto { get; set; }

    #endregion

		#region Methods

		/// <summary>
		/// Private, so outside code must use the two-argument constructor.
		/// </summary>
		private DisplayItemDto()
		{
		}

		/// <summary>
		/// Takes the label first and the field second; RecordLinkDto is left null.
		/// </summary>
		public DisplayItemDto(string label, string field)
		{
			Field = field;
			Label = label;
		}

		#endregion

	}
}

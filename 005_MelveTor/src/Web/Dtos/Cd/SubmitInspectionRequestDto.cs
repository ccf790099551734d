/*
 * Inspection request submission: the inspection type and parent record, the requested day as
 * separate year, month and day integers, contact details, notes, accepted disclaimers and attached
 * documents. The disclaimer and document properties create their values on first read. The scalar
 * properties only wrap their backing fields.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class SubmitInspectionRequestDto
	{
		private AcceptedDisclaimersDto _acceptedDisclaimersDto;
		/// <summary>
		/// Reading a null field creates a new AcceptedDisclaimersDto, so callers can fill it
		/// without a null check; assigning null means the next read returns a fresh instance.
		/// </summary>
		public AcceptedDisclaimersDto AcceptedDisclaimersDto { get {
			if (_acceptedDisclaimersDto == null) { _acceptedDisclaimersDto = new AcceptedDisclaimersDto(); }
			return _acceptedDisclaimersDto; }
			set
			{ _acceptedDisclaimersDto = value; } }
		private List<CreateDocumentDto> _attachedDocuments;
		/// <summary>
		/// Documents use the same lazy pattern: the getter never returns null, and the setter
		/// stores the caller's list reference.
		/// </summary>
		public List<CreateDocumentDto> AttachedDocuments { get {
			if (_attachedDocuments == null) { _attachedDocuments = new List<CreateDocumentDto>(); }
			return _attachedDocuments; }
			set
			{ _attachedDocuments = value; } }
		private string _contactEmailAddress;
		public string ContactEmailAddress { get {
			return _contactEmailAddress; } set
			{ _contactEmailAddress = value; } }
		private string _contactName;
		public string ContactName { get {
			return _contactName; } set
			{ _contactName = value; } }
		private string _contactPhoneNumber;
		public string ContactPhoneNumber { get {
			return _contactPhoneNumber; } set
			{ _contactPhoneNumber = value; } }
		/// <summary>
		/// Day, Month and Year are stored separately and are not range-checked here; each one is 0
		/// until it is set.
		/// </summary>
		private int _day;
		public int Day { get {
			return _day; } set
			{ _day = value; } }
		private Guid _inspectionParentGuid;
		public Guid InspectionParentGuid { get {
			return _inspectionParentGuid; } set
			{ _inspectionParentGuid = value; } }
		private int _inspectionParentTypeEnum;
		/// <summary>
		/// A plain integer, unlike InspectionRequestParentDto, which holds the
		/// InspectionRequestParentType enum.
		/// </summary>
		public int InspectionParentTypeEnum { get {
			return _inspectionParentTypeEnum; } set
			{ _inspectionParentTypeEnum = value; } }
		private Guid _inspectionTypeGuid;
		public Guid InspectionTypeGuid { get {
			return _inspectionTypeGuid; } set
			{ _inspectionTypeGuid = value; } }
		private int _month;
		public int Month { get {
			return _month; } set
			{ _month = value; } }
		private string _notes;
		public string Notes { get {
			return _notes; } set
			{ _notes = value; } }
		private int _year;
		public int Year { get {
			return _year; } set
			{ _year = value; } }
	}
}

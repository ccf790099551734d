/*
 * User-messaging abstraction for confirmations, plain messages, errors given as text or an
 * ErrorCode, a program-setup error tied to a Type, and security-access warnings. Only
 * DisplayConfirmation returns a value.
 */
using System;

namespace MelveTor.Interfaces
{
	public interface IDisplayMessage
	{
		bool DisplayConfirmation(string message, string title);
		void DisplayMessage(string message, string title);
		void DisplayError(string message, string title);
		void DisplayError(ErrorCode error);
		void DisplayProgramSetupErrorForm(string message, string title, Type programSetupType);
		void DisplaySecurityAccessWarning(string message, string category, string securityItem);
	}
}

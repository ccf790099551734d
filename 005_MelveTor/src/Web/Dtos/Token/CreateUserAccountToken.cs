using System;

namespace MelveTor.Web.Dtos.Token
{
	/// <remarks>DO NOT EDIT!!! this class is part of how BRALANORLink and BRALANOR Services communicate together.
	/// Changing anything about this class would require a complete build out of BRALANORLink, BRALANOR Services and any other application
	/// that currently uses BRALANOR Services.</remarks>
	[Serializable]
	public class CreateUserAccountToken : WebDataServiceToken
	{
		private const string Key = "CREATE_USER_ACCOUNT_TOKEN_KEY";
		public CreateUserAccountToken() : base(WebDataServiceToken.CreateToken(Key)) { }

		public static CreateUserAccountToken GetToken()
		{
			return new CreateUserAccountToken();
		}
	}
}

using System;

namespace MelveTor.Web.Dtos.Token
{
	/// <remarks>DO NOT EDIT!!! this class is part of how BRALANORLink and BRALANOR Services communicate together.
	/// Changing anything about this class would require a complete build out of BRALANORLink, BRALANOR Services and any other application
	/// that currently uses BRALANOR Services.</remarks>
	[Serializable]
	public class GetUserAccountsToken: WebDataServiceToken
	{
		private const string Key = "GET_USER_ACCOUNTS_TOKEN_KEY";
		public GetUserAccountsToken() : base(WebDataServiceToken.CreateToken(Key)) {}

		public static GetUserAccountsToken GetToken()
		{
			return new GetUserAccountsToken();
		}
	}
}

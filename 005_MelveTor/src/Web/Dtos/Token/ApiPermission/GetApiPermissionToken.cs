using System;

namespace MelveTor.Web.Dtos.Token.ApiPermission
{
	/// <remarks>DO NOT EDIT!!! this class is part of how BRALANORLink and BRALANOR Services communicate together.
	/// Changing anything about this class would require a complete build out of BRALANORLink, BRALANOR Services and any other application
	/// that currently uses BRALANOR Services.</remarks>
	[Serializable]
	public class GetApiPermissionToken: WebDataServiceToken
	{
		private const string Key = "GET_API_PERMISSION_TOKEN_KEY";
		public GetApiPermissionToken() : base(WebDataServiceToken.CreateToken(Key)) {}

		public static GetApiPermissionToken GetToken()
		{
			return new GetApiPermissionToken();
		}
	}
}

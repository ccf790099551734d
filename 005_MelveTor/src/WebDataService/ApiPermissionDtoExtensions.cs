/*
 * Adds a Copy extension for ApiPermissionDto that carries over the feature, token, Disabled, Id
 * and UnitId values and gives the result a fresh consumer built by ApiConsumerDto.Copy.
 */
using MelveTor.WebDataService;

namespace MelveTor.WebDataService
{
	public static class ApiPermissionDtoExtensions
	{
		public static ApiPermissionDto Copy(this ApiPermissionDto apiPermissionDto)
		{
			return new ApiPermissionDto
			{
				ApiConsumerDto = apiPermissionDto.ApiConsumerDto.Copy(),
				ApiFeatureEnum = apiPermissionDto.ApiFeatureEnum,
				ApiToken = apiPermissionDto.ApiToken,
				Disabled = apiPermissionDto.Disabled,
				Id = apiPermissionDto.Id,
				UnitId = apiPermissionDto.UnitId
			};
		}
	}
}

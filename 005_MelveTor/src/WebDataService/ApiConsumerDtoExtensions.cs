/*
 * Adds a Copy extension that builds a new ApiConsumerDto holding the same Disabled, Id and Name
 * values.
 */
using MelveTor.WebDataService;

namespace MelveTor.WebDataService
{
	public static class ApiConsumerDtoExtensions
	{
		public static ApiConsumerDto Copy(this ApiConsumerDto apiConsumerDto)
		{
			return new ApiConsumerDto
			{
				Disabled = apiConsumerDto.Disabled,
				Id = apiConsumerDto.Id,
				Name = apiConsumerDto.Name
			};
		}
	}
}

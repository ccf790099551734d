/*
 * Wraps each ApiFeatureEnum value in a fixed ApiFeature instance held in a static field, so
 * features travel as objects but compare, hash and print by their enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelveTor.Web.Structures.Api
{
	public class ApiFeature
	{
		private readonly ApiFeatureEnum _apiFeatureEnum;

		public ApiFeatureEnum ApiFeatureEnum { get { return _apiFeatureEnum; } }

		/// <summary>
		/// The parameterless instance exists only so GetApiFeatures has something to call
		/// GetProperties on.
		/// </summary>
		private ApiFeature() { }
		private ApiFeature(ApiFeatureEnum apiFeatureEnum)
		{
			_apiFeatureEnum = apiFeatureEnum;
		}

		public static ApiFeature GetApiFeature(ApiFeatureEnum apiFeatureEnum)
		{
			// Returns null when no listed feature has the value, and throws if more than one does.
			return GetApiFeatures().SingleOrDefault(apiFeature => apiFeature.ApiFeatureEnum == apiFeatureEnum);
		}

		public static IEnumerable<ApiFeature> GetApiFeatures()
		{
			return new ApiFeature().GetProperties<ApiFeature, ApiFeature>();
		}

		public static readonly ApiFeature CraRequest = new ApiFeature(ApiFeatureEnum.CraRequest);
		public static readonly ApiFeature EnforcementStatus = new ApiFeature(ApiFeatureEnum.EnforcementStatus);
		public static readonly ApiFeature EPlanReview = new ApiFeature(ApiFeatureEnum.EPlanReview);
		public static readonly ApiFeature Dorvinex = new ApiFeature(ApiFeatureEnum.Dorvinex);
		public static readonly ApiFeature Selectron = new ApiFeature(ApiFeatureEnum.Selectron);

		public override bool Equals(object obj)
		{
			return obj.InvokeIfType<ApiFeature, bool>(apiFeature => apiFeature.ApiFeatureEnum == ApiFeatureEnum);
		}

		/// <summary>
		/// Hashing the enum value keeps features that Equals treats as equal in the same bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return ApiFeatureEnum.GetHashCode();
		}

		public override string ToString()
		{
			return ApiFeatureEnum.GetDescription();
		}
	}
}

/*
 * Finds class-based feature packs: each call gathers the FeaturePack values that GetProperties
 * reports for a fresh FeaturePacks instance and filters them with a compiled predicate, and both
 * narrower lookups go through that one method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using MelveTor.Collections;
using MelveTor.Tools.DeserializationBinders;
using MelveTor.Tools.Expressions;

namespace MelveTor.Web
{
    public partial class FeaturePacks
    {
        public static IEnumerable<FeaturePack> GetFeaturePacks(Expression<Func<FeaturePack, bool>> predicate = null)
        {
            // Without a predicate, PredicateBuilder.True supplies the expression to compile.
            predicate = predicate ?? PredicateBuilder.True<FeaturePack>();
            return new FeaturePacks().GetProperties<FeaturePacks, FeaturePack>().Where(predicate.Compile());
        }

        public static FeaturePack GetFeaturePack(FeaturePackType featurePackType)
        {
            // SingleOrDefault gives null when no pack has the type, which the FeaturePacks lookups
            // take as the cue to use their switch tables, and it throws if two packs share the
            // type.
            return GetFeaturePacks(featurePack => featurePack.FeaturePackType == featurePackType).SingleOrDefault();
        }

        public static IEnumerable<FeaturePack> GetFeaturePacks(OnlineServiceCategory onlineServiceCategory)
        {
            return GetFeaturePacks(featurePack => featurePack.OnlineServiceCategories.Contains(onlineServiceCategory));
        }
    }
}

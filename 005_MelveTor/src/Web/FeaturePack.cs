/*
 * Base of every class-based feature pack: the FeaturePackType given to the constructor is its
 * fixed identity for the FeaturePacks lookups, and price and unit percent default to 2.00 and
 * 20.00 unless overridden. Subclasses must supply the title, description, application type and
 * service categories.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using MelveTor.Tools.Expressions;

namespace MelveTor.Web
{
    public abstract class FeaturePack
    {
        private readonly FeaturePackType _featurePackType;
        public virtual double DefaultPrice { get { return 2.00D; } }
        public virtual double DefaultUnitPercent { get { return 20.00D; } }
        public abstract string Description { get; }
        public FeaturePackType FeaturePackType { get { return _featurePackType; } }
        public abstract IsApplicationType IsApplicationType { get; }
        public abstract IEnumerable<OnlineServiceCategory> OnlineServiceCategories { get; }
        public abstract string Title { get; }
        
        protected FeaturePack(FeaturePackType featurePackType)
        {
            _featurePackType = featurePackType;
        }
    }
}

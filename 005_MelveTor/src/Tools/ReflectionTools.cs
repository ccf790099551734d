using System;
using MelveTor.Validation;

namespace MelveTor.Tools
{
    public static class ReflectionTools
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="generic">Type to bind (ie., <see cref="Setup">typeof(MelveTor.DataSets.Setup.Setup.LandingDataTable)</see></param>
        /// <param name="innerType">Actual type to use in the generic (ie.,<see cref="Setup.Setup">typeof(MelveTor.DataSets.Setup.Setup.Landing)</see></param>
        /// <param name="args">paramater list as required by the constuctor for the generic</param>
        /// <returns></returns>
        /// <example>
        /// <code>
        /// LandingDataTable  _LandingTable = new LandingDataTable();
        /// var searchParameter = (ISearchParameter)ReflectionTools.CreateGeneric(searchClassType, _LandingTable, whereClauseItems, true);
        /// </code>
        /// </example>
        public static object CreateGeneric( Type generic, Type innerType, params object[] args ) {
			// Both types must be non-null; the inner type becomes the single generic argument.
			Guard.IsNotNull( generic, "generic" );
			Guard.IsNotNull( innerType, "innerType" );

			var specificType = GetGenericType( generic, innerType );
			// The arguments must match a public constructor of the closed type, or Activator
			// throws.
			return Activator.CreateInstance( specificType, args );
		}

		private static Type GetGenericType( Type generic, Type innerType ) {
			Guard.IsNotNull( generic, "generic" );

			return generic.MakeGenericType( new Type[] { innerType } );
		}		
    }
}

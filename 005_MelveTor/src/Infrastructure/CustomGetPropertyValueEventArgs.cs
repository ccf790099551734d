using System;

namespace MelveTor.Infrastructure
{
	/// <summary>
	/// Event data for supplying a custom value for a property.
	/// </summary>
	public class CustomGetPropertyValueEventArgs
	{
		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		public string PropertyName { get; private set; }

		/// <summary>
		/// Gets the type of the property.
		/// </summary>
		public Type Type { get; private set; }

		/// <summary>
		/// Gets the existing value.
		/// </summary>
		public object ExistingValue { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomGetPropertyValueEventArgs"/> class.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="type">The type of the property.</param>
		/// <param name="existingValue">The existing value.</param>
		public CustomGetPropertyValueEventArgs( string propertyName , Type type , object existingValue )
		{
			// Values are fixed here, and the private setters keep handlers from changing them.
			this.PropertyName = propertyName;
			this.Type = type;
			this.ExistingValue = existingValue;
		}
	}
}

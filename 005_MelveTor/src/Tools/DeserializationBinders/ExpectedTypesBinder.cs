using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace MelveTor.Tools.DeserializationBinders
{
	/// <summary>
	/// Binds only the types a stream is expected to hold, with their generic arguments and array
	/// element types. Any other type stops the deserialization before an object of it is built.
	/// </summary>
	public sealed class ExpectedTypesBinder : SerializationBinder
	{
		private readonly Dictionary<string, System.Type> _expectedTypes = new Dictionary<string, System.Type>();

		public ExpectedTypesBinder(params System.Type[] expectedTypes)
		{
			foreach (System.Type type in expectedTypes)
			{
				Expect(type);
			}
		}

		private void Expect(System.Type type)
		{
			if (type.HasElementType)
			{
				Expect(type.GetElementType());
			}
			foreach (System.Type argument in type.GetGenericArguments())
			{
				Expect(argument);
			}
			_expectedTypes[type.FullName] = type;
		}

		public override System.Type BindToType(string assemblyName, string typeName)
		{
			System.Type type;

			if (_expectedTypes.TryGetValue(typeName, out type) &&
				new AssemblyName(assemblyName).Name == type.Assembly.GetName().Name)
			{
				return type;
			}

			throw new SerializationException(string.Format("Type '{0}' from '{1}' is not expected here.", typeName, assemblyName));
		}
	}
}

/*
 * Resolves the type a serialized stream names. It tries ExternalApplicationObjects.LoadType first
 * for "melvetor" assemblies when the entry assembly is the server host console. Next it tries the
 * assembly-qualified name against each assembly the entry assembly references. Last it calls
 * LoadType for any name.
 */
using MelveTor.ProgramLinking;
using System.Reflection;
using System.Runtime.Serialization;

namespace MelveTor.Tools.DeserializationBinders
{
	public sealed class DeserializationBinder : SerializationBinder
	{
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			System.Type type = null;

			Assembly entry = Assembly.GetEntryAssembly();

			// GetEntryAssembly can return null, for example when called from unmanaged code, so
			// the calling assembly is the fallback.
			if (entry == null) { entry = Assembly.GetCallingAssembly(); }

			System.Type typToDeserialize = null;

			// ToLower makes the "melvetor" match case-insensitive; the host-name check is
			// case-sensitive.
			if (assemblyName != null &&
				assemblyName.ToLower().Contains("melvetor") &&
				entry != null &&
				entry.FullName.Contains("Telsavel.ServerHostConsole"))
			{
				typToDeserialize = ExternalApplicationObjects.LoadType(typeName, assemblyName, true);

				if (typToDeserialize != null)
				{
					return typToDeserialize;
				}
			}

			if (entry != null)
			{
				AssemblyName[] assemblyNames = entry.GetReferencedAssemblies();

				foreach (AssemblyName currentAssemblyName in assemblyNames)
				{
					try
					{

						// An exception from one candidate is swallowed, so the loop moves on to
						// the next referenced assembly.
						type = System.Type.GetType(string.Format("{0}, {1}", typeName, currentAssemblyName.FullName));

						if (type != null)
						{
							return type;
						}

					}
					catch (System.Exception) { }
				}
			}


			typToDeserialize = ExternalApplicationObjects.LoadType(typeName, assemblyName, true);

			if (typToDeserialize != null)
			{

				return typToDeserialize;
			}

			// Reaching here means no lookup succeeded, so type is still null.
			return type;
		}
	}
}

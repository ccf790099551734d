namespace MelveTor.Tools
{
	/// <summary>
	/// COM Bridge related functions
	/// </summary>
	public static class COMTools
	{
		/// <summary>
		/// The type registered for a ProgID, or null when none is registered. Mono has no COM
		/// activation and throws here instead of answering null.
		/// </summary>
		public static System.Type GetTypeFromProgID(string progID)
		{
			try
			{
				return System.Type.GetTypeFromProgID(progID);
			}
			catch (System.NotImplementedException)
			{
				return null;
			}
		}

		/// <summary>
		/// Calls a com object propoerty set
		/// </summary>
		/// <param name="obj">COM object</param>
		/// <param name="sProperty">COM property name to call</param>
		/// <param name="param">values to pass</param>
		public static void SetProperty(object obj, string sProperty, object oValue)
		{
			// The object must not be null; the property is looked up by name on its runtime type,
			// which for COM objects goes through late binding.
			ArgumentChecker.Null( obj );

			// A null value is passed as no arguments at all instead of one null argument, so null
			// cannot be assigned through this method.
			if( oValue == null )
			{
				obj.GetType().InvokeMember(sProperty,
						System.Reflection.BindingFlags.SetProperty,
						null,
						obj, null);
			}
			else
			{
				object[] param = new object[1];
				param[0] = oValue;

				obj.GetType().InvokeMember(sProperty,
					System.Reflection.BindingFlags.SetProperty,
					null,
					obj, param);
			}
		}

		public static object GetProperty(object obj, string sProperty, params object[] oValue )
		{
			ArgumentChecker.Null( obj );

			// A null array means no index arguments; otherwise its items are used as property
			// indexes.
			if( oValue == null )
			{
				return obj.GetType().InvokeMember(sProperty, 
					System.Reflection.BindingFlags.GetProperty, 
					null,
					obj,
					null );
			}
			else
			{
				return obj.GetType().InvokeMember(sProperty, 
					System.Reflection.BindingFlags.GetProperty, 
					null,
					obj,
					oValue );
			}
		}

		public static object GetProperty(object obj, string sProperty, object oValue )
		{
			ArgumentChecker.Null( obj );

			// A null single argument is treated the same as no argument, not as a null index.
			if( oValue == null )
			{
				return obj.GetType().InvokeMember(sProperty, 
					System.Reflection.BindingFlags.GetProperty, 
					null,
					obj,
					null );
			}
			else
			{
				object[] param = new object[1];
				param[0] = oValue;

				return obj.GetType().InvokeMember(sProperty, 
					System.Reflection.BindingFlags.GetProperty, 
					null,
					obj,
					param );
			}
		}


		public static object GetProperty(object obj, string sProperty, object oValue1, object oValue2 )
		{
			ArgumentChecker.Null( obj );

			// Arguments are dropped only when both are null; if one is null, both are passed,
			// including the null.
			if( oValue1 == null && oValue2 == null )
			{
				return obj.GetType().InvokeMember(sProperty, 
					System.Reflection.BindingFlags.GetProperty, 
					null,
					obj,
					null );
			}
			else
			{
				object[] param = new object[2];
				param[0] = oValue1;
				param[1] = oValue2;

				return obj.GetType().InvokeMember(sProperty, 
					System.Reflection.BindingFlags.GetProperty, 
					null,
					obj,
					param );
			}
		}


		public static object GetProperty(object obj, string sProperty)
		{
			ArgumentChecker.Null( obj );
			return obj.GetType().InvokeMember(sProperty, System.Reflection.BindingFlags.GetProperty, null,	obj, null );
		}


		/// <summary>
		/// Calls a method of a dLL with the provided params
		/// </summary>
		/// <param name="obj">COM object</param>
		/// <param name="sProperty">method to call</param>
		/// <param name="param">params to pass</param>
		/// <returns></returns>
		public static object InvokeMethod(object obj, string sProperty, params object[] oParam )
		{
			ArgumentChecker.Null(obj);

			// oParam is passed straight through, so null and an empty array both mean no
			// arguments.
			return obj.GetType().InvokeMember(sProperty, 
				System.Reflection.BindingFlags.InvokeMethod, 
				null,
				obj,
				oParam );
		}

		/// <summary>
		/// Calls a method of a dLL with the provided params
		/// </summary>
		/// <param name="obj">COM object</param>
		/// <param name="sProperty">method to call</param>
		/// <param name="param">params to pass</param>
		/// <returns></returns>
		public static object InvokeMethod(object obj, string sProperty, object oValue )
		{
			ArgumentChecker.Null(obj);

			// A null value calls the method with no arguments instead of one null argument.
			if(oValue == null)
			{
				return obj.GetType().InvokeMember(sProperty, 
					System.Reflection.BindingFlags.InvokeMethod, 
					null,
					obj,
					null );
			}
			else
			{
				object[] param = new object[1];
				param[0] = oValue;

				return obj.GetType().InvokeMember(sProperty, 
					System.Reflection.BindingFlags.InvokeMethod, 
					null,
					obj,
					param );
			}
		}
	}
}

using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace DraneTia.CytaDor.Controls.Utility
{
	#region public sealed class AV

	/// <summary>
	/// Facade for common DraneTia.CytaDor functionality such as:
	///     * Executing UDFs.
	/// </summary>
	public sealed class AV
	{
		#region Static Members

		/// <summary>
		/// Holds an accessor to the AV object within FoxPro.
		/// </summary>
		private static AVObjectAccessor _vfp;

		#endregion

		#region Ctor

		public AV()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Initializes the AV object so it can be used by all other pieces of framework that
		/// depend on it.
		/// 
		/// This method must be called before any other features of the AV object will function.
		/// </summary>
		/// <param name="vfp">Instance of AV object passed from FoxPro.</param>
		public void Initialize(object vfp)
		{
			// Only the first call stores the accessor; later calls are ignored, even with a
			// different object.
			if (vfp == null)
			{
				throw new ArgumentNullException("vfp");
			}

			if (_vfp != null)
			{
				return;
			}

			// Held in a static field, so every AV instance and every ExecuteUdf call share this
			// one accessor.
			_vfp = new AVObjectAccessor(vfp);
		}

		/// <summary>
		/// Invokes the given User Defined Function passing it the given parameters.
		/// </summary>
		/// <param name="udfName">The name of the UDF to invoke.</param>
		/// <param name="parameters">Array of parameters to pass to the UDF.</param>
		/// <returns>The result of the UDF.</returns>
		public static object ExecuteUdf(string udfName, params object[] parameters)
		{
			// Example: ExecuteUdf("f", "a", 1.5) builds the expression f("a", 1.5) and evaluates
			// it in FoxPro.
			string expression = BuildUdfExpression(udfName, parameters);
			return _vfp.Invoke("Eval", expression);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Builds a string UDF expression from the given UDF name and the given parameters.
		/// </summary>
		/// <param name="udfName">The name of the UDF.</param>
		/// <param name="parameters">Array of parameters to pass to the UDF.</param>
		/// <returns>A string that represents a UDF expression.</returns>
		private static string BuildUdfExpression(string udfName, object[] parameters)
		{
			StringBuilder expression = new StringBuilder();
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;

			try
			{
				expression.Append(udfName).Append('(');
				// Switched to the invariant culture so numbers format with '.' as the decimal
				// separator, whatever the user's locale.
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

				for (int i = 0; i < parameters.Length; i++)
				{
					if (i > 0)
					{
						expression.Append(", ");
					}

					expression.Append(FormatVfpParameter(parameters[i]));
				}

				expression.Append(')');
			}
			finally
			{
				// Restored in finally so a formatting failure does not leave the thread in the
				// invariant culture.
				Thread.CurrentThread.CurrentCulture = culture;
			}

			return expression.ToString();
		}

		/// <summary>
		/// Formats a parameter to be passed to VFP.
		/// </summary>
		/// <param name="value">The parameter to format.</param>
		/// <returns>The formatted parameter as a string.</returns>
		private static string FormatVfpParameter(object value)
		{
			if (value is string)
			{
				// Embedded double quotes are spliced in with CHR(34): a"b becomes "a" + CHR(34) +
				// "b".
				return string.Concat("\"", value.ToString().Replace("\"", "\" + CHR(34) + \""), "\"");
			}
			else
			{
				// Non-string values go through ToString, so a null parameter throws here.
				return value.ToString();
			}
		}

		#endregion

	}

	#endregion

	#region internal sealed class AVLookupProxy

	/// <summary>
	/// Wraps a FoxPro lookup object, created by the dotnet_lookup_clib UDF for the given business
	/// object.
	/// </summary>
	internal sealed class AVLookupProxy : IDisposable
	{
		private AVObjectAccessor _avLookup;

		public AVLookupProxy(string busObj)
		{
			_avLookup = new AVObjectAccessor(AV.ExecuteUdf("dotnet_lookup_clib", busObj));
		}

		/// <summary>
		/// A null or DBNull reply means no selection; text is then set to "" and false is returned.
		/// </summary>
		public bool ShowLookup(ref string text)
		{
			text = (string)_avLookup.Invoke("show_lookup", text);
			
			bool result = (text != null);
			
			if (!result)
			{
				text = "";
			}

			return result;
		}

		public bool Validate(ref string text)
		{
			text = (string)_avLookup.Invoke("validate", text);

			bool result = (text != null);

			if (!result)
			{
				text = "";
			}

			return result;
		}

		public string GetDescription(string text)
		{
			return (string)_avLookup.Invoke("get_description", text);
		}

		#region IDisposable Members

		public void Dispose()
		{
			_avLookup.Dispose();
		}

		#endregion
	}

	#endregion

	#region public sealed class AVObjectAccessor

	/// <summary>
	/// Provides a mechanism to easily interop with VFP objects.  Automatically releases the VFP object
	/// when disposed.
	/// </summary>
	public sealed class AVObjectAccessor : IDisposable
	{
		#region Member Variables

		private object _obj;

		/// <summary>
		/// Contains the actual COM type of the given VFP object.  All interop is done through this property.
		/// </summary>
		private Type _type;

		#endregion

		#region Ctor

		public AVObjectAccessor(object comObject)
		{
			if (comObject == null)
			{
				throw new ArgumentNullException("comObject");
			}

			_obj = comObject;
			_type = comObject.GetType();
		}

		#endregion

		public object Invoke(string methodName, params object[] args)
		{
			ValidateDisposed();

			// Member names are matched case-insensitively, and a DBNull result is returned as
			// null.
			return CastDbNull(_type.InvokeMember(methodName, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, _obj, args, CultureInfo.InvariantCulture));
		}

		public bool InvokeChecked(string methodName, params object[] args)
		{
			ValidateDisposed();

			object result = Invoke(methodName, args);
			if (result == null)
			{
				return false;
			}

			// A non-boolean result throws InvalidCastException.
			return (bool)result;
		}

		private static object CastDbNull(object value)
		{
			if (value == DBNull.Value)
			{
				return null;
			}
			else
			{
				return value;
			}
		}

		private void ValidateDisposed()
		{
			if (_obj == null)
			{
				// After Dispose, every call raises ObjectDisposedException naming both this class
				// and the COM type.
				throw new ObjectDisposedException(GetType().ToString() + "/" + _type.ToString());
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Releases the underlying COM object.
		/// </summary>
		public void Dispose()
		{
			// Repeated Dispose calls are harmless because _obj is cleared after the release.
			if (_obj != null)
			{
				// Only a COM object has a reference to release; a managed host object has none.
				if (System.Runtime.InteropServices.Marshal.IsComObject(_obj))
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(_obj);
				}
				_obj = null;
			}
		}

		#endregion
	}

	#endregion
}

/*
 * Exposes any object to late-bound COM callers through reflection by name: properties are read and
 * written by name, and methods are invoked by name with up to two arguments. Get wraps a child
 * value so callers can walk a property path, for example Get("AxisX").Set("Title", "Time") on a
 * chart area. The color, position and font helpers build the typed value and pass it to Set.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;

namespace DraneTia.CytaDor.Controls.Dashboard
{
	/// <summary>
	/// Wraps .net property with invoke method
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class ChartPropertyWrapper
	{
		protected object WrappedObject { get; private set;}

		/// <summary>
		/// Creates new ChartPropertyWrapper
		/// </summary>
		/// <param name="wrapped">the wrapped object</param>
		public ChartPropertyWrapper(object wrapped)
		{
			if (wrapped == null) throw new ArgumentNullException("wrapped");
			this.WrappedObject = wrapped;
		}

		/// <summary>
		/// Gets a sub object which is wrapped
		/// </summary>
		/// <param name="name"></param>
		/// <returns>a new ChartPropertyWrapper of object</returns>
		public ChartPropertyWrapper Get(string name)
		{
			// Only public instance properties are matched, case-sensitively; an unknown name
			// throws, and a property holding null returns null rather than a wrapper, since the
			// constructor rejects null.
			object c = WrappedObject.GetType().GetProperty(name,
				BindingFlags.Instance | BindingFlags.Public).GetValue(WrappedObject, null);
			return (c != null) ? new ChartPropertyWrapper(c) : null;
		}

		public void Set(string name, object value)
		{
			WrappedObject.GetType().GetProperty(name, 
				BindingFlags.Instance | BindingFlags.Public).SetValue(WrappedObject, value, null);
		}

		public void SetColor(string name, object red, object green, object blue)
		{
			// Components must arrive as boxed ints; a boxed double throws InvalidCastException at
			// the unboxing cast.
			Set(name, Color.FromArgb((int)red, (int)green, (int)blue));
		}

		public void SetColorAlpha(string name, object alpha, object red, object green, object blue)
		{
			Set(name, Color.FromArgb((int)alpha, (int)red, (int)green, (int)blue));
		}

		public void SetPosition(string name, float x, float y, float width, float height)
		{
			Set(name, new ElementPosition(x, y, width, height));
		}

		public void SetFont(string name, string fontName, int size, FontStyle fontStyle)
		{
			Set(name, new Font(fontName, size, fontStyle));
		}

		public object Invoke(string name)
		{
			// Unlike Get and Set, method names here match regardless of case.
			return WrappedObject.GetType().InvokeMember(name, 
					BindingFlags.IgnoreCase |
					BindingFlags.InvokeMethod | 
					BindingFlags.Instance | 
					BindingFlags.Public, null, WrappedObject, null);
		}

		public object InvokeArgs(string name, object arg1)
		{
			return WrappedObject.GetType().InvokeMember(name,
					BindingFlags.IgnoreCase |
					BindingFlags.InvokeMethod |
					BindingFlags.Instance |
					BindingFlags.Public, null, WrappedObject, new object[] { arg1 });
		}

		public object InvokeArgs2(string name, object arg1, object arg2)
		{
			return WrappedObject.GetType().InvokeMember(name,
					BindingFlags.IgnoreCase |
					BindingFlags.InvokeMethod |
					BindingFlags.Instance |
					BindingFlags.Public, null, WrappedObject, new object[] { arg1, arg2 });
		}

		/// <summary>
		/// Sets value for each point on a chart
		/// </summary>
		/// <param name="name">any name of DataPoint type</param>
		/// <param name="value">any value</param>
		public void SetAllPointProperty(string name, object value)
		{
			// Calls the method of that name on the wrapped object, so it works only when that
			// object is the Chart control, as with ChartMouseMoveData.ChartData.
			InvokeArgs2("SetAllPointProperty", name, value);
		}

		public void SetCursor(string name)
		{
			InvokeArgs("SetCursor", name);
		}

	}
}

namespace Galbemex.Core.v2.Text {
	/// <summary>
	/// Defines a read/write interface to a set of variables
	/// (name, value pairs where value is an arbitrary object).
	/// </summary>
	public interface IVariables :  IStringSettings {        
		string this [string name] { get; set; }
		/// <summary>
		/// Returns sValue with variables replaced by their values.
		/// </summary>
		string Expand (string sValue);
		object GetObject (string name);
		bool SetObject (string name,object value);
		bool IsDefined (string name);
		void Remove (string name);
	}
}

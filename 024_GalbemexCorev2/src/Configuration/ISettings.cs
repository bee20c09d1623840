/*
 * Extends string settings with typed accessors for ints, bools, dates and any custom type, all
 * keyed by name. Getters take a default value, setters and Delete return a bool, and Exist tests
 * for a name.
 */
using System;
namespace Galbemex.Core.v2.Configuration {
	public interface ISettings : Text.IStringSettings {
		string GetString (string name,string sDefaultVal);
		bool SetInt (string name,int val);
		int GetInt (string name,int defaultVal);
		bool SetCustom<AType> (string name, AType val);
		AType GetCustom<AType> (string name, AType defaultVal);
		bool SetDateTime (string name,DateTime dt);
		DateTime GetDateTime (string name,DateTime dtDefault);
		bool SetBool (string name,bool val);
		bool GetBool (string name,bool valDefault);

		string this [string name] { get; set; }

		bool Delete (string name);
		bool Exist (string name);
	}
}

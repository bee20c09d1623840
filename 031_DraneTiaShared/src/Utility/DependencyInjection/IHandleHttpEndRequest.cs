/*
 * Declares one method, EndRequest, which takes no arguments and returns nothing.
 */
using System.Web;
using System.Web.SessionState;

namespace DraneTia.Shared.Utility.DependencyInjection
{
	interface IHandleHttpEndRequest
	{
		void EndRequest();
	}
}

/*
 * Read-only view of web request data: a flag, an Items dictionary, the application's
 * HttpModuleCollection and the HttpResponse, each exposed by a getter only.
 */
using System.Collections.Generic;

using System.Web;
using System.Collections;

namespace DraneTia.Shared.Utility.DependencyInjection
{
	interface IHttpContextManager
	{
		bool IsHttpContext
		{
			get;
		}

		IDictionary Items
		{
			get;
		}

		HttpModuleCollection ApplicationModules
		{
			get;
		}

		HttpResponse Response
		{
			get;
		}
	}
}

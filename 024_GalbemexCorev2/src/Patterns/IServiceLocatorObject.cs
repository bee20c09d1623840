using System;

namespace Galbemex.Core.v2.Patterns {	
	/// <summary>
	/// Lifecycle pair for an object obtained through a service locator, with events raised around
	/// start and stop.
	/// </summary>
	public interface IServiceLocatorObject {		
		void StartOperations();  //initialize the service	
		void StopOperations();        //cleanup and release resources
		event EventHandler OperationStarted;
		event EventHandler OperationStopped;
	}
}

/*
 * Opens or saves a document through an external workflow client that runs in a separate, lazily
 * created application domain. Each public call gets that domain, creates a session object inside
 * it, logs on with the given credentials, asks the session for a document service, and then shows
 * the document or saves its image file to a directory. The domain is held in a static field, so
 * every instance shares it until the current domain unloads. Failures along the way become
 * InvoiceViewerException, and the public methods return its message as text, with an empty string
 * meaning success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using DraneTia.DocumentCenter.Proxy;
using Microsoft.Win32;

namespace DraneTia.DocumentCenter.Integration.InvoiceViewer
{
	public class InvoiceViewer
	{
		#region Member variables
		/// <summary>
		/// Shared by all instances, this is null until first use, and again after the unload
		/// handler or a failed creation clears it.
		/// </summary>
		private static AppDomain _workflowAppDomain = null;
		/// <summary>
		/// Folders searched by ResolveAssembly, in order; the constructor puts only this assembly's
		/// own folder here.
		/// </summary>
		private IEnumerable<string> _assemblyLookupFolders;
		#endregion

		#region Constructor
		public InvoiceViewer()
		{
			_assemblyLookupFolders = new List<string>() { GetCurrentExecutingAssemblyFolder() };
		}
		#endregion

		#region Public method(s)
		/// <summary>
		/// Only InvoiceViewerException is turned into text, for example "Failed to logon to
		/// workflow session: LogonFailed"; any other exception thrown by these calls reaches the
		/// caller.
		/// </summary>
		public String ShowInvoice(String company, int documentId, String userName, String password)
		{
			String strResult = "";

			try
			{
				AppDomain workflowAppDomain = GetAppdomainWorkflow();
				WorkflowSessionProxy workflowSession = GetWorkflowSession(workflowAppDomain, company, userName, password);

				WorkflowDocumentServiceProxy documentService = GetDocumentService(workflowSession);
				documentService.ShowDocument(documentId);
			}
			catch (InvoiceViewerException ex)
			{
				// When an inner exception is set, its message is appended in parentheses after the
				// outer message.
				if (ex.InnerException != null)
				{
					strResult = ex.Message + "(" + ex.InnerException.Message + ")";
				}
				else
				{
					strResult = ex.Message;
				}
			}

			return strResult;
		}

		/// <summary>
		/// Follows the same flow and error reporting as ShowInvoice, but the final step writes the
		/// document's image file into dir.
		/// </summary>
		public String SaveInvoice(String company, int documentId, String userName, String password, String dir)
		{
			String strResult = "";

			try
			{
				AppDomain workflowAppDomain = GetAppdomainWorkflow();
				WorkflowSessionProxy workflowSession = GetWorkflowSession(workflowAppDomain, company, userName, password);

				WorkflowDocumentServiceProxy documentService = GetDocumentService(workflowSession);
				documentService.SaveDocumentImageFile(documentId, dir);
			}
			catch (InvoiceViewerException ex)
			{
				if (ex.InnerException != null)
				{
					strResult = ex.Message + "(" + ex.InnerException.Message + ")";
				}
				else
				{
					strResult = ex.Message;
				}
			}

			return strResult;
		}
		#endregion

		#region Private method(s)
		private AppDomain GetAppdomainWorkflow()
		{
			// Creation happens only while the field is null, so the handlers below are attached
			// once for each domain that gets created.
			if (_workflowAppDomain == null)
			{
				try
				{
					// Load app domain for the workflow client
					PermissionSet permissionSet = new NamedPermissionSet("FullTrust");

					// The application base comes from the registry lookup, so the client's
					// assemblies and config file load from its install folder; a new Guid keeps
					// each name unique.
					AppDomainSetup setup = new AppDomainSetup()
					{
						ApplicationName = "Galbemex.Workflow_" + Guid.NewGuid().ToString(),
						ApplicationBase = GetWorkflowClientPath(),
						ConfigurationFile = "Galbemex.Workflow.Client.Windows.exe.config",
						LoaderOptimization = LoaderOptimization.MultiDomain
					};

					_workflowAppDomain = AppDomain.CreateDomain("Workflow" + Guid.NewGuid().ToString(), null, setup, permissionSet);

					// Add event handler to resolve assemblies from the folder of this assembly
					AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);

					// Add event handler to catch AppDomain unload
					AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);
				}
				catch (Exception ex)
				{
					// Clearing the field makes a later call retry creation.
					_workflowAppDomain = null;
					throw new InvoiceViewerException("Failed to load workflow app domain: " + ex.Message);
				}
			}

			return _workflowAppDomain;
		}

		/// <summary>
		/// Runs when the current domain unloads and unloads the workflow domain with it.
		/// </summary>
		private void CurrentDomain_DomainUnload(object sender, EventArgs e)
		{
			if (_workflowAppDomain != null)
			{
				AppDomain.Unload(_workflowAppDomain);
				_workflowAppDomain = null;
			}
		}

		private WorkflowSessionProxy GetWorkflowSession(AppDomain workflowAppDomain, String company, String userName, String password)
		{
			WorkflowSessionProxy workflowSession = null;

			try
			{
				workflowSession = CreateWorkflowSession(workflowAppDomain);

				// A failed logon disposes the session and throws, so it is reported as a logon failure.
				if (workflowSession != null)
				{
					Logon(company, userName, password, workflowSession);
				}
			}
			catch (TargetInvocationException ex)
			{
				// An error raised while constructing the object inside CreateInstanceFrom arrives
				// wrapped, and the inner message carries the real cause.
				throw new InvoiceViewerException("Failed to logon to workflow session: " + ex.InnerException.Message);
			}
			catch (Exception ex)
			{
				// This also catches the InvoiceViewerException from Logon, so its status name gets
				// this prefix; status 3 yields "Failed to logon to workflow session: LogonFailed".
				throw new InvoiceViewerException("Failed to logon to workflow session: " + ex.Message);
			}

			return workflowSession;
		}

		private static WorkflowSessionProxy CreateWorkflowSession(AppDomain workflowAppDomain)
		{
			string assemblyLocation = typeof(WorkflowSessionProxy).Assembly.Location;
			string typeName = typeof(WorkflowSessionProxy).FullName;

			// Loads the proxy's own assembly file into the workflow domain, creates the type
			// there, and Unwrap returns the object for use from this domain.
			return (WorkflowSessionProxy)workflowAppDomain.CreateInstanceFrom(assemblyLocation, typeName).Unwrap();
		}

		private Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			var requestedAssemblyFileName = new AssemblyName(args.Name).Name + ".dll";
			foreach (string folder in _assemblyLookupFolders)
			{
				string possibleAssemblyLocation = Path.Combine(folder, requestedAssemblyFileName);
				if (File.Exists(possibleAssemblyLocation))
				{
					// The first folder that holds the file wins.
					return Assembly.LoadFile(possibleAssemblyLocation);
				}
			}

			// No folder holds the file: null lets the runtime's other probes go on.
			return null;
		}

		private static string GetCurrentExecutingAssemblyFolder()
		{
			return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		}

		private static void Logon(string company, string userName, string password, WorkflowSessionProxy workflowSession)
		{
			int status = workflowSession.Logon(company, userName, password);
			// Any status other than Ok (1) is a failure; the cast names known codes and leaves
			// other values as digits, so 7 gives "7".
			if (status != (int)StatusCodes.Ok)
			{
				workflowSession.Dispose();
				throw new InvoiceViewerException(((StatusCodes)status).ToString());
			}
		}

		private static WorkflowDocumentServiceProxy GetDocumentService(WorkflowSessionProxy workflowSession)
		{
			WorkflowDocumentServiceProxy documentService = null;

			try
			{
				documentService = workflowSession.GetDocumentService();
			}
			catch (Exception ex)
			{
				if (documentService != null)
				{
					documentService.Dispose();
					documentService = null;
				}
				throw new InvoiceViewerException("Failed to get document service: " + ex.Message);
			}

			return documentService;
		}

		private static String GetWorkflowClientPath()
		{
			try
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galbemex\Workflow", false);

				// A missing key falls back to the default install folder, while a key without the
				// value yields null.
				if (key != null)
					return key.GetValue("ClientInstallPath") as String;
				else
					return @"C:\Program Files\Galbemex\Workflow\Client";
			}
			catch (Exception ex)
			{
				throw new InvoiceViewerException("Failed to read Workflow path setting from registry: " + ex.Message);
			}
		}
		#endregion
	}
}

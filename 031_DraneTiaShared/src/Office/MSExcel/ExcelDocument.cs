/*
 * Drives an Excel application through late-bound calls to add a workbook, save it, show it and
 * quit. The constructor starts the application and turns off its alerts, and CreateDocument must
 * run before either SaveDocument, since both use the workbook it stores. Every Excel call except
 * CloseDocument runs with the thread culture set to en-US and restores the original culture
 * afterward. The constructor, CreateDocument, SaveDocument and ShowDocument wrap failures in
 * ExcelException. Dispose, or the finalizer, quits the application and clears both references, so
 * a second Dispose does nothing.
 */
using System;
using DraneTia.Shared.Properties;
using DraneTia.Shared.Com;

using System.IO;
using System.Globalization;
using System.Threading;

namespace DraneTia.Shared.Office.MSExcel
{
	/// <summary>
	/// This class is used to create or update Excel documents. 
	/// </summary>
	public class ExcelDocument : IDisposable
	{
		private bool _debugMode;
		/// <summary>
		/// The running application, created in the constructor and set to null by Dispose.
		/// </summary>
		private LateBoundObject _excelApplication;
		/// <summary>
		/// The workbook returned by Workbooks.Add; null until CreateDocument runs and null again
		/// after Dispose.
		/// </summary>
		private LateBoundObject _excelDocument;

		public bool DebugMode
		{
			get { return _debugMode; }
			set
			{
				_debugMode = value;
				// Visible follows the flag, so true shows the Excel window and false hides it.
				CultureInfo origCulture = Thread.CurrentThread.CurrentCulture;
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
				_excelApplication.SetProperty("Visible", _debugMode);
				Thread.CurrentThread.CurrentCulture = origCulture;
			}
		}

		public ExcelDocument()
		{
			CultureInfo origCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				_excelApplication = new LateBoundObject("Excel.Application");
				// Turning DisplayAlerts off keeps Excel from stopping on its own prompts during
				// later calls.
				_excelApplication.SetProperty("DisplayAlerts", false);
			}
			catch (Exception e)
			{
				throw new ExcelException(Resources.ErrorStartingMSExcel, e);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = origCulture;
			}
		}



		public void CreateDocument(string fileName)
		{
			if (fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}

			// An empty name skips the existence check and is passed on as it is; this is the path
			// the parameterless overload takes. A non-empty name that does not exist, such as a
			// missing "a.xlsx", raises ExcelException before Excel is called.
			if (fileName.Length > 0 && !File.Exists(fileName))
			{
				throw new ExcelException(String.Format(CultureInfo.CurrentCulture,
													   Resources.FileNotFound, fileName));
			}

			CultureInfo origCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			try
			{
				// The result replaces any workbook reference from an earlier call.
				_excelDocument = _excelApplication.InvokeMethod("Workbooks.Add", fileName);
			}
			catch (Exception e)
			{
				throw new ExcelException(Resources.ErrorAddingDocument, e);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = origCulture;
			}
		}

		public void CreateDocument()
		{
			CreateDocument("");
		}

		public void SaveDocument(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentException("Parameter fileName mmust be specified.");

			CultureInfo origCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			try
			{
				// Needs CreateDocument first, because _excelDocument is null until then; only
				// LateBoundException is wrapped, and any other exception passes through unchanged.
				_excelDocument.InvokeMethod("SaveAs", fileName);
			}
			catch (LateBoundException e)
			{
				throw new ExcelException(Resources.ErrorSavingDocument, e);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = origCulture;
			}
		}

		public void SaveDocument()
		{
			CultureInfo origCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			try
			{
				_excelDocument.InvokeMethod("Save");
			}
			catch (LateBoundException e)
			{
				throw new ExcelException(Resources.ErrorSavingDocument, e);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = origCulture;
			}
		}

		public void ShowDocument()
		{
			CultureInfo origCulture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			try
			{
				_excelApplication.SetProperty("Visible", true);
			}
			catch (Exception e)
			{
				throw new ExcelException(Resources.ErrorShowingDocument, e);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = origCulture;
			}
		}

		public void CloseDocument()
		{
			// Fields are not cleared here, so a later Dispose calls Quit again, and a failure from
			// that call is swallowed there.
			_excelApplication.InvokeMethod("Quit");
		}


		#region IDisposable Members

		/// <summary>
		/// Quits the Excel application and releases the late-bound objects.
		/// </summary>
		/// <param name="disposing">True when called from Dispose; false when called from the finalizer.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Get rid of managed resources.
			if (_excelApplication != null)
			{
				CultureInfo origCulture = Thread.CurrentThread.CurrentCulture;
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

				// The null check above makes repeated Dispose calls do nothing, and any exception
				// from Quit is ignored, so disposing does not throw from it.
				_excelDocument = null;

				try
				{
					_excelApplication.InvokeMethod("Quit", 0);
				}
				catch
				{
					// Do nothing.
				}

				_excelApplication = null;

				Thread.CurrentThread.CurrentCulture = origCulture;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from running Dispose a second time after an explicit Dispose.
			GC.SuppressFinalize(this);
		}

		~ExcelDocument()
		{
			Dispose(false);
		}

		#endregion
	}
}

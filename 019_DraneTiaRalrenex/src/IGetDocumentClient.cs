/*
 * Requests a document by id without returning it; the outcome is read afterwards from
 * LastDocument, LastResponseCode or the exception members.
 */
using DraneTia.Ralrenex.DataEntities;
using System;

namespace DraneTia.Ralrenex;

public interface IGetDocumentClient
{
	void GetDocument(string documentId);
	Document LastDocument { get; }
	Exception LastException { get; }
	string LastExceptionMessage { get; }
	int LastResponseCode { get; }
	bool WaitForFinished(int timeout);
}

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

using NHibernate.Connection;
using NHibernate.Driver;

namespace DraneTia.Data.DataAccess.NHibernateWrapper.Testing;

/// <summary>
/// Thread-safe singleton connection provider.
/// </summary>
public sealed class SingleConnectionProvider : IConnectionProvider
{
	private readonly object _connectionLock = new object();
	private IConnectionProvider _internalProvider;
	private DbConnection _internalConnection;
	private Task<DbConnection> _connectionTask;
	private bool _isConfigured;

	public SingleConnectionProvider()
	{ }

	/// <summary>
	/// Left empty on purpose, because every session shares the single connection, which is closed
	/// only in Dispose.
	/// </summary>
	public void CloseConnection(DbConnection conn)
	{
		// We don't close the shared connection
		// as other parts of the application
		// might still be using it
	}

	public void Configure(IDictionary<string, string> settings)
	{
		lock (_connectionLock)
		{
			// Configure may be called more than once; after the first success the later calls are
			// ignored.
			if (_isConfigured)
				return;

			_internalProvider = new DriverConnectionProvider();
			_internalProvider.Configure(settings);

			_connectionTask = InitializeConnectionAsync(CancellationToken.None);

			try
			{
				// The connection is opened right away so configuration errors surface here; after
				// a failure _isConfigured stays false, so a retry is possible.
				_internalConnection = _connectionTask.GetAwaiter().GetResult();
			}
			catch (Exception ex)
			{
				_connectionTask = null;
				throw new InvalidOperationException("Failed to initialize connection during Configure", ex);
			}
			_isConfigured = true;
		}
	}

	public IDriver Driver
	{
		get
		{
			return _internalProvider.Driver;
		}
	}

	public DbConnection GetConnection()
	{
		// First try without lock for better performance
		if (_internalConnection == null)
		{
			lock (_connectionLock)
			{
				// Double-check inside lock
				if (_internalConnection == null)
				{
					// If we have a configured provider but no connection task yet
					if (_internalProvider != null && _connectionTask == null)
					{
						// Reached only when the provider is set and no task exists, which follows
						// a failed Configure.
						_internalConnection = _internalProvider.GetConnection();
						return _internalConnection;
					}

					// If connection task exists, await it synchronously
					if (_connectionTask != null)
					{
						_internalConnection = _connectionTask.GetAwaiter().GetResult();
						return _internalConnection;
					}

					throw new InvalidOperationException("Connection provider is not configured");
				}
			}
		}

		return _internalConnection;
	}

	public async Task<DbConnection> GetConnectionAsync(CancellationToken cancellationToken)
	{
		// Return existing connection if available
		if (_internalConnection != null)
			return _internalConnection;

		// Initialize connection task if needed
		lock (_connectionLock)
		{
			// Check connection again in case it was set while waiting for lock
			if (_internalConnection != null)
				return _internalConnection;

			if (_connectionTask == null)
			{
				if (_internalProvider == null)
					throw new InvalidOperationException("Connection provider is not configured");

				_connectionTask = InitializeConnectionAsync(cancellationToken);
			}
		}

		// Wait for connection initialization
		var connection = await _connectionTask.ConfigureAwait(false);
		// Every waiting caller stores the same connection, because they all await the same task.
		_internalConnection = connection;

		return _internalConnection;
	}

	private async Task<DbConnection> InitializeConnectionAsync(CancellationToken cancellationToken)
	{
		return await _internalProvider.GetConnectionAsync(cancellationToken).ConfigureAwait(false);
	}

	public void Dispose()
	{
		if (_internalProvider != null)
		{
			if (_internalConnection != null)
			{
				// The shared connection is closed only here, once, through the inner provider.
				_internalProvider.CloseConnection(_internalConnection);
				_internalConnection = null;
			}
			_internalProvider.Dispose();
			_internalProvider = null;
		}
		_connectionTask = null;
		_isConfigured = false;
	}
}

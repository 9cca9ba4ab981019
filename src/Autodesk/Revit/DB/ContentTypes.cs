/*
 * Wraps a data type description and a data type manager, each backed by a native proxy, in
 * disposable managed classes. Each class holds one proxy, forwards IsValidObject to it, and
 * releases it only on an explicit Dispose call. The finalizer passes false, which leaves the proxy
 * alone. GC.KeepAlive after each proxy call keeps the wrapper reachable until that call has
 * returned.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
	//----------------------------------------------------------
	// ExternalDataType
	//----------------------------------------------------------
	public class ExternalDataType : IDisposable
	{
		internal ExternalDataTypeProxy m_proxy;

		internal ExternalDataType(object proxy)
		{
			// The as-cast leaves m_proxy null when the argument is of another proxy type, and the
			// null check in ReleaseUnmanagedResources then skips disposal.
			this.m_proxy = proxy as ExternalDataTypeProxy;
		}

		public ExternalDataType(System.Guid id, System.Guid serverId, System.Collections.Generic.IDictionary<string, string> propertiesInfo)
		{
			// The proxy is built from the id, server id and property map as given; this
			// constructor adds no checks of its own.
			m_proxy = global::Module1.createExternalDataTypeProxy(id, serverId, propertiesInfo);
			GC.KeepAlive(this);
		}

		~ExternalDataType()
		{
			Dispose(false);
		}

		protected virtual void ReleaseUnmanagedResources(bool disposing)
		{
			if (disposing && this.m_proxy != null)
			{
				this.m_proxy.Dispose();
			}
			GC.KeepAlive(this);
		}

		public bool IsValidObject
		{
			get
			{
				bool result = this.m_proxy.IsValidObject;
				GC.KeepAlive(this);
				return result;
			}
		}

		internal ExternalDataTypeProxy getProxy()
		{
			return this.m_proxy;
		}

		internal ExternalDataTypeProxy getProxyAsExternalDataTypeProxy()
		{
			return this.m_proxy;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseUnmanagedResources(true);
			}
			else
			{
				ReleaseUnmanagedResources(false);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// SuppressFinalize comes after the release, so the finalizer will not later run
			// Dispose(false) for an instance that is already cleaned up.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	// ==========================================================
	// ExternalDataTypeManager
	// ==========================================================
	public class ExternalDataTypeManager : IDisposable
	{
		internal ExternalDataTypeManagerProxy m_proxy;

		internal ExternalDataTypeManager(object proxy)
		{
			// Instances come only from an existing proxy object, because this class has no public
			// constructor.
			this.m_proxy = proxy as ExternalDataTypeManagerProxy;
		}

		~ExternalDataTypeManager()
		{
			Dispose(false);
		}

		protected virtual void ReleaseUnmanagedResources(bool disposing)
		{
			if (disposing && this.m_proxy != null)
			{
				this.m_proxy.Dispose();
			}
			GC.KeepAlive(this);
		}

		public bool IsValidObject
		{
			get
			{
				bool result = this.m_proxy.IsValidObject;
				GC.KeepAlive(this);
				return result;
			}
		}

		internal ExternalDataTypeManagerProxy getProxy()
		{
			return this.m_proxy;
		}

		internal ExternalDataTypeManagerProxy getProxyAsExternalDataTypeManagerProxy()
		{
			return this.m_proxy;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseUnmanagedResources(true);
			}
			else
			{
				ReleaseUnmanagedResources(false);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}

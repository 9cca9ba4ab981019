/*
 * Exposes repository, command and data-manager types as managed wrappers over native proxies, and
 * bridges a data-manager server interface in both directions. The plain classes each own one proxy
 * that only an explicit Dispose releases, and they call GC.KeepAlive so the wrapper outlives every
 * proxy call. IExternalDataManagerServerProxy lets managed code call a native server by converting
 * arguments to proxy types and results back. IExternalDataManagerServerManagedWrapper does the
 * reverse for a managed implementation that native code calls. The creator registers itself for
 * the server interface when create() runs, and from then on it hands out managed wrappers for that
 * interface.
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
	// GenericRepo
	//----------------------------------------------------------
	public partial class GenericRepo : IEnumerator<KeyValuePair<string, string>>, IEnumerable<KeyValuePair<string, string>>
	{
		/// <summary>
		/// Holds whatever SetReference passes, so that object stays reachable for as long as this
		/// repo wrapper does; nothing in this class reads it back.
		/// </summary>
		private object m_reference;

		internal GenericRepoProxy m_proxy;

		internal GenericRepo(object proxy)
		{
			// The as-cast yields null for a proxy of any other type, and then the null check in
			// ReleaseUnmanagedResources skips disposal.
			this.m_proxy = proxy as GenericRepoProxy;
		}

		~GenericRepo()
		{
			Dispose(false);
		}

		protected virtual void ReleaseUnmanagedResources(bool disposing)
		{
			// Only an explicit Dispose reaches this branch with true; the finalizer passes false,
			// so the proxy is never disposed from the finalizer thread.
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
				// GC.KeepAlive after the read keeps this wrapper, and so its proxy field,
				// reachable until the native call has returned.
				bool result = this.m_proxy.IsValidObject;
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Non-generic enumeration is routed through this virtual, so an override here or of
		/// GetEnumerator decides what both enumeration paths return.
		/// </summary>
		internal virtual System.Collections.IEnumerator GetBasicIEnumerator()
		{
			return this.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetBasicIEnumerator();
		}

		/// <summary>
		/// The class is both the sequence and an enumerator. This method returns whatever
		/// GetGenericRepoIterator yields, so foreach over the generic and the non-generic interface
		/// shares one source.
		/// </summary>
		public virtual IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return GetGenericRepoIterator();
		}

		public virtual KeyValuePair<string, string> Current
		{
			get
			{
				// Every read builds a fresh pair from the current position, fetching the value
				// first and then the key, so reading Current twice makes two pairs of calls.
				string value = GetValue();
				string key = GetKey();
				KeyValuePair<string, string> result = new KeyValuePair<string, string>(key, value);
				GC.KeepAlive(this);
				return result;
			}
		}

		// Explicit Interface Property
		object System.Collections.IEnumerator.Current
		{
			get
			{
				// Returns the generic pair boxed, so non-generic callers see the same key and
				// value as generic ones.
				return this.Current;
			}
		}

		internal void SetReference(object reference)
		{
			// Each call replaces the previously held object, which then may be collected if
			// nothing else refers to it.
			this.m_reference = reference;
		}

		internal GenericRepoProxy getProxy()
		{
			// Both getters return the same field without a null check, so they yield null when
			// construction received a proxy of the wrong type.
			return this.m_proxy;
		}

		internal GenericRepoProxy getProxyAsGenericRepoProxy()
		{
			return this.m_proxy;
		}

		protected virtual void Dispose(bool disposing)
		{
			// Both branches only forward the flag, so overriding ReleaseUnmanagedResources is
			// enough to change what cleanup does.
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
			// SuppressFinalize after the release means the finalizer's Dispose(false) never runs
			// for this instance.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	//----------------------------------------------------------
	// GenericRepoLocalStorage
	//----------------------------------------------------------
	public class GenericRepoLocalStorage : IDisposable
	{
		internal GenericRepoLocalStorageProxy m_proxy;

		internal GenericRepoLocalStorage(object proxy)
		{
			// Follows GenericRepo's ownership rules but has no enumeration and no extra held
			// reference; only an existing proxy object can create one.
			this.m_proxy = proxy as GenericRepoLocalStorageProxy;
		}

		~GenericRepoLocalStorage()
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

		internal GenericRepoLocalStorageProxy getProxy()
		{
			return this.m_proxy;
		}

		internal GenericRepoLocalStorageProxy getProxyAsGenericRepoLocalStorageProxy()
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

namespace Autodesk.Revit.UI
{
	//----------------------------------------------------------
	// ExternalDataManagerCommand
	//----------------------------------------------------------
	public class ExternalDataManagerCommand : IDisposable
	{
		internal ExternalDataManagerCommandProxy m_proxy;

		internal ExternalDataManagerCommand(object proxy)
		{
			// The as-cast gives null for a proxy of another type; the public constructors below
			// instead get their proxy from the factory.
			this.m_proxy = proxy as ExternalDataManagerCommandProxy;
		}

		public ExternalDataManagerCommand(ExternalDataManagerCommandId id)
		{
			// A new proxy is requested for the given command id and is owned by this instance,
			// which releases it on Dispose.
			m_proxy = global::Module1.createExternalDataManagerCommandProxy(id);
			GC.KeepAlive(this);
		}

		public ExternalDataManagerCommand(ExternalDataManagerCommand other)
		{
			// Passes the other wrapper itself, not its proxy, to the factory, and stores what
			// comes back as this instance's own proxy.
			m_proxy = global::Module1.createExternalDataManagerCommandProxy(other);
			GC.KeepAlive(this);
		}

		~ExternalDataManagerCommand()
		{
			Dispose(false);
		}

		protected virtual void ReleaseUnmanagedResources(bool disposing)
		{
			if (disposing && this.m_proxy != null)
			{
				// The null check covers an instance built from a proxy of the wrong type, whose
				// m_proxy stayed null.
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

		internal ExternalDataManagerCommandProxy getProxy()
		{
			return this.m_proxy;
		}

		internal ExternalDataManagerCommandProxy getProxyAsExternalDataManagerCommandProxy()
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

	//----------------------------------------------------------
	// ExternalDataManagerCommandId
	//----------------------------------------------------------
	public class ExternalDataManagerCommandId : GuidEnum
	{
		/// <summary>
		/// A proxy of another type reaches the base constructor as null through the as-cast.
		/// </summary>
		internal ExternalDataManagerCommandId(object proxy)
			: base(proxy as Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandIdProxy)
		{ }

		/// <summary>
		/// The string goes straight to the proxy constructor without any parsing here; the built-in
		/// command getters below use this path.
		/// </summary>
		internal ExternalDataManagerCommandId(string guidString)
			: base(new Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandIdProxy(guidString))
		{ }

		public ExternalDataManagerCommandId(System.Guid guid)
			: base(new Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandIdProxy(guid))
		{ }

		/// <summary>
		/// Equality is by Guid value, not by reference. Two null ids are equal, and a null id never
		/// equals a non-null one. Example: two separate instances built from the same Guid compare
		/// equal, which matters because each built-in getter returns a new instance.
		/// </summary>
		public static bool operator ==(ExternalDataManagerCommandId first, ExternalDataManagerCommandId second)
		{
			if (System.Object.ReferenceEquals(first, null))
				return System.Object.ReferenceEquals(second, null);
			if (System.Object.ReferenceEquals(second, null))
				return false;

			return ((first.Guid == second.Guid));
		}

		public static bool operator !=(ExternalDataManagerCommandId first, ExternalDataManagerCommandId second)
		{
			// Defined through == so that the null rules match exactly: null != null is false, and
			// null != id is true.
			return !(first == second);
		}

		internal new Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandIdProxy getProxyAsExternalDataManagerCommandIdProxy()
		{
			// The as-cast yields null when the base class holds a proxy of a different type.
			return this.getProxy() as Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandIdProxy;
		}
	}

	//----------------------------------------------------------
	// ExternalDataManagerCommands
	//----------------------------------------------------------
	public static class ExternalDataManagerCommands
	{
		/// <summary>
		/// Each getter builds a new id from a fixed string on every read, so two reads never share
		/// an instance. Compare results with ==, not by reference.
		/// </summary>
		public static class BuiltInExternalDataManagerCommands
		{
			public static ExternalDataManagerCommandId Add
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0xee9720eb, 0x6bd9, 0x4829, 0x82, 0xf1, 0x92, 0x2f, 0x86, 0x32, 0x9d, 0x84");
				}
			}

			public static ExternalDataManagerCommandId Import
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0x7b5b0047, 0xb86a, 0x438c, 0xa2, 0x15, 0x7a, 0x41, 0x4c, 0xf1, 0x9f, 0x30");
				}
			}

			public static ExternalDataManagerCommandId ManageWorksets
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0xa23d1e6f, 0xdc1a, 0x4c4d, 0x84, 0x74, 0xb9, 0x47, 0x49, 0xb9, 0x97, 0x5c");
				}
			}

			public static ExternalDataManagerCommandId PlaceInstance
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0xabca6641, 0xa801, 0x4b39, 0xb8, 0x9f, 0xc0, 0x1d, 0x5e, 0xb9, 0x9f, 0xb6");
				}
			}

			public static ExternalDataManagerCommandId Reload
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0xcf8d8c3d, 0x48f5, 0x41ab, 0x92, 0x52, 0xef, 0x09, 0x20, 0x8f, 0xa9, 0x41");
				}
			}

			public static ExternalDataManagerCommandId ReloadFrom
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0x5848fb11, 0x7961, 0x4edb, 0xa7, 0x49, 0xe5, 0x81, 0xf3, 0x32, 0x10, 0x94");
				}
			}

			public static ExternalDataManagerCommandId Remove
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0x36b297e5, 0xc6de, 0x452d, 0x97, 0xc1, 0x4b, 0x23, 0x4a, 0xa6, 0x2d, 0xbf");
				}
			}

			public static ExternalDataManagerCommandId Show
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0xaee573de, 0x5854, 0x4106, 0xaf, 0x4c, 0x87, 0xa5, 0xdb, 0x48, 0x90, 0x0c");
				}
			}

			public static ExternalDataManagerCommandId Unload
			{
				get
				{
					return new ExternalDataManagerCommandId(@"0xc1058c3f, 0x9fa3, 0x4537, 0xbc, 0x96, 0x62, 0x19, 0x7f, 0xf9, 0x1a, 0x1e");
				}
			}
		}
	}

	//----------------------------------------------------------
	// ExternalDataManagerDataItem
	//----------------------------------------------------------
	public class ExternalDataManagerDataItem : IDisposable
	{
		internal ExternalDataManagerDataItemProxy m_proxy;

		internal ExternalDataManagerDataItem(object proxy)
		{
			// The as-cast leaves m_proxy null for any other proxy type; disposal then does
			// nothing.
			this.m_proxy = proxy as ExternalDataManagerDataItemProxy;
		}

		public ExternalDataManagerDataItem(long id)
		{
			// The long id goes to the proxy factory unchanged, and this constructor checks no
			// range.
			m_proxy = global::Module1.createExternalDataManagerDataItemProxy(id);
			GC.KeepAlive(this);
		}

		public ExternalDataManagerDataItem(ExternalDataManagerDataItem other)
		{
			// The other wrapper is handed to the factory as a whole, and the returned proxy
			// becomes this instance's own, released by this instance's Dispose.
			m_proxy = global::Module1.createExternalDataManagerDataItemProxy(other);
			GC.KeepAlive(this);
		}

		~ExternalDataManagerDataItem()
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

		internal ExternalDataManagerDataItemProxy getProxy()
		{
			return this.m_proxy;
		}

		internal ExternalDataManagerDataItemProxy getProxyAsExternalDataManagerDataItemProxy()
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

	//----------------------------------------------------------
	// ExternalDataManagerTool
	//----------------------------------------------------------
	public class ExternalDataManagerTool : IDisposable
	{
		internal ExternalDataManagerToolProxy m_proxy;

		internal ExternalDataManagerTool(object proxy)
		{
			this.m_proxy = proxy as ExternalDataManagerToolProxy;
		}

		public ExternalDataManagerTool(ExternalDataManagerCommandId commandId)
		{
			// A tool is created from a command id alone; the id wrapper, not its proxy, is what
			// the factory receives.
			m_proxy = global::Module1.createExternalDataManagerToolProxy(commandId);
			GC.KeepAlive(this);
		}

		public ExternalDataManagerTool(ExternalDataManagerTool other)
		{
			// As with the other copy constructors, the source wrapper is passed whole and the new
			// proxy belongs to this instance.
			m_proxy = global::Module1.createExternalDataManagerToolProxy(other);
			GC.KeepAlive(this);
		}

		~ExternalDataManagerTool()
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

		internal ExternalDataManagerToolProxy getProxy()
		{
			return this.m_proxy;
		}

		internal ExternalDataManagerToolProxy getProxyAsExternalDataManagerToolProxy()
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

	//----------------------------------------------------------
	// ExternalDataManagerUtils
	//----------------------------------------------------------
	public class ExternalDataManagerUtils : IDisposable
	{
		internal ExternalDataManagerUtilsProxy m_proxy;

		internal ExternalDataManagerUtils(object proxy)
		{
			// Only an existing proxy object can create this class; there is no public constructor,
			// and an unmatched proxy type leaves m_proxy null.
			this.m_proxy = proxy as ExternalDataManagerUtilsProxy;
		}

		~ExternalDataManagerUtils()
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

		internal ExternalDataManagerUtilsProxy getProxy()
		{
			return this.m_proxy;
		}

		internal ExternalDataManagerUtilsProxy getProxyAsExternalDataManagerUtilsProxy()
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

	/// <summary>
	/// Lets managed callers use a server that sits behind a native wrapper. Each method converts
	/// managed arguments to proxy types, makes one call on the wrapper, and converts any list
	/// result back to managed objects.
	/// </summary>
	internal class IExternalDataManagerServerProxy : Autodesk.Revit.DB.ExternalService.IExternalServerProxy, IExternalDataManagerServer
	{
		internal IExternalDataManagerServerProxy(object pNativeWrapper)
			: base(pNativeWrapper as Autodesk.Revit.Proxy.UI.IExternalDataManagerServerNativeWrapper)
		{ }

		internal new Autodesk.Revit.Proxy.UI.IExternalDataManagerServerNativeWrapper getProxyAsIExternalDataManagerServerBase()
		{
			// The as-cast yields null when the base proxy is not this native wrapper type.
			return this.getProxy() as Autodesk.Revit.Proxy.UI.IExternalDataManagerServerNativeWrapper;
		}

		public virtual string GetTitle()
		{
			string result = this.getProxyAsIExternalDataManagerServerBase().GetTitle();
			GC.KeepAlive(this);
			return result;
		}

		public virtual System.Collections.Generic.IList<ExternalDataManagerDataItem> GetData(Autodesk.Revit.DB.Document document)
		{
			System.Collections.Generic.IList<ExternalDataManagerDataItem> result = null;
			Autodesk.Revit.Proxy.DB.DocumentProxy __document = null;
			// convertDocument receives __document by ref, and that filled-in value is what the
			// native call gets.
			global::Module1.convertDocument(document, ref __document);
			System.Collections.Generic.IList<ExternalDataManagerDataItemProxy> __result = this.getProxyAsIExternalDataManagerServerBase().GetData(__document);
			// Only a default-valued tag is passed as the last argument, so only its type reaches
			// convertDataItems; the proxy list becomes the managed result list.
			global::Module1.convertDataItems(__result, ref result, default(_api_publictype_tag_ilist));
			GC.KeepAlive(this);
			return result;
		}

		public virtual System.Collections.Generic.IList<ExternalDataManagerCommandId> GetCommandsForAdd()
		{
			System.Collections.Generic.IList<ExternalDataManagerCommandId> result = null;
			// No document is involved here, so the only conversion is on the returned proxy list
			// of command ids.
			System.Collections.Generic.IList<ExternalDataManagerCommandIdProxy> __result = this.getProxyAsIExternalDataManagerServerBase().GetCommandsForAdd();
			global::Module1.convertCommandIds(__result, ref result, default(_api_publictype_tag_ilist));
			GC.KeepAlive(this);
			return result;
		}

		public virtual void OnCommand(Autodesk.Revit.DB.Document document, ExternalDataManagerCommandId commandId, System.Collections.Generic.IList<long> dataIds)
		{
			Autodesk.Revit.Proxy.DB.DocumentProxy __document = null;
			// All three arguments are converted before the single native call, in the order
			// document, command id, then data ids.
			global::Module1.convertDocument(document, ref __document);
			ExternalDataManagerCommandIdProxy __commandId = null;
			global::Module1.convertCommandId(commandId, ref __commandId);
			System.Collections.Generic.IList<long> __dataIds = null;
			global::Module1.convertDataIds(dataIds, ref __dataIds, default(_api_publictype_tag_ilist));
			this.getProxyAsIExternalDataManagerServerBase().OnCommand(__document, __commandId, __dataIds);
			GC.KeepAlive(this);
		}

		public virtual System.Collections.Generic.IList<ExternalDataManagerCommandId> GetDisabledCommands(Autodesk.Revit.DB.Document document, System.Collections.Generic.IList<long> dataIds)
		{
			System.Collections.Generic.IList<ExternalDataManagerCommandId> result = null;
			Autodesk.Revit.Proxy.DB.DocumentProxy __document = null;
			global::Module1.convertDocument(document, ref __document);
			System.Collections.Generic.IList<long> __dataIds = null;
			global::Module1.convertDataIds(dataIds, ref __dataIds, default(_api_publictype_tag_ilist));
			// The data ids go down as converted longs, and the disabled ids come back as proxies
			// that convertCommandIds turns into managed ids.
			System.Collections.Generic.IList<ExternalDataManagerCommandIdProxy> __result = this.getProxyAsIExternalDataManagerServerBase().GetDisabledCommands(__document, __dataIds);
			global::Module1.convertCommandIds(__result, ref result, default(_api_publictype_tag_ilist));
			GC.KeepAlive(this);
			return result;
		}

		public virtual void OnPathTypeChanged(Autodesk.Revit.DB.Document document, long dataId, string newPathType)
		{
			Autodesk.Revit.Proxy.DB.DocumentProxy __document = null;
			global::Module1.convertDocument(document, ref __document);
			// Only the document needs converting; the data id and the path type string pass
			// through as given.
			this.getProxyAsIExternalDataManagerServerBase().OnPathTypeChanged(__document, dataId, newPathType);
			GC.KeepAlive(this);
		}

		public virtual System.IntPtr GetPreviewImage(Autodesk.Revit.DB.Document document, long dataId)
		{
			Autodesk.Revit.Proxy.DB.DocumentProxy __document = null;
			global::Module1.convertDocument(document, ref __document);
			// The pointer is returned exactly as the native wrapper gave it; this method neither
			// copies nor frees what it points to.
			System.IntPtr result = this.getProxyAsIExternalDataManagerServerBase().GetPreviewImage(__document, dataId);
			GC.KeepAlive(this);
			return result;
		}

		public virtual string GetPreviewImageFile(Autodesk.Revit.DB.Document document, long dataId)
		{
			Autodesk.Revit.Proxy.DB.DocumentProxy __document = null;
			global::Module1.convertDocument(document, ref __document);
			// The file path string is returned unchanged from the native side.
			string result = this.getProxyAsIExternalDataManagerServerBase().GetPreviewImageFile(__document, dataId);
			GC.KeepAlive(this);
			return result;
		}

		public virtual bool IsDirty(Autodesk.Revit.DB.Document document)
		{
			Autodesk.Revit.Proxy.DB.DocumentProxy __document = null;
			global::Module1.convertDocument(document, ref __document);
			// Only the document is converted; the flag comes back as is.
			bool result = this.getProxyAsIExternalDataManagerServerBase().IsDirty(__document);
			GC.KeepAlive(this);
			return result;
		}

		public virtual System.Collections.Generic.IList<ExternalDataManagerTool> GetContentTools(Autodesk.Revit.DB.Document document)
		{
			System.Collections.Generic.IList<ExternalDataManagerTool> result = null;
			Autodesk.Revit.Proxy.DB.DocumentProxy __document = null;
			global::Module1.convertDocument(document, ref __document);
			// Tool proxies from the native side become managed ExternalDataManagerTool objects
			// through convertTools.
			System.Collections.Generic.IList<ExternalDataManagerToolProxy> __result = this.getProxyAsIExternalDataManagerServerBase().GetContentTools(__document);
			global::Module1.convertTools(__result, ref result, default(_api_publictype_tag_ilist));
			GC.KeepAlive(this);
			return result;
		}

		public virtual bool IsEnabledInFamilyDocuments()
		{
			// Takes no arguments, so no conversion is needed before or after the call.
			bool result = this.getProxyAsIExternalDataManagerServerBase().IsEnabledInFamilyDocuments();
			GC.KeepAlive(this);
			return result;
		}
	}

	/// <summary>
	/// Works in the reverse direction from IExternalDataManagerServerProxy. Native code calls these
	/// methods, and each one converts proxy arguments to managed types, calls the managed
	/// IExternalDataManagerServer given at construction, and converts the result into proxy types.
	/// </summary>
	internal class IExternalDataManagerServerManagedWrapper : Autodesk.Revit.DB.ExternalService.IExternalServerManagedWrapper, Autodesk.Revit.Proxy.UI.IExternalDataManagerServerBase
	{
		internal IExternalDataManagerServerManagedWrapper(IExternalDataManagerServer managedInstance)
			: base
			(managedInstance)
		{ }

		public virtual string GetTitle()
		{
			string result = this.getManagedIExternalDataManagerServer().GetTitle();
			GC.KeepAlive(this);
			return result;
		}

		public virtual System.Collections.Generic.IList<Autodesk.Revit.Proxy.UI.ExternalDataManagerDataItemProxy> GetData(Autodesk.Revit.Proxy.DB.DocumentProxy document)
		{
			System.Collections.Generic.IList<ExternalDataManagerDataItemProxy> result = null;
			Autodesk.Revit.DB.Document __document = null;
			// Converts the document proxy to a managed Document before the managed implementation
			// sees it; its item list is then turned into proxies.
			global::Module1.convertDocument(document, ref __document);
			System.Collections.Generic.IList<ExternalDataManagerDataItem> __result = this.getManagedIExternalDataManagerServer().GetData(__document);
			global::Module1.convertDataItems(__result, ref result, default(_api_publictype_tag_ilist));
			GC.KeepAlive(this);
			return result;
		}

		public virtual System.Collections.Generic.IList<Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandIdProxy> GetCommandsForAdd()
		{
			System.Collections.Generic.IList<ExternalDataManagerCommandIdProxy> result = null;
			System.Collections.Generic.IList<ExternalDataManagerCommandId> __result = this.getManagedIExternalDataManagerServer().GetCommandsForAdd();
			// The managed command ids returned by the implementation are turned into proxies for
			// the native caller.
			global::Module1.convertCommandIds(__result, ref result, default(_api_publictype_tag_ilist));
			GC.KeepAlive(this);
			return result;
		}

		public virtual void OnCommand(Autodesk.Revit.Proxy.DB.DocumentProxy document, Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandIdProxy commandId, System.Collections.Generic.IList<long> dataIds)
		{
			System.Collections.Generic.IList<long> __dataIds = null;
			ExternalDataManagerCommandId __commandId = null;
			Autodesk.Revit.DB.Document __document = null;
			// The conversions run in the order document, command id, then data ids, which matches
			// the proxy-side OnCommand, even though the locals are declared in the reverse order.
			global::Module1.convertDocument(document, ref __document);
			global::Module1.convertCommandId(commandId, ref __commandId);
			global::Module1.convertDataIds(dataIds, ref __dataIds, default(_api_publictype_tag_ilist));
			this.getManagedIExternalDataManagerServer().OnCommand(__document, __commandId, __dataIds);
			GC.KeepAlive(this);
		}

		public virtual System.Collections.Generic.IList<Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandIdProxy> GetDisabledCommands(Autodesk.Revit.Proxy.DB.DocumentProxy document, System.Collections.Generic.IList<long> dataIds)
		{
			System.Collections.Generic.IList<ExternalDataManagerCommandIdProxy> result = null;
			System.Collections.Generic.IList<long> __dataIds = null;
			Autodesk.Revit.DB.Document __document = null;
			global::Module1.convertDocument(document, ref __document);
			global::Module1.convertDataIds(dataIds, ref __dataIds, default(_api_publictype_tag_ilist));
			// The data ids are converted before the managed call, and the disabled commands it
			// returns are converted to proxies afterwards.
			System.Collections.Generic.IList<ExternalDataManagerCommandId> __result = this.getManagedIExternalDataManagerServer().GetDisabledCommands(__document, __dataIds);
			global::Module1.convertCommandIds(__result, ref result, default(_api_publictype_tag_ilist));
			GC.KeepAlive(this);
			return result;
		}

		public virtual void OnPathTypeChanged(Autodesk.Revit.Proxy.DB.DocumentProxy document, long dataId, string newPathType)
		{
			Autodesk.Revit.DB.Document __document = null;
			global::Module1.convertDocument(document, ref __document);
			// The data id and path type string go to the managed implementation unchanged; only
			// the document is converted.
			this.getManagedIExternalDataManagerServer().OnPathTypeChanged(__document, dataId, newPathType);
			GC.KeepAlive(this);
		}

		public virtual System.IntPtr GetPreviewImage(Autodesk.Revit.Proxy.DB.DocumentProxy document, long dataId)
		{
			Autodesk.Revit.DB.Document __document = null;
			global::Module1.convertDocument(document, ref __document);
			// Whatever pointer the managed implementation returns is handed to native code as is.
			System.IntPtr result = this.getManagedIExternalDataManagerServer().GetPreviewImage(__document, dataId);
			GC.KeepAlive(this);
			return result;
		}

		public virtual string GetPreviewImageFile(Autodesk.Revit.Proxy.DB.DocumentProxy document, long dataId)
		{
			Autodesk.Revit.DB.Document __document = null;
			global::Module1.convertDocument(document, ref __document);
			string result = this.getManagedIExternalDataManagerServer().GetPreviewImageFile(__document, dataId);
			GC.KeepAlive(this);
			return result;
		}

		public virtual bool IsDirty(Autodesk.Revit.Proxy.DB.DocumentProxy document)
		{
			Autodesk.Revit.DB.Document __document = null;
			global::Module1.convertDocument(document, ref __document);
			bool result = this.getManagedIExternalDataManagerServer().IsDirty(__document);
			GC.KeepAlive(this);
			return result;
		}

		public virtual System.Collections.Generic.IList<Autodesk.Revit.Proxy.UI.ExternalDataManagerToolProxy> GetContentTools(Autodesk.Revit.Proxy.DB.DocumentProxy document)
		{
			System.Collections.Generic.IList<ExternalDataManagerToolProxy> result = null;
			Autodesk.Revit.DB.Document __document = null;
			global::Module1.convertDocument(document, ref __document);
			System.Collections.Generic.IList<ExternalDataManagerTool> __result = this.getManagedIExternalDataManagerServer().GetContentTools(__document);
			// The managed tools returned for the document are converted into tool proxies by
			// convertTools.
			global::Module1.convertTools(__result, ref result, default(_api_publictype_tag_ilist));
			GC.KeepAlive(this);
			return result;
		}

		public virtual bool IsEnabledInFamilyDocuments()
		{
			bool result = this.getManagedIExternalDataManagerServer().IsEnabledInFamilyDocuments();
			GC.KeepAlive(this);
			return result;
		}

		internal IExternalDataManagerServer getManagedIExternalDataManagerServer()
		{
			// Casts the base class's m_managedInstance back to the server interface; the as-cast
			// yields null for any other type.
			return this.m_managedInstance as IExternalDataManagerServer;
		}
	}

	internal class IExternalDataManagerServerInterfaceWrapperCreator : InterfaceManagedWrapperCreator
	{
		/// <summary>
		/// Keeps the registered creator reachable. Each create() call replaces it with a new
		/// instance that registers itself again.
		/// </summary>
		private static IExternalDataManagerServerInterfaceWrapperCreator s_managedWrapperCreator;

		public static void create()
		{
			// Calling create() more than once constructs and registers another instance each time;
			// what the map keeps then depends on MapOfManagedWrapperCreators.add.
			s_managedWrapperCreator = new IExternalDataManagerServerInterfaceWrapperCreator();
		}

		public virtual ProxyInterfaceBase createManagedWrapper(object interfaceObject)
		{
			// Objects that do not implement IExternalDataManagerServer, null included, get null
			// instead of a wrapper, so callers must check the result.
			IExternalDataManagerServer managedInterface = interfaceObject as IExternalDataManagerServer;
			if (managedInterface != null)
				return new IExternalDataManagerServerManagedWrapper(managedInterface);
			else
				return null;
		}

		private IExternalDataManagerServerInterfaceWrapperCreator()
		{
			// Registration by interface type happens here. Because this constructor is private and
			// reached only through create(), that call is the one way this creator enters the map.
			MapOfManagedWrapperCreators.add(typeof(IExternalDataManagerServer), this);
		}
	}
}

// Stand-in for the host's native core (the Proxy.DB namespace): plain objects that hold what they
// are built from, so that the project's wrappers run without the host.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.Proxy.DB
{
	/// <summary>
	/// Base of the native objects whose wrappers report validity: valid until disposed.
	/// </summary>
	internal class NativeObject : IDisposable
	{
		public bool IsValidObject { get; private set; } = true;

		public void Dispose()
		{
			IsValidObject = false;
		}
	}

	internal class ExternalDataTypeProxy : NativeObject
	{
		public ExternalDataTypeProxy(Guid typeId, Guid serverId, IDictionary<string, string> properties)
		{
			TypeId = typeId;
			ServerId = serverId;
			Properties = properties;
		}

		public Guid TypeId { get; }
		public Guid ServerId { get; }
		public IDictionary<string, string> Properties { get; }
	}

	internal class ExternalDataTypeManagerProxy : NativeObject
	{
	}

	internal class GenericRepoLocalStorageProxy : NativeObject
	{
	}

	internal class DocumentProxy
	{
	}

	internal class GuidEnumProxy
	{
		public GuidEnumProxy(Guid guid)
		{
			Guid = guid;
		}

		public Guid Guid { get; }
	}

	/// <summary>
	/// Key/value pairs with a position that starts before the first pair.
	/// </summary>
	internal class GenericRepoProxy : NativeObject
	{
		private readonly IList<KeyValuePair<string, string>> m_pairs;
		private int m_position = -1;

		public GenericRepoProxy(IList<KeyValuePair<string, string>> pairs)
		{
			m_pairs = pairs;
		}

		public bool MoveNext()
		{
			return ++m_position < m_pairs.Count;
		}

		public void Reset()
		{
			m_position = -1;
		}

		public string GetKey()
		{
			return m_pairs[m_position].Key;
		}

		public string GetValue()
		{
			return m_pairs[m_position].Value;
		}

		/// <summary>
		/// A new proxy over the same pairs, before the first one.
		/// </summary>
		public GenericRepoProxy GetGenericRepoIterator()
		{
			return new GenericRepoProxy(m_pairs);
		}
	}

	/// <summary>
	/// Base of the managed objects handed to the native side.
	/// </summary>
	internal class ProxyInterfaceBase
	{
	}
}

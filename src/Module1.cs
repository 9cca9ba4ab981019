/*
 * Holds the conversions that the data manager wrappers use. The create functions build a new proxy
 * either from public constructor arguments or from another wrapper's proxy, so a copy gets a proxy
 * of its own and can be disposed on its own. The convert pairs go native to managed by building a
 * new wrapper around each proxy. They go managed to native by handing out each wrapper's own
 * proxy, so no proxy is copied on the way down. The list overloads take _api_publictype_tag_ilist
 * only to pick the list form, and every list result is a new List in the source's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

/// <summary>
/// Carries nothing; it only picks the list overload of a Module1 converter.
/// </summary>
internal struct _api_publictype_tag_ilist
{
}

/// <summary>
/// Glue between the wrappers and the native side: makes the proxies of the public constructors,
/// and converts the data manager's arguments and results between wrappers and proxies.
/// </summary>
internal static class Module1
{
	internal static ExternalDataTypeProxy createExternalDataTypeProxy(Guid id, Guid serverId, IDictionary<string, string> propertiesInfo)
	{
		// Passes propertiesInfo itself to the proxy, not a copy of it.
		return new ExternalDataTypeProxy(id, serverId, propertiesInfo);
	}

	internal static ExternalDataManagerCommandProxy createExternalDataManagerCommandProxy(ExternalDataManagerCommandId id)
	{
		return new ExternalDataManagerCommandProxy(id.getProxyAsExternalDataManagerCommandIdProxy());
	}

	internal static ExternalDataManagerCommandProxy createExternalDataManagerCommandProxy(ExternalDataManagerCommand other)
	{
		// Builds a new proxy from the other's proxy, so the two wrappers can be disposed
		// separately.
		return new ExternalDataManagerCommandProxy(other.getProxy());
	}

	internal static ExternalDataManagerDataItemProxy createExternalDataManagerDataItemProxy(long id)
	{
		return new ExternalDataManagerDataItemProxy(id);
	}

	internal static ExternalDataManagerDataItemProxy createExternalDataManagerDataItemProxy(ExternalDataManagerDataItem other)
	{
		return new ExternalDataManagerDataItemProxy(other.getProxy());
	}

	internal static ExternalDataManagerToolProxy createExternalDataManagerToolProxy(ExternalDataManagerCommandId commandId)
	{
		return new ExternalDataManagerToolProxy(commandId.getProxyAsExternalDataManagerCommandIdProxy());
	}

	internal static ExternalDataManagerToolProxy createExternalDataManagerToolProxy(ExternalDataManagerTool other)
	{
		return new ExternalDataManagerToolProxy(other.getProxy());
	}

	/// <summary>
	/// Copies the id list; it serves both directions.
	/// </summary>
	internal static void convertDataIds(IList<long> from, ref IList<long> to, _api_publictype_tag_ilist tag)
	{
		// Copies the list rather than sharing it, so a later change to either list leaves the
		// other as it was; a null list throws ArgumentNullException.
		to = new List<long>(from);
	}

	// Native to managed, for the arguments of IExternalDataManagerServerManagedWrapper.

	internal static void convertDocument(DocumentProxy from, ref Document to)
	{
		to = new Document(from);
	}

	internal static void convertCommandId(ExternalDataManagerCommandIdProxy from, ref ExternalDataManagerCommandId to)
	{
		to = new ExternalDataManagerCommandId(from);
	}

	internal static void convertDataItems(IList<ExternalDataManagerDataItemProxy> from, ref IList<ExternalDataManagerDataItem> to, _api_publictype_tag_ilist tag)
	{
		// Makes one new wrapper per proxy, in order; a null list throws ArgumentNullException from
		// Select.
		to = from.Select(proxy => new ExternalDataManagerDataItem(proxy)).ToList();
	}

	internal static void convertCommandIds(IList<ExternalDataManagerCommandIdProxy> from, ref IList<ExternalDataManagerCommandId> to, _api_publictype_tag_ilist tag)
	{
		to = from.Select(proxy => new ExternalDataManagerCommandId(proxy)).ToList();
	}

	internal static void convertTools(IList<ExternalDataManagerToolProxy> from, ref IList<ExternalDataManagerTool> to, _api_publictype_tag_ilist tag)
	{
		to = from.Select(proxy => new ExternalDataManagerTool(proxy)).ToList();
	}

	// Managed to native, for the results of IExternalDataManagerServerManagedWrapper and the
	// arguments of IExternalDataManagerServerProxy.

	internal static void convertDocument(Document from, ref DocumentProxy to)
	{
		// Hands down the wrapper's own proxy, so a managed Document built later over that proxy
		// holds the very same object; the tests check this with Assert.Same.
		to = from.getProxy();
	}

	internal static void convertCommandId(ExternalDataManagerCommandId from, ref ExternalDataManagerCommandIdProxy to)
	{
		to = from.getProxyAsExternalDataManagerCommandIdProxy();
	}

	internal static void convertDataItems(IList<ExternalDataManagerDataItem> from, ref IList<ExternalDataManagerDataItemProxy> to, _api_publictype_tag_ilist tag)
	{
		// Nothing is copied here: the native side receives the very proxies that the add-in's
		// items already hold.
		to = from.Select(item => item.getProxy()).ToList();
	}

	internal static void convertCommandIds(IList<ExternalDataManagerCommandId> from, ref IList<ExternalDataManagerCommandIdProxy> to, _api_publictype_tag_ilist tag)
	{
		to = from.Select(id => id.getProxyAsExternalDataManagerCommandIdProxy()).ToList();
	}

	internal static void convertTools(IList<ExternalDataManagerTool> from, ref IList<ExternalDataManagerToolProxy> to, _api_publictype_tag_ilist tag)
	{
		to = from.Select(tool => tool.getProxy()).ToList();
	}
}

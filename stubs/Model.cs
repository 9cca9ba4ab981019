// Stand-in for the host's model: the document wraps its native proxy; the other types are only
// named by the add-in contracts, so they are declared empty.
using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit.DB
{
	public class Document
	{
		internal DocumentProxy m_proxy;

		internal Document(object proxy)
		{
			this.m_proxy = proxy as DocumentProxy;
		}

		internal DocumentProxy getProxy()
		{
			return this.m_proxy;
		}
	}

	public class ElementId
	{
	}

	public class View
	{
	}

	public class Color
	{
	}

	public class XYZ
	{
	}

	public class Outline
	{
	}

	public class ExternalDataPropertyInfo
	{
	}

	public enum DisplayStyle
	{
	}

	public enum ExternalDataTypeStatus
	{
	}
}

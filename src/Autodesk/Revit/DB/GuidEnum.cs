using System;
using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit.DB
{
	//----------------------------------------------------------
	// GuidEnum
	//----------------------------------------------------------
	public class GuidEnum
	{
		/// <summary>
		/// Null when the internal constructor was given another type, and Guid then throws.
		/// </summary>
		internal GuidEnumProxy m_proxy;

		internal GuidEnum(object proxy)
		{
			this.m_proxy = proxy as GuidEnumProxy;
		}

		public System.Guid Guid
		{
			get
			{
				System.Guid result = this.m_proxy.Guid;
				GC.KeepAlive(this);
				return result;
			}
		}

		internal GuidEnumProxy getProxy()
		{
			return this.m_proxy;
		}
	}
}

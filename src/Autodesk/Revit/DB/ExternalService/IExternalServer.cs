using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit.DB.ExternalService
{
	/// <summary>
	/// Base contract of the servers an add-in offers; the host asks nothing of it directly.
	/// </summary>
	public interface IExternalServer
	{
	}

	/// <summary>
	/// Managed face of a native server; keeps the native wrapper it is built over.
	/// </summary>
	internal class IExternalServerProxy : IExternalServer
	{
		internal object m_proxy;

		internal IExternalServerProxy(object pNativeWrapper)
		{
			this.m_proxy = pNativeWrapper;
		}

		internal object getProxy()
		{
			return this.m_proxy;
		}
	}

	/// <summary>
	/// Base of the wrappers that hand an add-in's server to the native side.
	/// </summary>
	internal class IExternalServerManagedWrapper : ProxyInterfaceBase
	{
		internal IExternalServer m_managedInstance;

		internal IExternalServerManagedWrapper(IExternalServer managedInstance)
		{
			this.m_managedInstance = managedInstance;
		}
	}
}

using System;
using System.Collections.Generic;
using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit
{
	/// <summary>
	/// Wraps an add-in's server of one interface for the native side.
	/// </summary>
	internal interface InterfaceManagedWrapperCreator
	{
		/// <summary>
		/// Null when interfaceObject does not implement the creator's interface.
		/// </summary>
		ProxyInterfaceBase createManagedWrapper(object interfaceObject);
	}

	/// <summary>
	/// The wrapper creators by the interface type they wrap; the host looks one up to wrap a server.
	/// </summary>
	internal static class MapOfManagedWrapperCreators
	{
		private static readonly Dictionary<Type, InterfaceManagedWrapperCreator> s_creators = new Dictionary<Type, InterfaceManagedWrapperCreator>();

		/// <summary>
		/// A later creator for the same interface replaces the earlier one.
		/// </summary>
		internal static void add(Type interfaceType, InterfaceManagedWrapperCreator creator)
		{
			s_creators[interfaceType] = creator;
		}

		/// <summary>
		/// Null when no creator is registered for the interface.
		/// </summary>
		internal static InterfaceManagedWrapperCreator get(Type interfaceType)
		{
			InterfaceManagedWrapperCreator creator;
			s_creators.TryGetValue(interfaceType, out creator);
			return creator;
		}
	}
}

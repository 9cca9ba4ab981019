/*
 * Runs an add-in's data manager server through the host's wrapper layer in both directions and
 * prints each result. Main registers the wrapper creator first, because
 * MapOfManagedWrapperCreators.get returns null for an interface with no creator and the next line
 * would then throw. The add-in server is wrapped into the native interface and called with a bare
 * DocumentProxy, as the host would call it. The same native object is then wrapped back into a
 * managed proxy and read again. Last, a generic repo is enumerated, and an external data type is
 * shown valid before Dispose and invalid after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;
using Autodesk.Revit.UI;
using BuiltIn = Autodesk.Revit.UI.ExternalDataManagerCommands.BuiltInExternalDataManagerCommands;

/// <summary>
/// Does the host's part: registers the wrapper creator, wraps an add-in's data manager server,
/// calls it as the native side would and prints what came back.
/// </summary>
internal static class Program
{
	/// <summary>
	/// A small add-in server holding a few linked files as data items.
	/// </summary>
	private class LinkedFilesServer : IExternalDataManagerServer
	{
		/// <summary>
		/// Maps data ids to file names; OnCommand, OnPathTypeChanged and GetPreviewImageFile index
		/// this map, so an id not in it throws KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<long, string> m_files = new Dictionary<long, string> { [1] = "site.ifc", [2] = "survey.dwg", [3] = "walls.ifc" };
		/// <summary>
		/// Any command sets this and nothing clears it, so IsDirty is false only until the first
		/// OnCommand.
		/// </summary>
		private bool m_dirty;

		public string GetTitle() => "Linked files";
		public IList<ExternalDataManagerDataItem> GetData(Document document) => m_files.Keys.Select(id => new ExternalDataManagerDataItem(id)).ToList();
		public IList<ExternalDataManagerCommandId> GetCommandsForAdd() => new[] { BuiltIn.Add, BuiltIn.Import };

		public void OnCommand(Document document, ExternalDataManagerCommandId commandId, IList<long> dataIds)
		{
			Console.WriteLine($"  server: {(commandId == BuiltIn.Reload ? "Reload" : commandId.Guid.ToString())} of {string.Join(", ", dataIds.Select(id => m_files[id]))}");
			m_dirty = true;
		}

		/// <summary>
		/// More than one id disables ReloadFrom and PlaceInstance, while one id or none disables
		/// nothing; ids 1 and 3 in Main give the two Guids printed.
		/// </summary>
		public IList<ExternalDataManagerCommandId> GetDisabledCommands(Document document, IList<long> dataIds) => dataIds.Count > 1 ? new[] { BuiltIn.ReloadFrom, BuiltIn.PlaceInstance } : new ExternalDataManagerCommandId[0];
		public void OnPathTypeChanged(Document document, long dataId, string newPathType) => Console.WriteLine($"  server: {m_files[dataId]} path type is now {newPathType}");
		public IntPtr GetPreviewImage(Document document, long dataId) => IntPtr.Zero;
		/// <summary>
		/// Only the extension changes: item 3, walls.ifc, gives walls.png.
		/// </summary>
		public string GetPreviewImageFile(Document document, long dataId) => System.IO.Path.ChangeExtension(m_files[dataId], ".png");
		public bool IsDirty(Document document) => m_dirty;
		public IList<ExternalDataManagerTool> GetContentTools(Document document) => new[] { new ExternalDataManagerTool(BuiltIn.Show) };
		public bool IsEnabledInFamilyDocuments() => false;
	}

	private static void Main()
	{
		IExternalDataManagerServerInterfaceWrapperCreator.create();
		var native = (IExternalDataManagerServerBase)MapOfManagedWrapperCreators.get(typeof(IExternalDataManagerServer)).createManagedWrapper(new LinkedFilesServer());
		var document = new DocumentProxy();

		Console.WriteLine("The native side calls the add-in's server:");
		Console.WriteLine($"  title: {native.GetTitle()}");
		Console.WriteLine($"  data item ids: {string.Join(", ", native.GetData(document).Select(item => item.Id))}");
		Console.WriteLine($"  commands for add: {string.Join(", ", native.GetCommandsForAdd().Select(id => id.Guid))}");
		// The native side passes a command id proxy. The server's == BuiltIn.Reload check still
		// prints Reload for the id object built from that proxy, because ids compare by Guid.
		native.OnCommand(document, BuiltIn.Reload.getProxyAsExternalDataManagerCommandIdProxy(), new List<long> { 1, 3 });
		Console.WriteLine($"  disabled for two items: {string.Join(", ", native.GetDisabledCommands(document, new List<long> { 1, 3 }).Select(id => id.Guid))}");
		native.OnPathTypeChanged(document, 2, "Relative");
		Console.WriteLine($"  preview of item 3: {native.GetPreviewImageFile(document, 3)}, image pointer {native.GetPreviewImage(document, 3)}");
		// Prints True only because the OnCommand call above ran first.
		Console.WriteLine($"  dirty: {native.IsDirty(document)}");
		Console.WriteLine($"  content tools: {string.Join(", ", native.GetContentTools(document).Select(tool => tool.CommandId.Guid))}");
		Console.WriteLine($"  enabled in family documents: {native.IsEnabledInFamilyDocuments()}");

		Console.WriteLine("Managed code reads the same server back through its proxy:");
		// A managed proxy over a native wrapper over the wrapped add-in server, so each managed
		// call goes down to the native interface and back up to LinkedFilesServer.
		var server = new IExternalDataManagerServerProxy(new IExternalDataManagerServerNativeWrapper(native));
		// Wraps the same DocumentProxy that the native calls above used.
		var managedDocument = new Document(document);
		Console.WriteLine($"  title: {server.GetTitle()}, {server.GetData(managedDocument).Count} data items, first command for add is Add: {server.GetCommandsForAdd()[0] == BuiltIn.Add}");

		Console.WriteLine("A generic repo enumerates its pairs:");
		// The pairs print in list order, because the repo proxy walks the list by index.
		var repo = new GenericRepo(new GenericRepoProxy(new List<KeyValuePair<string, string>> { new("units", "mm"), new("source", "site.ifc") }));
		foreach (KeyValuePair<string, string> pair in repo)
			Console.WriteLine($"  {pair.Key} = {pair.Value}");

		var type = new ExternalDataType(Guid.NewGuid(), Guid.NewGuid(), new Dictionary<string, string> { ["path"] = "site.ifc" });
		Console.Write($"An external data type is valid: {type.IsValidObject}");
		type.Dispose();
		Console.WriteLine($"; after Dispose: {type.IsValidObject}");
	}
}

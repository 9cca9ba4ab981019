/*
 * Checks the data manager server conversion in both directions against an add-in server that
 * records its calls. The first test plays the host: it calls the wrapped server through the native
 * interface and asserts both the converted results and what the server recorded, so each argument
 * conversion is seen from the add-in's side. The last test puts a managed proxy and a native
 * wrapper on top of the same wrapping, so each call goes managed to native and back before it
 * reaches LinkServer. The middle test checks that an object which is not a server wraps to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;
using Autodesk.Revit.UI;
using Xunit;
using BuiltIn = Autodesk.Revit.UI.ExternalDataManagerCommands.BuiltInExternalDataManagerCommands;

namespace ExternalData.Tests
{
	public class DataManagerServerTests
	{
		/// <summary>
		/// An add-in's server that records what reaches it.
		/// </summary>
		private class LinkServer : IExternalDataManagerServer
		{
			/// <summary>
			/// The calls fill these fields, so the tests can assert on the managed arguments that
			/// the wrapper built.
			/// </summary>
			public Document Document;
			public ExternalDataManagerCommandId Command;
			public IList<long> DataIds;
			public string PathType;

			public string GetTitle() => "Links";
			public IList<ExternalDataManagerDataItem> GetData(Document document) { Document = document; return new[] { new ExternalDataManagerDataItem(7), new ExternalDataManagerDataItem(9) }; }
			public IList<ExternalDataManagerCommandId> GetCommandsForAdd() => new[] { BuiltIn.Add };
			public void OnCommand(Document document, ExternalDataManagerCommandId commandId, IList<long> dataIds) { Document = document; Command = commandId; DataIds = dataIds; }
			public IList<ExternalDataManagerCommandId> GetDisabledCommands(Document document, IList<long> dataIds) => dataIds.Count > 1 ? new[] { BuiltIn.ReloadFrom } : new ExternalDataManagerCommandId[0];
			public void OnPathTypeChanged(Document document, long dataId, string newPathType) => PathType = dataId + " " + newPathType;
			/// <summary>
			/// Returns the id as a pointer so the test can see which id arrived.
			/// </summary>
			public IntPtr GetPreviewImage(Document document, long dataId) => new IntPtr(dataId);
			public string GetPreviewImageFile(Document document, long dataId) => "preview" + dataId + ".png";
			/// <summary>
			/// True only when the Document the wrapper built kept a proxy; the tests always pass a
			/// non-null one.
			/// </summary>
			public bool IsDirty(Document document) => document.getProxy() != null;
			public IList<ExternalDataManagerTool> GetContentTools(Document document) => new[] { new ExternalDataManagerTool(BuiltIn.Show) };
			public bool IsEnabledInFamilyDocuments() => true;
		}

		private static IExternalDataManagerServerBase wrap(object server)
		{
			// Registers before each lookup because get returns null for an interface with no
			// creator, and xUnit sets no order among the tests.
			IExternalDataManagerServerInterfaceWrapperCreator.create();
			return (IExternalDataManagerServerBase)MapOfManagedWrapperCreators.get(typeof(IExternalDataManagerServer)).createManagedWrapper(server);
		}

		[Fact]
		public void HostReachesTheAddInServerThroughItsWrapper()
		{
			var server = new LinkServer();
			IExternalDataManagerServerBase native = wrap(server);
			var document = new DocumentProxy();

			Assert.Equal("Links", native.GetTitle());
			Assert.Equal(new long[] { 7, 9 }, native.GetData(document).Select(item => item.Id));
			// The wrapper's Document wraps the very DocumentProxy passed in, not a copy of it.
			Assert.Same(document, server.Document.getProxy());
			Assert.Equal(BuiltIn.Add.Guid, native.GetCommandsForAdd().Single().Guid);
			// Passes a fresh id proxy carrying Reload's Guid rather than Reload's own proxy, so
			// the next check passes only if equality goes by Guid.
			native.OnCommand(document, new ExternalDataManagerCommandIdProxy(BuiltIn.Reload.Guid), new List<long> { 7, 9 });
			Assert.True(server.Command == BuiltIn.Reload);
			Assert.Equal(new long[] { 7, 9 }, server.DataIds);
			// Two ids are passed, so LinkServer disables ReloadFrom.
			Assert.Equal(BuiltIn.ReloadFrom.Guid, native.GetDisabledCommands(document, new List<long> { 7, 9 }).Single().Guid);
			native.OnPathTypeChanged(document, 7, "Relative");
			Assert.Equal("7 Relative", server.PathType);
			Assert.Equal(new IntPtr(9), native.GetPreviewImage(document, 9));
			Assert.Equal("preview9.png", native.GetPreviewImageFile(document, 9));
			Assert.True(native.IsDirty(document));
			Assert.Equal(BuiltIn.Show.Guid, native.GetContentTools(document).Single().CommandId.Guid);
			Assert.True(native.IsEnabledInFamilyDocuments());
		}

		[Fact]
		public void AnObjectThatIsNoServerWrapsToNull()
		{
			// A string implements no server interface, so the creator returns null and the cast
			// lets the null through.
			Assert.Null(wrap("no server"));
		}

		[Fact]
		public void ManagedCodeCallsANativeServerThroughItsProxy()
		{
			var server = new LinkServer();
			var proxy = new IExternalDataManagerServerProxy(new IExternalDataManagerServerNativeWrapper(wrap(server)));
			var document = new Document(new DocumentProxy());

			Assert.Equal("Links", proxy.GetTitle());
			Assert.Equal(new long[] { 7, 9 }, proxy.GetData(document).Select(item => item.getProxy().Id));
			Assert.True(proxy.GetCommandsForAdd().Single() == BuiltIn.Add);
			proxy.OnCommand(document, BuiltIn.Reload, new List<long> { 7, 9 });
			Assert.True(server.Command == BuiltIn.Reload);
			Assert.Same(document.getProxy(), server.Document.getProxy());
			Assert.Equal(new long[] { 7, 9 }, server.DataIds);
			// Only one id is passed, so the disabled list is empty.
			Assert.Empty(proxy.GetDisabledCommands(document, new List<long> { 7 }));
			proxy.OnPathTypeChanged(document, 9, "Absolute");
			Assert.Equal("9 Absolute", server.PathType);
			Assert.Equal(new IntPtr(7), proxy.GetPreviewImage(document, 7));
			Assert.Equal("preview7.png", proxy.GetPreviewImageFile(document, 7));
			Assert.True(proxy.IsDirty(document));
			Assert.Equal(BuiltIn.Show.Guid, proxy.GetContentTools(document).Single().getProxy().CommandId.Guid);
			Assert.True(proxy.IsEnabledInFamilyDocuments());
		}
	}
}

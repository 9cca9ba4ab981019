/*
 * Checks the public wrappers over their proxies: validity until Dispose, command id parsing and
 * equality, independent copies, and repeated enumeration of a generic repo. Each test builds its
 * proxies directly, so none of them needs the wrapper creators registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.UI;
using Xunit;
using BuiltIn = Autodesk.Revit.UI.ExternalDataManagerCommands.BuiltInExternalDataManagerCommands;

namespace ExternalData.Tests
{
	public class WrapperTests
	{
		[Fact]
		public void ExternalDataTypeIsValidUntilDisposed()
		{
			Guid typeId = Guid.NewGuid(), serverId = Guid.NewGuid();
			var properties = new Dictionary<string, string> { ["path"] = "a.ifc" };
			var type = new ExternalDataType(typeId, serverId, properties);
			Assert.True(type.IsValidObject);
			Assert.Equal(serverId, type.getProxy().ServerId);
			// The type's proxy holds the caller's dictionary itself, not a copy of it.
			Assert.Same(properties, type.getProxy().Properties);
			type.Dispose();
			Assert.False(type.IsValidObject);

			var manager = new ExternalDataTypeManager(new ExternalDataTypeManagerProxy());
			Assert.True(manager.IsValidObject);
			manager.Dispose();
			Assert.False(manager.IsValidObject);
		}

		[Fact]
		public void WrapperOfAnotherProxyTypeThrowsOnIsValidObject()
		{
			// When built over a proxy of another type, the wrapper holds no usable proxy, and
			// IsValidObject throws instead of returning false.
			Assert.Throws<NullReferenceException>(() => new GenericRepoLocalStorage(new ExternalDataTypeManagerProxy()).IsValidObject);
		}

		[Fact]
		public void BuiltInCommandIdsParseAndCompareByGuid()
		{
			Assert.Equal(new Guid("ee9720eb-6bd9-4829-82f1-922f86329d84"), BuiltIn.Add.Guid);
			Assert.Equal(new Guid("aee573de-5854-4106-af4c-87a5db48900c"), BuiltIn.Show.Guid);
			var all = new[] { BuiltIn.Add, BuiltIn.Import, BuiltIn.ManageWorksets, BuiltIn.PlaceInstance, BuiltIn.Reload, BuiltIn.ReloadFrom, BuiltIn.Remove, BuiltIn.Show, BuiltIn.Unload };
			// All nine built-in ids must have different Guids.
			Assert.Equal(9, all.Select(id => id.Guid).Distinct().Count());
			// A new id built from the same Guid compares equal, so == goes by Guid and not by
			// reference.
			Assert.True(BuiltIn.Reload == new ExternalDataManagerCommandId(BuiltIn.Reload.Guid));
			Assert.False(BuiltIn.Reload != BuiltIn.Reload);
			Assert.True(BuiltIn.Reload != BuiltIn.Unload);
		}

		[Fact]
		public void CommandIdEqualityIsNullSafe()
		{
			// A comparison with a null id on either side must give a result and not throw.
			ExternalDataManagerCommandId none = null;
			Assert.True(none == null);
			Assert.False(BuiltIn.Add == none);
			Assert.False(none == BuiltIn.Add);
			Assert.True(none != BuiltIn.Add);
		}

		[Fact]
		public void CopiesOfDataManagerValuesHaveTheirOwnProxies()
		{
			var command = new ExternalDataManagerCommand(BuiltIn.Reload);
			var commandCopy = new ExternalDataManagerCommand(command);
			Assert.Equal(BuiltIn.Reload.Guid, commandCopy.getProxy().CommandId.Guid);
			// Disposing a copy must leave the original valid, which holds only if each copy has
			// its own proxy.
			commandCopy.Dispose();
			Assert.True(command.IsValidObject);
			Assert.False(commandCopy.IsValidObject);

			var item = new ExternalDataManagerDataItem(42);
			var itemCopy = new ExternalDataManagerDataItem(item);
			Assert.Equal(42, itemCopy.getProxy().Id);
			itemCopy.Dispose();
			Assert.True(item.IsValidObject);

			var tool = new ExternalDataManagerTool(BuiltIn.Show);
			var toolCopy = new ExternalDataManagerTool(tool);
			Assert.Equal(BuiltIn.Show.Guid, toolCopy.getProxy().CommandId.Guid);
			toolCopy.Dispose();
			Assert.True(tool.IsValidObject);
		}

		[Fact]
		public void GenericRepoEnumeratesItsPairsAgainAndAgain()
		{
			var pairs = new List<KeyValuePair<string, string>> { new("a", "1"), new("b", "2") };
			var repo = new GenericRepo(new GenericRepoProxy(pairs));
			// Enumerating twice gives the same pairs because each enumeration starts from a new
			// iterator placed before the first pair. Disposing that iterator does not dispose the
			// repo, as the last assertion checks.
			Assert.Equal(pairs, repo.ToList());
			Assert.Equal(pairs, repo.ToList());
			Assert.Equal(pairs, ((IEnumerable)repo).Cast<KeyValuePair<string, string>>());
			Assert.True(repo.IsValidObject);
		}
	}
}

// Stand-in for the host's native core (the Proxy.UI namespace): plain objects that hold what they
// are built from, and the native side's data manager server interface.
using System;
using System.Collections.Generic;
using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit.Proxy.UI
{
	internal class ExternalDataManagerCommandIdProxy : GuidEnumProxy
	{
		public ExternalDataManagerCommandIdProxy(Guid guid)
			: base(guid)
		{ }

		/// <summary>
		/// From a C-style Guid initializer: eleven comma-separated hex numbers.
		/// </summary>
		public ExternalDataManagerCommandIdProxy(string initializer)
			: base(parse(initializer))
		{ }

		private static Guid parse(string initializer)
		{
			ulong[] n = Array.ConvertAll(initializer.Split(','), part => Convert.ToUInt64(part.Trim(), 16));
			return new Guid((uint)n[0], (ushort)n[1], (ushort)n[2], (byte)n[3], (byte)n[4], (byte)n[5], (byte)n[6], (byte)n[7], (byte)n[8], (byte)n[9], (byte)n[10]);
		}
	}

	internal class ExternalDataManagerCommandProxy : NativeObject
	{
		public ExternalDataManagerCommandProxy(ExternalDataManagerCommandIdProxy commandId)
		{
			CommandId = commandId;
		}

		public ExternalDataManagerCommandProxy(ExternalDataManagerCommandProxy other)
			: this(other.CommandId)
		{ }

		public ExternalDataManagerCommandIdProxy CommandId { get; }
	}

	internal class ExternalDataManagerToolProxy : NativeObject
	{
		public ExternalDataManagerToolProxy(ExternalDataManagerCommandIdProxy commandId)
		{
			CommandId = commandId;
		}

		public ExternalDataManagerToolProxy(ExternalDataManagerToolProxy other)
			: this(other.CommandId)
		{ }

		public ExternalDataManagerCommandIdProxy CommandId { get; }
	}

	internal class ExternalDataManagerDataItemProxy : NativeObject
	{
		public ExternalDataManagerDataItemProxy(long id)
		{
			Id = id;
		}

		public ExternalDataManagerDataItemProxy(ExternalDataManagerDataItemProxy other)
			: this(other.Id)
		{ }

		public long Id { get; }
	}

	internal class ExternalDataManagerUtilsProxy : NativeObject
	{
	}

	/// <summary>
	/// The native side's data manager server.
	/// </summary>
	internal interface IExternalDataManagerServerBase
	{
		string GetTitle();
		IList<ExternalDataManagerDataItemProxy> GetData(DocumentProxy document);
		IList<ExternalDataManagerCommandIdProxy> GetCommandsForAdd();
		void OnCommand(DocumentProxy document, ExternalDataManagerCommandIdProxy commandId, IList<long> dataIds);
		IList<ExternalDataManagerCommandIdProxy> GetDisabledCommands(DocumentProxy document, IList<long> dataIds);
		void OnPathTypeChanged(DocumentProxy document, long dataId, string newPathType);
		IntPtr GetPreviewImage(DocumentProxy document, long dataId);
		string GetPreviewImageFile(DocumentProxy document, long dataId);
		bool IsDirty(DocumentProxy document);
		IList<ExternalDataManagerToolProxy> GetContentTools(DocumentProxy document);
		bool IsEnabledInFamilyDocuments();
	}

	/// <summary>
	/// Hands each call to the native server it is built over.
	/// </summary>
	internal class IExternalDataManagerServerNativeWrapper : IExternalDataManagerServerBase
	{
		private readonly IExternalDataManagerServerBase m_server;

		public IExternalDataManagerServerNativeWrapper(IExternalDataManagerServerBase server)
		{
			m_server = server;
		}

		public string GetTitle() => m_server.GetTitle();
		public IList<ExternalDataManagerDataItemProxy> GetData(DocumentProxy document) => m_server.GetData(document);
		public IList<ExternalDataManagerCommandIdProxy> GetCommandsForAdd() => m_server.GetCommandsForAdd();
		public void OnCommand(DocumentProxy document, ExternalDataManagerCommandIdProxy commandId, IList<long> dataIds) => m_server.OnCommand(document, commandId, dataIds);
		public IList<ExternalDataManagerCommandIdProxy> GetDisabledCommands(DocumentProxy document, IList<long> dataIds) => m_server.GetDisabledCommands(document, dataIds);
		public void OnPathTypeChanged(DocumentProxy document, long dataId, string newPathType) => m_server.OnPathTypeChanged(document, dataId, newPathType);
		public IntPtr GetPreviewImage(DocumentProxy document, long dataId) => m_server.GetPreviewImage(document, dataId);
		public string GetPreviewImageFile(DocumentProxy document, long dataId) => m_server.GetPreviewImageFile(document, dataId);
		public bool IsDirty(DocumentProxy document) => m_server.IsDirty(document);
		public IList<ExternalDataManagerToolProxy> GetContentTools(DocumentProxy document) => m_server.GetContentTools(document);
		public bool IsEnabledInFamilyDocuments() => m_server.IsEnabledInFamilyDocuments();
	}
}

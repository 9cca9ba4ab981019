/*
 * Declares three callback interfaces, each extending IExternalServer: IExternalDataTypeServer in
 * DB, IGenericRepoHelperServer in DB.ExternalService and IExternalDataManagerServer in UI. Most
 * members of the first receive an ExternalDataType, often with a Document, View or ElementId
 * handle, and address objects inside it by int keys that GetObjectKey and GetExternalObjectId
 * translate to and from strings. The data-manager interface identifies its items by long ids
 * instead. Every bool parameter and return is marshalled as one byte for native interop.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.DB
{
  public interface IExternalDataTypeServer : Autodesk.Revit.DB.ExternalService.IExternalServer
  {
    /// <summary>
    /// Returns property descriptions for the type as a whole, unlike GetAllParameters and
    /// GetObjectParameters, which take data.
    /// </summary>
    System.Collections.Generic.IList<global::Autodesk.Revit.DB.ExternalDataPropertyInfo> GetTypePropertiesNames();

    /// <summary>
    /// Receives the current data and an isLocal flag, and must return an ExternalDataType.
    /// </summary>
    global::Autodesk.Revit.DB.ExternalDataType GetNewExternalDataType(
      Autodesk.Revit.DB.Document doc,
      [MarshalAs(UnmanagedType.U1)] bool isLocal,
      global::Autodesk.Revit.DB.ExternalDataType curData);

    void DataRemoved(Autodesk.Revit.DB.Document doc, global::Autodesk.Revit.DB.ExternalDataType data);

    /// <summary>
    /// Draws one placed instance, identified by handleInstanceId, in the given view and display
    /// style.
    /// </summary>
    void Draw(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.View view,
      global::Autodesk.Revit.DB.DisplayStyle displayStyle,
      global::Autodesk.Revit.DB.ExternalDataType data,
      Autodesk.Revit.DB.ElementId handleInstanceId);

    global::Autodesk.Revit.DB.Outline GetOutline(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.View view,
      global::Autodesk.Revit.DB.ExternalDataType data);

    /// <summary>
    /// Status is queried per type handle (handleTypeId), not per instance.
    /// </summary>
    global::Autodesk.Revit.DB.ExternalDataTypeStatus GetStatus(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.ElementId handleTypeId,
      global::Autodesk.Revit.DB.ExternalDataType data);

    /// <summary>
    /// Takes no Document, unlike the two update members that follow.
    /// </summary>
    global::Autodesk.Revit.DB.ExternalDataType GetLatestExternalData(
      Autodesk.Revit.DB.ElementId handleTypeId,
      Autodesk.Revit.DB.ExternalDataType data);

    /// <summary>
    /// Returns nothing, while UpdateToLatestExternalData reports success as a bool.
    /// </summary>
    void RequestUpdateToLatestExternalData(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.ElementId handleTypeId,
      Autodesk.Revit.DB.ExternalDataType data);

    [return: MarshalAs(UnmanagedType.U1)]
    bool UpdateToLatestExternalData(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.ElementId handleTypeId,
      Autodesk.Revit.DB.ExternalDataType data);

    void DataUnloaded(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.ElementId handleTypeId,
      Autodesk.Revit.DB.ExternalDataType data);

    /// <summary>
    /// Receives both the data before the reload and the data after it.
    /// </summary>
    void DataReloaded(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.ElementId handleTypeId,
      Autodesk.Revit.DB.ExternalDataType curData,
      Autodesk.Revit.DB.ExternalDataType newData);

    /// <summary>
    /// Picks at integer screen coordinates within tolerance pickEps and returns ints of the same
    /// type that OverrideGraphicsColor, ResetGraphicsColorOverride and Selected take as objectIds.
    /// </summary>
    System.Collections.Generic.IList<int> PickPoint(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.View view,
      global::Autodesk.Revit.DB.ExternalDataType data,
      Autodesk.Revit.DB.ElementId handleInstanceId,
      int xCoord,
      int yCoord,
      double pickEps);

    /// <summary>
    /// Picks inside a rectangle given by its min and max corners, with no tolerance argument,
    /// unlike PickPoint.
    /// </summary>
    System.Collections.Generic.IList<int> PickBox(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.View view,
      global::Autodesk.Revit.DB.ExternalDataType data,
      Autodesk.Revit.DB.ElementId handleInstanceId,
      int xCoordMin,
      int yCoordMin,
      int xCoordMax,
      int yCoordMax);

    /// <summary>
    /// Colours only the listed objectIds of one instance in one view.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool OverrideGraphicsColor(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.View view,
      global::Autodesk.Revit.DB.ExternalDataType data,
      Autodesk.Revit.DB.ElementId handleInstanceId,
      System.Collections.Generic.IList<int> objectIds,
      Autodesk.Revit.DB.Color color);

    System.Collections.Generic.IList<global::Autodesk.Revit.DB.ExternalDataPropertyInfo> GetAllParameters(
      global::Autodesk.Revit.DB.ExternalDataType data);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ResetGraphicsColorOverride(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.View view,
      global::Autodesk.Revit.DB.ExternalDataType data,
      Autodesk.Revit.DB.ElementId handleInstanceId,
      System.Collections.Generic.IList<int> objectIds);

    /// <summary>
    /// Takes no View, and the on/off flag comes first; the flag and the result are both one-byte
    /// bools.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool Selected(
      [MarshalAs(UnmanagedType.U1)] bool selected,
      Autodesk.Revit.DB.Document doc,
      global::Autodesk.Revit.DB.ExternalDataType data,
      Autodesk.Revit.DB.ElementId handleInstanceId,
      System.Collections.Generic.IList<int> objectIds);

    /// <summary>
    /// Takes a single objectId and a View, unlike Selected, which takes a list and no View.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool Preselected(
      [MarshalAs(UnmanagedType.U1)] bool preselected,
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.View view,
      global::Autodesk.Revit.DB.ExternalDataType data,
      Autodesk.Revit.DB.ElementId handleInstanceId,
      int objectId);

    /// <summary>
    /// Returns the parameters of the one object whose key is objectKey.
    /// </summary>
    System.Collections.Generic.IList<global::Autodesk.Revit.DB.ExternalDataPropertyInfo> GetObjectParameters(
      global::Autodesk.Revit.DB.ExternalDataType data,
      int objectKey);

    /// <summary>
    /// A parameter is found by its category and internal name, and its value comes back as a
    /// string.
    /// </summary>
    string GetParameterValue(
      global::Autodesk.Revit.DB.ExternalDataType data,
      int objectKey,
      string paramCategory,
      string paramInternalName);

    /// <summary>
    /// Together with GetExternalObjectOriginalId and GetObjectKey, maps between int object keys and
    /// string ids.
    /// </summary>
    string GetExternalObjectId(global::Autodesk.Revit.DB.ExternalDataType data, int objectKey);

    string GetExternalObjectOriginalId(global::Autodesk.Revit.DB.ExternalDataType data, int objectKey);

    /// <summary>
    /// Reverses GetExternalObjectId: a string id gives back an int key.
    /// </summary>
    int GetObjectKey(global::Autodesk.Revit.DB.ExternalDataType data, string externalObjectId);

    void UpdateOnDocumentOpened(Autodesk.Revit.DB.Document doc);

    /// <summary>
    /// Builds data from a string source id alone, without an existing ExternalDataType.
    /// </summary>
    global::Autodesk.Revit.DB.ExternalDataType CreateExternalDataTypeFromSourceId(
      Autodesk.Revit.DB.Document doc,
      string sourceId);

    string GetObjectCategory(global::Autodesk.Revit.DB.ExternalDataType data, int objectKey);

    string GetTopicId();

    /// <summary>
    /// As an out parameter, adjustedPoint must be assigned before the method returns, even when the
    /// result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool AdjustLocalPointForMirroring(
      Autodesk.Revit.DB.Document doc,
      Autodesk.Revit.DB.View view,
      Autodesk.Revit.DB.ElementId handleInstanceId,
      Autodesk.Revit.DB.XYZ inPoint,
      out Autodesk.Revit.DB.XYZ adjustedPoint);
  }
}

namespace Autodesk.Revit.DB.ExternalService
{
  /// <summary>
  /// Undo and Redo each take the document and a Guid that picks the target.
  /// </summary>
  public interface IGenericRepoHelperServer : IExternalServer
  {
    void Undo(Document doc, Guid id);
    void Redo(Document doc, Guid id);
  }
}

namespace Autodesk.Revit.UI
{
  /// <summary>
  /// Serves a UI list of data items, each identified by a long id.
  /// </summary>
  public interface IExternalDataManagerServer : Autodesk.Revit.DB.ExternalService.IExternalServer
  {
    string GetTitle();

    System.Collections.Generic.IList<global::Autodesk.Revit.UI.ExternalDataManagerDataItem> GetData(
      Autodesk.Revit.DB.Document document);

    System.Collections.Generic.IList<global::Autodesk.Revit.UI.ExternalDataManagerCommandId> GetCommandsForAdd();

    /// <summary>
    /// Runs one command on every data id in the list.
    /// </summary>
    void OnCommand(
      Autodesk.Revit.DB.Document document,
      global::Autodesk.Revit.UI.ExternalDataManagerCommandId commandId,
      System.Collections.Generic.IList<long> dataIds);

    /// <summary>
    /// Returns the commands to disable for the given selection of data ids.
    /// </summary>
    System.Collections.Generic.IList<global::Autodesk.Revit.UI.ExternalDataManagerCommandId> GetDisabledCommands(
      Autodesk.Revit.DB.Document document,
      System.Collections.Generic.IList<long> dataIds);

    void OnPathTypeChanged(Autodesk.Revit.DB.Document document, long dataId, string newPathType);

    /// <summary>
    /// Returns a raw pointer-sized value; GetPreviewImageFile returns a string for the same
    /// document and id.
    /// </summary>
    IntPtr GetPreviewImage(Autodesk.Revit.DB.Document document, long dataId);

    string GetPreviewImageFile(Autodesk.Revit.DB.Document document, long dataId);

    [return: MarshalAs(UnmanagedType.U1)]
    bool IsDirty(Autodesk.Revit.DB.Document document);

    System.Collections.Generic.IList<global::Autodesk.Revit.UI.ExternalDataManagerTool> GetContentTools(
      Autodesk.Revit.DB.Document document);

    /// <summary>
    /// Takes no document, so the answer cannot depend on a particular family document.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsEnabledInFamilyDocuments();
  }
}

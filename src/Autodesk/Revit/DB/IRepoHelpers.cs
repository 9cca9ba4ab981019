/*
 * Declares two callback interfaces that work on a Document and its ElementIds. IGenericRepoHelper
 * covers merging central data and the save-to-central steps, while ILightboxClientCallback links
 * local elements to counterparts and applies string change requests.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.DB
{
  public interface IGenericRepoHelper
  {
    /// <summary>
    /// The set receives ids to delete from the other side; its contents are left to the
    /// implementer.
    /// </summary>
    void MergeIntoSelf(Document doc, GenericRepoLocalStorage centralData, ISet<ElementId> toDeleteFromOther);
    void PrepareForSaveToCentral(Document doc);
    void SaveToCentralSucceeded(Document doc);
    void SaveToCentralFailed(Document doc);
  }

  public interface ILightboxClientCallback
  {
    /// <summary>
    /// U1 makes each bool cross native interop as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool HasTemporaryGraphicsOverrides(Document doc, ElementId idElem);
    [return: MarshalAs(UnmanagedType.U1)]
    bool AddAssociationBetweenLocalElements(Document doc, ISet<ElementId> firstGroup, ISet<ElementId> secondGroup);
    [return: MarshalAs(UnmanagedType.U1)]
    bool RemoveAssociationsForLocalElement(Document doc, ElementId id);
    ISet<ElementId> GetLocalCounterParts(Document doc, ElementId id);
    ISet<ElementId> GetExternalCounterParts(Document doc, ElementId id);
    void ExecuteChangesRequestForElement(Document doc, ElementId id, string changes);
  }
}

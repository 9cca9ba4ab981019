/*
 * Declares an external-server callback taking a document, a Guid and a native-sized handle.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.DB
{
  public interface IExternalUIServer : IExternalServer
  {
    void ShowExternalDataManagementWindow(Document doc, Guid serverId, nint hWnd);
  }
}

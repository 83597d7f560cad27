using System;
using System.Runtime.InteropServices;
using Extensibility;

using Visio = Microsoft.Office.Interop.Visio;

namespace GW_VisioAddin
{
  /// <summary>
  /// The COM add-in class Visio loads: it starts the add-in on connection and shuts it down once,
  /// on whichever of OnBeginShutdown and OnDisconnection comes first.
  /// </summary>
  [ComVisible(true)]
  public class Connect : IDTExtensibility2
  {
    private VisioAddInLib addInLib;

    public void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
    {
      addInLib = new VisioAddInLib((Visio.Application)Application);
      addInLib.StartUp();
    }

    public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
    {
      addInLib?.ShutDown();
      addInLib = null;
    }

    public void OnAddInsUpdate(ref Array custom)
    {
    }

    public void OnStartupComplete(ref Array custom)
    {
    }

    public void OnBeginShutdown(ref Array custom)
    {
      addInLib?.ShutDown();
      addInLib = null;
    }
  }
}

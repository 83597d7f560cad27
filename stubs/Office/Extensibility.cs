// Stand-in for the Extensibility interface (IDTExtensibility2 in extensibility.dll) through which a
// host connects a COM add-in: only the members used here. It is not the real thing.
using System;

namespace Extensibility
{
    public enum ext_ConnectMode
    {
        ext_cm_Startup = 1,
    }

    public enum ext_DisconnectMode
    {
        ext_dm_HostShutdown = 0,
    }

    public interface IDTExtensibility2
    {
        void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}

/*
 * Holds a child manager's message queue and thread handle, both settable after construction.
 */
using System.Threading;

using Sakura.GW.Lib;

namespace Sakura.GW.Manager
{
    public class childMngInfo
    {
        public MsgQueue     msgQueue        { get; set; }
        public Thread       threadHandle    { get; set; }

        public childMngInfo()
        {
        }
    }
}

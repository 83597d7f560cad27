/*
 * Lists manager states in order, from NotInitialize to Terminated.
 */
namespace Sakura.GW.Manager
{
    public enum ManagerStatus
    { NotInitialize, Initializing, Waiting, Processing, Terminating, Terminated }
;
}

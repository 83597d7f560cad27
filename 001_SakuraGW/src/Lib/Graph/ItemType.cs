/*
 * Lists item kinds: nothing, text, line or point.
 */
namespace Sakura.GW.Lib.Graph
{
    public enum ItemType
    { nothing, text, line, point }
}

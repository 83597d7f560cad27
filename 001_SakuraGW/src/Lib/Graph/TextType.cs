/*
 * Names text kinds: nothing, a starting point or a free string.
 */
namespace Sakura.GW.Lib.Graph
{
    public enum TEXTTYPE
    { nothing, StartingPoint, FreeString }
}

/*
 * Selects the item kind that count reports on, with Nothing first.
 */
namespace Sakura.GW.Lib.Graph
{
    public enum OBJECTKIND { Nothing, Axis, Additional, Vertex, Line, Text, Bar }
}

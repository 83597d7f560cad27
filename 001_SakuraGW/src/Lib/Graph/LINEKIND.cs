namespace Sakura.GW.Lib.Graph
{
    /// <summary>
    /// solid is 1, the only kind drawn as a solid line.
    /// </summary>
    public enum LINEKIND { nothing, solid }
}

/*
 * Bar orientation and stacking, numbered from zero with no None member.
 */
namespace Sakura.GW.Lib.Graph
{
    public enum   BarType
    {
        Vertical = 0,
        Horizontal = 1 
    }

    public enum   BarStyle
    {
        Parallel = 0,
        Piling = 1,
        PilingRatio = 2
    }
}

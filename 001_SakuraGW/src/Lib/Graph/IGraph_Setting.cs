/*
 * Axis, addition and arrow choices; ARROWSTYLE matches AxisArrowStyle value for value, 0 through
 * 2.
 */
namespace Sakura.GW.Lib.Graph
{
    public enum AXIS
    {
        Nothing = 0,
        X ,
        Y ,
        Z ,
    }

    public enum ADDITION
    {
        Nothing = 0,
        First ,
        Second ,
    }

    public enum ARROWSTYLE
    {
        Head =0,
        Heads ,
        NoHeads ,
    }
}

namespace Sakura.GW.Lib.Graph
{
    /// <summary>
    /// Where a text sits against its point; nothing is the default.
    /// </summary>
    public enum TEXTARRANGEMENT { nothing, UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

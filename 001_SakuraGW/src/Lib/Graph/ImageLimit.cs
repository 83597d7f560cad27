/*
 * Names a limit: all, one of four, or one of four listed pairs.
 */
namespace Sakura.GW.Lib.Graph
{
    public enum ImageLimit
    { All, First, Second, Third, Fourth, FirstSecond, SecondThird, ThirdFourth, FirstFourth }
}

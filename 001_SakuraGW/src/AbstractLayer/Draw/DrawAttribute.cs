/*
 * AttributeType starts at StringAttr = 0 while DrawForm reserves 0 for None, so equal numbers name
 * different forms in the two enums.
 */
namespace Sakura.GW.AbstractLayer.Draw
{
    public enum AttributeType
    {
        StringAttr  ,
        PointAttr   ,
        AxisAttr    ,
        LineAttr    ,
        CircleAttr  ,
    }

    public enum DrawForm
    {
        None            ,
        StringForm      ,
        LineForm        ,
        PointForm       ,

        AxisForm        ,
        CircleForm      ,
    }
}

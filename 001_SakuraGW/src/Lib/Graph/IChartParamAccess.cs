/*
 * Declares per-series access to chart items. Each kind of item is set with a bool result and read
 * back by index, while axes are read back by AXIS. The count method reports how many items of a
 * given OBJECTKIND a series holds.
 */
using System.Collections.Generic;

namespace Sakura.GW.Lib.Graph
{
    //ChartParam
    public interface IChartParamAccess
    {
        bool setAxis(int series, AxisItem item);
        bool setAdditional(int series, AdditionalItem item);
        bool setVertex(int series, VertexItem item);
        bool setLine(int series, LineItem item);
        bool setText(int series, TextItem item);
        bool setBar(int series, BarItem item);

        AxisItem getAxis(int series, AXIS axis);
        AdditionalItem getAdditional(int series, int index);
        /// <summary>
        /// Unlike the index overload, this returns a list of items for an axis and addition kind.
        /// </summary>
        List<AdditionalItem> getAdditional(int series, AXIS axis, ADDITION addition);
        VertexItem getVertex(int series, int index);
        LineItem getLine(int series, int index);
        TextItem getText(int series, int index);
        BarItem getBar(int series, int index);

        int count(int series, OBJECTKIND objKind);
    }
}

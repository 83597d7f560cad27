/*
 * Builds test inputs: Folder makes an empty directory, Csv writes series files into it, and
 * Request turns those file paths into a GraphWeaverData set up for one chart. Request fixes every
 * setting the tests do not vary, so callers choose only the graph type, page name and series
 * files, and may override single settings afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Sakura.GW.AbstractLayer;

namespace Tests
{
    /// <summary>
    /// Writes CSV series into a fresh folder and fills a GraphWeaverData the way the add-in does.
    /// </summary>
    static class Charts
    {
        /// <summary>
        /// A new GUID in "N" form (32 hex digits, no dashes) names each directory, so tests running
        /// side by side never see each other's files.
        /// </summary>
        public static string Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gwtest", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Csv(string dir, string name, params string[] rows)
        {
            string path = Path.Combine(dir, name);
            // File.WriteAllLines writes each row as its own line and replaces any file of the same
            // name.
            File.WriteAllLines(path, rows);
            return path;
        }

        public static GraphWeaverData Request(GraphType type, string pageName, params string[] csvFiles)
        {
            GraphWeaverData data = new GraphWeaverData();
            data.SetPage(pageName, 297, 210, 1, LengthUnit.mm);
            data.SetDataSeriesNo(csvFiles.Length);
            // Series index i always names csvFiles[i], both here and for the bar or point settings
            // below.
            for (int i = 0; i < csvFiles.Length; i++)
            {
                data.SetDataFile(i, csvFiles[i], GraphWeaver_DataType.CsvFile);
            }
            data.SetGraphSize(type, 200, 120, 40, 40);
            data.SetGraphTitle("Title", new GraphWeaver_FontAttribute { fontSize = 5, fontColor = new RGB(ColorIndex.Black) });
            data.SetGraphImageLimit(Quadrant.Quadrant1);
            data.SetGraphAxisPack(Axis(AxisSpec.AxisX, 10));
            data.SetGraphAxisPack(Axis(AxisSpec.AxisY, 100));
            for (int i = 0; i < csvFiles.Length; i++)
            {
                if (type == GraphType.BarChart)
                {
                    // Adding i to ColorIndex.Red gives each bar series its own colour; the bar
                    // test expects series 0 as RGB(255,0,0) and series 1 as RGB(0,255,0).
                    data.SetGraphBar(i, new GraphWeaver_BarPack { width = 4, barColor = new RGB(ColorIndex.Red + i) });
                }
                else
                {
                    data.SetGraphPoint(i, new GraphWeaver_PointPack { style = PointStyle.Circle, size = 2, pointColor = new RGB(ColorIndex.Blue), bConnect = true, lineColor = new RGB(ColorIndex.Black), lineTickness = 0.3 });
                }
            }
            data.SetCommand(GraphWeaverData.CommandID.drawGraphAll);
            return data;
        }

        static GraphWeaver_AxisPack Axis(AxisSpec spec, double max)
        {
            GraphWeaver_AxisPack pack = new GraphWeaver_AxisPack { axisSpec = spec, bEnable = true, min = 0, max = max, tickness = 0.3, axisColor = new RGB(ColorIndex.Black), title = spec.ToString() };
            pack.titleAttr.fontSize = 4;
            // Ticks fall every fifth of the range: the X axis with max 10 gets tics 2, and the Y
            // axis with max 100 gets tics 20.
            pack.additionalLine1.tics = max / 5;
            pack.additionalLine1.ticLength = 2;
            pack.additionalLine1.ticThickness = 0.2;
            pack.additionalLine1.ticColor = new RGB(ColorIndex.Black);
            pack.additionalLine1.ticFontAttr = new GraphWeaver_FontAttribute { fontSize = 3, fontColor = new RGB(ColorIndex.Black) };
            pack.additionalLine2.mTicColor = new RGB(ColorIndex.Black);
            return pack;
        }
    }
}

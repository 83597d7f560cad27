/*
 * Base class for chart builders. Callers store the graph size and position, a ChartSetParam, point
 * lists and an image limit, and derived classes override makeChart and remakePoint. The protected
 * helpers form a pipeline: interpolParam fills axis lengths and ranges, calcChartArea and
 * calcPlotArea size the drawing box, calcRatio scales the data to it, and adjustImageLimit narrows
 * the view to a quadrant or half. convertCoord, shiftCoord and their reverses then map data to
 * drawing coordinates and back, and isPlotArea tests the results against the plot box.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sakura.GW.Lib.Graph
{
	/// @file	ChartMaker.cs
	/// @brief	グラフ作成クラス
	/// @date	2014.03.20 v1.0
	/// @date	2014.11.11 v1.1.0 LineBase廃止に伴う差分調整
	///

	public class RetCode
	{
		/// <summary>
		/// The == and != operators compare this flag. loggingStr holds a reason and is empty when
		/// the object is built from a flag alone.
		/// </summary>
		public bool bRet;
		public string loggingStr;

		public RetCode(bool b)
		{
			Set(b);
		}

		public RetCode(bool b, string str)
		{
			Set(b, str);
		}

		public void Set(bool b)
		{
			bRet = b;
			loggingStr = "";
		}

		public void Set(bool b, string str)
		{
			bRet = b;
			loggingStr = str;
		}

		/// <summary>
		/// Compares the flag, not the object, so code == true holds for any RetCode whose bRet is
		/// true. A null code throws because bRet is read.
		/// </summary>
		public static bool operator == (RetCode code, bool b)
		{
			return (code.bRet == b) ? true : false;
		}

		public static bool operator != (RetCode code, bool b)
		{
			return (code.bRet == b) ? false : true;
		}

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class ChartMaker
	{
		/// <summary>
		/// A rectangle given by its center and full size; the left edge is center.x - width / 2.
		/// </summary>
		public struct Area
		{
			public Point center;	//!< 中心座標
			public double width;	//!< 幅
			public double height;	//!< 高さ
		}

		public enum RATIOKIND
		{
			Width,
			Height,
			Depth
		}

		private const double PLOTAREA_RATIO_W = 0.9;	//!< グラフ描画エリアの[幅]を100%とする時のAreaエリアの[幅]の割合[%]
		private const double PLOTAREA_RATIO_H = 0.9;	//!< グラフ描画エリアの[高]を100%とする時のAreaエリアの[高]の割合[%]
		/// <summary>
		/// Widens every side in isPlotArea so points that land on an edge after rounding still
		/// count as inside.
		/// </summary>
		protected const double PLOTAREA_ERRMARGIN = 0.005;	//!< 描画エリア判定の際に使用する誤差

		protected double graphWidth;
		protected double graphHeight;
		protected Point graphLeftBottom;
		protected List<List<Point>> pointsList;
		protected Area chartArea;
		protected Area plotArea;
		protected Point convertPoint;
		/// <summary>
		/// Data units per drawing unit on each axis. They stay 1.0 until calcRatio runs, so
		/// conversion is then only an offset by convertPoint.
		/// </summary>
		protected double cnvRatioWidth;
		protected double cnvRatioHeight;
		protected double cnvRatioDepth;
		protected Point shift;
		protected ChartSetParam chartParam;
		protected ImageLimit imageLimit;

		protected string startPoint;

		private IChartParamAccess chartSetting;

		// Constructor
		public ChartMaker()
		{
			graphWidth = graphHeight = 0;
			graphLeftBottom = new Point();
			pointsList = new List<List<Point>>();

			convertPoint = new Point();
			cnvRatioWidth = cnvRatioHeight = cnvRatioDepth = 1.0;
			shift = new Point();

			// Left null so isPrepareComplete fails until the Chart property is set.
			chartSetting = null;

			imageLimit = ImageLimit.All;

			startPoint = "";
		}

		public IChartParamAccess Chart
		{
			get { return chartSetting; }
			set { chartSetting = value; }
		}

		/// @brief	パラメータ作成
		/// @return	パラメータ
		public virtual IChartParamAccess makeChartParam()
		{
			return null;
		}

		/// @brief	グラフを配置する[幅][高さ][配置位置]を設定する
		/// @param	[in] width
		/// @param	[in] height
		/// @param	[in] point
		public void setGraphSize(double width, double height, Point point)
		{
			this.graphWidth = width;
			this.graphHeight = height;
			this.graphLeftBottom.setXYZ(point.x, point.y, point.z);
		}

		/// @brief	グラフパラメータを設定する
		/// @param	[in] param	パラメータ
		public void setParam(ChartSetParam param)
		{
			this.chartParam = param;
		}

		/// @brief	グラフを作成するための座標群をクリアする
		public void clearPoint()
		{
			pointsList.Clear();
		}

		/// @brief	グラフを作成するための座標群を追加する
		/// @param	[in] points	座標群
		public void addPoint(List<Point> points)
		{
			pointsList.Add(points);
		}

		public void setImageLimit(ImageLimit limit)
		{
			this.imageLimit = limit;
		}

		public void setStartPoint(string strPoint)
		{
			this.startPoint = strPoint;
		}

		/// @brief	グラフを作成する
		/// @param	[out] retCode	true/false
		public virtual RetCode makeChart()
		{
			return new RetCode(false, "Not Implemented.");
		}

		/// @brief	グラフを作成する
		/// @param	[out] retCode	true/false
		public virtual RetCode remakePoint()
		{
			return new RetCode(false, "Not Implemented.");
		}

		// パラメータを補正する
		protected virtual void interpolParam()
		{
			// No-op until setParam is called. Axis lengths are forced to the graph size, and tick
			// lengths of zero or less become 10 for major and 5 for minor ticks; minor ticks are
			// only checked when major ticks are used.
			if (chartParam != null)
			{
				// X軸
				chartParam.axisX.length = graphWidth;

				if (chartParam.axisX.additional1.use == true)
				{
					// 大罫線長さ設定
					if (chartParam.axisX.additional1.length <= 0)
					{
						chartParam.axisX.additional1.length = 10;
					}

					// 小罫線長さ設定
					if (chartParam.axisX.additional2.use == true)
					{
						if (chartParam.axisX.additional2.length <= 0)
						{
							chartParam.axisX.additional2.length = 5;
						}
					}
				}

				// Y軸
				chartParam.axisY.length = graphHeight;

				if (chartParam.axisY.additional1.use == true)
				{
					// 大罫線長さ設定
					if (chartParam.axisY.additional1.length <= 0)
					{
						chartParam.axisY.additional1.length = 10;
					}

					// 小罫線長さ設定
					if (chartParam.axisY.additional2.use == true)
					{
						if (chartParam.axisY.additional2.length <= 0)
						{
							chartParam.axisY.additional2.length = 5;
						}
					}
				}

				// 棒グラフ
				List<BarAttribute> barList = chartParam.GetBarAttributeList();
				// Only the first bar attribute shapes the axis ranges.
				if (barList.Count >= 1)
				{
					BarAttribute bar = barList[0];

					if (bar.use == true)
					{
						// 棒グラフの幅設定
						if (bar.width <= 0)
						{
							// bar is a struct copy, so the new width reaches the list only through
							// the RemoveAt and Insert that replace entry 0.
							bar.width = 2;

							barList.RemoveAt(0);
							barList.Insert(0, bar);
						}

						// Vertical bars use the Y range, others the X range. The range is ordered,
						// then widened to include 0 so bars start at the baseline: min 5 and max
						// 20 become 0 to 20, and min -3 and max -10 become -10 to 0.
						if (bar.type == BarType.Vertical)
						{
							if (chartParam.axisY.max < chartParam.axisY.min)
							{
								double tmp = chartParam.axisY.max;
								chartParam.axisY.max = chartParam.axisY.min;
								chartParam.axisY.min = tmp;
							}

							if (chartParam.axisY.min > 0)
							{
								chartParam.axisY.min = 0;
							}

							if (chartParam.axisY.max < 0)
							{
								chartParam.axisY.max = 0;
							}

							// Ratio stacking caps the range at ±100, so -150 to 250 becomes -100
							// to 100.
							if (bar.style == BarStyle.PilingRatio)
							{
								if (chartParam.axisY.max > 100)
								{
									chartParam.axisY.max = 100;
								}

								if (chartParam.axisY.min < -100)
								{
									chartParam.axisY.min = -100;
								}
							}
						}
						else
						{
							if (chartParam.axisX.max < chartParam.axisX.min)
							{
								double tmp = chartParam.axisX.max;
								chartParam.axisX.max = chartParam.axisX.min;
								chartParam.axisX.min = tmp;
							}

							if (chartParam.axisX.min > 0)
							{
								chartParam.axisX.min = 0;
							}

							if (chartParam.axisX.max < 0)
							{
								chartParam.axisX.max = 0;
							}

							if (bar.style == BarStyle.PilingRatio)
							{
								if (chartParam.axisX.max > 100)
								{
									chartParam.axisX.max = 100;
								}

								if (chartParam.axisX.min < -100)
								{
									chartParam.axisX.min = -100;
								}
							}
						}
					}
				}
			}
		}

		// パラメータ設定完了をチェックする
		protected virtual bool isPrepareComplete()
		{
			// Needs a positive size, a Chart object and a point list. Only the first list is
			// examined, so an empty pointsList or a null first list gives false.
			bool retBool = false;

			if ((graphWidth > 0) && 
				(graphHeight > 0) && 
				(chartSetting != null))
			{
				// 未設定は"false"とする
				foreach (List<Point> list in pointsList)
				{
					if (list == null)
					{
						retBool = false;
						break;
					}

					retBool = true;
					break;
				}
			}

			return retBool;
		}

		// チャート配置領域を計算する
		protected virtual void calcChartArea()
		{
			// The chart is centred in the setGraphSize box and sized by the axis lengths, capped
			// at the graph size. Those lengths come from interpolParam, so it runs first.
			chartArea.center = new Point(
				graphLeftBottom.x + (graphWidth / 2),
				graphLeftBottom.y + (graphHeight / 2));
			chartArea.width = chartParam.axisX.length;
			if (chartArea.width > graphWidth)
			{
				chartArea.width = graphWidth;
			}

			chartArea.height = chartParam.axisY.length;
			if (chartArea.height > graphHeight)
			{
				chartArea.height = graphHeight;
			}
		}

		// グラフ領域を計算する
		protected virtual void calcPlotArea()
		{
			// Uses the chart area's center and 90% of its size: a chart area 100 wide gives a plot
			// area 90 wide.
			plotArea.center = new Point(chartArea.center.x, chartArea.center.y, chartArea.center.z);
			plotArea.width = chartArea.width * PLOTAREA_RATIO_W;
			plotArea.height = chartArea.height * PLOTAREA_RATIO_H;
		}

		// 描画比率を求める
		protected virtual void calcRatio()
		{
			double[] Min = new double[3];
			double[] Max = new double[3];
			// The view is symmetric about the plot center, so each axis spans twice the largest
			// absolute coordinate; x from -3 to 8 gives 16.
			boundaryPoint(Min, Max);

			double[] Value = new double[3];
			for (int i = 0; i < 3; i++)
			{
				Value[i] = Math.Max(Math.Abs(Min[i]), Math.Abs(Max[i]));
				// An axis on which every point is 0 is scaled as -1 to 1, so the ratio is not 0.
				if (Value[i] == 0)
				{
					Value[i] = 1;
				}
			}

			double width = Value[0] * 2.0;
			double height = Value[1] * 2.0;

			// A plot width of 90 and a span of 16 give a ratio of about 0.178 data units per
			// drawing unit.
			cnvRatioWidth = width / plotArea.width;
			cnvRatioHeight = height / plotArea.height;

			// convertPoint receives the plot center's values, so the later move of plotArea.center
			// in adjustImageLimit does not shift it.
			setConvertPoint(plotArea.center);
		}

		/// @brief	座標系変換用の原点をセットする
		/// @param	[in] point
		protected void setConvertPoint(Point point)
		{
			convertPoint.setXYZ(point.x, point.y, point.z);
		}

		// グラフ描画比率と描画位置を調整する
		protected void adjustImageLimit()
		{
			// Divides the ratios in place, so it must run once after each calcRatio. Quadrant
			// cases halve the width and height ratios, doubling the drawn size. Half cases halve
			// only the cut axis. Depth is halved in every case.
			if (imageLimit != ImageLimit.All)
			{
				double shiftWidth = 0.0;
				double shiftHeight = 0.0;

				switch (imageLimit)
				{
					case ImageLimit.First:
						// With chart width 100 and plot width 90, shift.x is -50 and the plot
						// center moves by -5. Data x 0 then lands 50 left of the old center, at
						// the chart edge, and the largest |x| lands 40 right of it, matching the
						// moved plot bounds.
						shift.setXY(chartArea.width / (-2.0), chartArea.height / (-2.0));

						shiftWidth = ((chartArea.width - plotArea.width) / 2.0) * (-1.0);
						shiftHeight = ((chartArea.height - plotArea.height) / 2.0) * (-1.0);

						cnvRatioWidth /= 2.0;
						cnvRatioHeight /= 2.0;
						cnvRatioDepth /= 2.0;
						break;

					case ImageLimit.Second:
						shift.setXY(chartArea.width / 2.0, chartArea.height / (-2.0));

						shiftWidth = (chartArea.width - plotArea.width) / 2.0;
						shiftHeight = ((chartArea.height - plotArea.height) / 2.0) * (-1.0);

						cnvRatioWidth /= 2.0;
						cnvRatioHeight /= 2.0;
						cnvRatioDepth /= 2.0;
						break;

					case ImageLimit.Third:
						shift.setXY(chartArea.width / 2.0, chartArea.height / 2.0);

						shiftWidth = (chartArea.width - plotArea.width) / 2.0;
						shiftHeight = (chartArea.height - plotArea.height) / 2.0;

						cnvRatioWidth /= 2.0;
						cnvRatioHeight /= 2.0;
						cnvRatioDepth /= 2.0;
						break;

					case ImageLimit.Fourth:
						shift.setXY(chartArea.width / (-2.0), chartArea.height / 2.0);

						shiftWidth = ((chartArea.width - plotArea.width) / 2.0) * (-1.0);
						shiftHeight = (chartArea.height - plotArea.height) / 2.0;

						cnvRatioWidth /= 2.0;
						cnvRatioHeight /= 2.0;
						cnvRatioDepth /= 2.0;
						break;
							
					// Keeps the y >= 0 half at full width, so only y is shifted and scaled.
					case ImageLimit.FirstSecond:
						shift.setXY(0.0, chartArea.height / (-2.0));

						shiftWidth = 0.0;
						shiftHeight = ((chartArea.height - plotArea.height) / 2.0) * (-1.0);

						cnvRatioHeight /= 2.0;
						cnvRatioDepth /= 2.0;
						break;

					case ImageLimit.SecondThird:
						shift.setXY(chartArea.width / 2.0, 0.0);

						shiftWidth = (chartArea.width - plotArea.width) / 2.0;
						shiftHeight = 0.0;

						cnvRatioWidth /= 2.0;
						cnvRatioDepth /= 2.0;
						break;

					case ImageLimit.ThirdFourth:
						shift.setXY(0.0, chartArea.height / 2.0);

						shiftWidth = 0.0;
						shiftHeight = (chartArea.height - plotArea.height) / 2.0;

						cnvRatioHeight /= 2.0;
						cnvRatioDepth /= 2.0;
						break;

					case ImageLimit.FirstFourth:
						shift.setXY(chartArea.width / (-2.0), 0.0);

						shiftWidth = ((chartArea.width - plotArea.width) / 2.0) * (-1.0);
						shiftHeight = 0.0;

						cnvRatioWidth /= 2.0;
						cnvRatioDepth /= 2.0;
						break;

					default:
						// An unknown limit clears the shift and leaves ratios alone;
						// ImageLimit.All skips the block and keeps any earlier shift.
						shift.setXY(0.0, 0.0);
						break;
				}

				plotArea.center.setXY(
					plotArea.center.x + shiftWidth,
					plotArea.center.y + shiftHeight);
			}
		}

		/// @brief	指定座標がグラフ描画領域内かどうか判定する
		/// @param	[in] p	チェックする座標
		/// @return	true..描画可能 / false..描画不可
		protected bool isPlotArea(Point p)
		{
			// Inclusive test against edges widened by PLOTAREA_ERRMARGIN: with center 50 and width
			// 90, x from 4.995 to 95.005 passes.
			if ((p.x < plotArea.center.x - plotArea.width / 2 - PLOTAREA_ERRMARGIN)
			  || (p.x > plotArea.center.x + plotArea.width / 2 + PLOTAREA_ERRMARGIN))
			{
				return false;
			}
			if ((p.y < plotArea.center.y - plotArea.height / 2 - PLOTAREA_ERRMARGIN) 
			  || (p.y > plotArea.center.y + plotArea.height / 2 + PLOTAREA_ERRMARGIN))
			{
				return false;
			}

			return true;
		}

		protected bool isPlotArea(Point p, AXIS axis)
		{
			switch (axis)
			{
				case AXIS.X:
					if ((p.x < plotArea.center.x - plotArea.width / 2 - PLOTAREA_ERRMARGIN)
					  || (p.x > plotArea.center.x + plotArea.width / 2 + PLOTAREA_ERRMARGIN))
					{
						return false;
					}
					break;

				case AXIS.Y:
					if ((p.y < plotArea.center.y - plotArea.height / 2 - PLOTAREA_ERRMARGIN) 
					  || (p.y > plotArea.center.y + plotArea.height / 2 + PLOTAREA_ERRMARGIN))
					{
						return false;
					}
					break;

				case AXIS.Z:
				default:
					break;
			}

			return true;
		}

		/// @brief	座標系の変換を行う
		/// @param	[in] p	変換したい座標
		/// @return	変換後の座標
		protected Point convertCoord(Point p)
		{
			// Scales by the ratio, then adds the origin: with ratio 16/90 and origin x 50, data x
			// 8 maps to 95. convertCoordRev reverses this exactly.
			double x = (p.x / cnvRatioWidth) + convertPoint.x;
			double y = (p.y / cnvRatioHeight) + convertPoint.y;
			double z = (p.z / cnvRatioDepth) + convertPoint.z;

			return new Point(x, y, z);
		}

		/// @brief	座標系の逆変換を行う
		/// @param	[in] p	変換したい座標
		/// @return	変換後の座標
		protected Point convertCoordRev(Point p)
		{
			double x = (p.x - convertPoint.x) * cnvRatioWidth;
			double y = (p.y - convertPoint.y) * cnvRatioHeight;
			double z = (p.z - convertPoint.z) * cnvRatioDepth;

			return new Point(x, y, z);
		}

		/// @brief	座標のシフトを行う
		/// @param	[in] p	シフトしたい座標
		/// @return	シフト後の座標
		protected Point shiftCoord(Point p)
		{
			// Applied to converted points; undoing both steps takes shiftCoordRev first, then
			// convertCoordRev.
			double x = p.x + shift.x;
			double y = p.y + shift.y;
			double z = p.z + shift.z;

			return new Point(x, y, z);
		}

		/// @brief	座標のシフトを行う
		/// @param	[in] p	シフトしたい座標
		/// @return	シフト後の座標
		protected Point shiftCoordRev(Point p)
		{
			double x = p.x - shift.x;
			double y = p.y - shift.y;
			double z = p.z - shift.z;

			return new Point(x, y, z);
		}

		/// @brief	座標系の変換を行う
		/// @param	[in] p	変換したい座標
		/// @return	変換後の座標
		protected double convertDouble(double p, RATIOKIND kind)
		{
			// Converts a length, so no origin is added: 2 with ratio 16/90 becomes 11.25. An
			// unknown kind returns the value unchanged.
			double d = p;

			switch (kind)
			{
				case RATIOKIND.Width:
					d = d / cnvRatioWidth;
					break;

				case RATIOKIND.Height:
					d = d / cnvRatioHeight;
					break;

				case RATIOKIND.Depth:
					d = d / cnvRatioDepth;
					break;

				default:
					break;
			}

			return d;
		}

		/// @brief	座標系の逆変換を行う
		/// @param	[in] p	変換したい座標
		/// @return	変換後の座標
		protected double convertDoubleRev(double p, RATIOKIND kind)
		{
			double d = p;

			switch (kind)
			{
				case RATIOKIND.Width:
					d = d * cnvRatioWidth;
					break;

				case RATIOKIND.Height:
					d = d * cnvRatioHeight;
					break;

				case RATIOKIND.Depth:
					d = d * cnvRatioDepth;
					break;

				default:
					break;
			}

			return d;
		}

		/// @brief	最大値，最小値の座標を調べる
		/// @param	[out] min	各軸の最小値
		/// @param	[out] max	各軸の最大値
		/// @note	引数のminおよびmaxはxyzの要素数3の配列を渡すこと
		protected void boundaryPoint(double[] min, double[] max)
		{
			if (min.Length < 3)
				min = new double[3];

			if (max.Length < 3)
				max = new double[3];

			for (int i = 0; i < 3; i++)
			{
				// Each min starts at MaxValue and each max at MinValue, so the first point sets
				// both. With no points they keep these values.
				min[i] = double.MaxValue;
				max[i] = double.MinValue;
			}

			foreach (List<Point> list in pointsList)
			{
				foreach (Point p in list)
				{
					if (p.x < min[0])
						min[0] = p.x;

					if (p.y < min[1])
						min[1] = p.y;

					if (p.z < min[2])
						min[2] = p.z;

					if (p.x > max[0])
						max[0] = p.x;

					if (p.y > max[1])
						max[1] = p.y;

					if (p.z > max[2])
						max[2] = p.z;
				}
			}
		}
	}
}

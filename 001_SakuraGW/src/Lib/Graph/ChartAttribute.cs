/*
 * Plain value structs hold the axis, point and bar settings that ChartMaker reads and adjusts.
 * Each initialize method resets every field to false, zero, an empty title or a solid line kind,
 * plus the listed shape, arrow and bar style. They are structs, so a copy taken from a list or
 * field must be written back for changes to stick, as ChartMaker does for the first bar entry.
 */
namespace Sakura.GW.Lib.Graph
{
	/// @file	Chart.cs
	/// @brief	グラフを構成する要素（アイテム＆オブジェクト）の定義
	/// @date	2014.03.04 v1.0
	/// @date	2014.05.26 v1.1 グラフ分岐線追加
	/// @date	2014.10.10 v1.1 Issue#11対応
	/// @date	2014.10.21 v1.1.1 x/y/z指定に対応

	/// 軸の属性
	public struct AxisAttribute
	{
		/// <summary>
		/// One set of tick marks on an axis; ChartMaker uses additional1 for major ticks and only
		/// defaults additional2's length when additional1 is in use.
		/// </summary>
		public struct Additional
		{
			public bool use;
			public double length;
			public double thickness;
			public int kind;
			public long color;
			public long fontcolor;
			public double fontsize;
		}

		public bool use;
		public string title;
		public double titlesize;
		public long titlecolor;
		public long color;
		public double min;
		public double max;
		public double carving;
		public int division;
		public double length;
		public double thickness;
		public int kind;
		public ARROWSTYLE arrowStyle;
		public Additional additional1;
		public Additional additional2;

		/// <summary>
		/// The nested tick structs have no initialize of their own, so both are reset field by
		/// field here.
		/// </summary>
		public void initialize()
		{
			use = false;
			title = "";
			titlesize = 0.0;
			titlecolor = 0x000000;
			color = 0x000000;
			min = 0.0;
			max = 0.0;
			carving = 0.0;
			division = 0;
			length = 0.0;
			thickness = 0.0;
			kind = (int)LINEKIND.solid;
			arrowStyle = ARROWSTYLE.Head;
			additional1.use = false;
			additional1.length = 0.0;
			additional1.thickness = 0.0;
			additional1.kind = (int)LINEKIND.solid;
			additional1.color = 0x000000;
			additional1.fontcolor = 0x000000;
			additional1.fontsize = 0.0;
			additional2.use = false;
			additional2.length = 0.0;
			additional2.thickness = 0.0;
			additional2.kind = (int)LINEKIND.solid;
			additional2.color = 0x000000;
			additional2.fontcolor = 0x000000;
			additional2.fontsize = 0.0;
		}
	}

	/// 点の属性
	public struct PointAttribute
	{
		public bool use;
		public POINTSHAPE shape;
		public long color;
		public double size;

		public bool lineUse;
		public double lineThickness;
		public long lineColor;

		public void initialize()
		{
			use = false;
			shape = POINTSHAPE.Nothing;
			color = 0x000000;
			size = 0.0;

			lineUse = false;
			lineThickness = 0.0;
			lineColor = 0x000000;
		}

	}

	/// 棒グラフの属性
	public struct BarAttribute
	{
		public bool use;
		public BarStyle style;
		public BarType type;
		public long color;
		public double width;

		public void initialize()
		{
			use = false;
			style = BarStyle.Parallel;
			type = BarType.Vertical;
			color = 0x000000;
			width = 0.0;
		}
	}
}

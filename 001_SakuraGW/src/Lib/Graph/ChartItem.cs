/*
 * Defines the items a ChartObject holds. ChartItem carries the shared id, type, validity, handle
 * and style values, and subclasses add geometry for lines, points, axes, ticks, text and bars.
 * Each subclass constructor appends its own match method to the compare delegate, which
 * ChartObject.find and findList call with a string key to pick items. Point-valued getters build a
 * new Point from the stored coordinates, so editing a returned point never changes the item.
 */
using System;

namespace Sakura.GW.Lib.Graph
{
	/// @file	Chart.cs
	/// @brief	グラフを構成する要素（アイテム＆オブジェクト）の定義
	/// @date	2014.03.04 v1.0
	/// @date	2014.10.20 0.10.21 x/y/z指定に対応

	public class ChartItem
	{
		/// 属性
		private struct ItemAttribute
		{
			public int series;			// 系列
			public int lineKind;		// 線種
			public string title;		// タイトル(凡例)
			public double thickness;	// 線の太さ
			/// <summary>
			/// Each array has itemMax slots. Index 0 backs Size, Color, Angle and Radius, index 1
			/// the Title properties, and index 2 SubSize1 and SubColor1.
			/// </summary>
			public double[] size;		// 0..記号サイズ, 1..テキストサイズ, 2..目盛幅
			public long[] color;		// 0..記号カラー, 1..テキストカラー, 2..目盛カラー
			public double[] angle;		// 0..記号角度, 1..テキスト角度
			public double[] radius;		// 0..中心からの距離(X), 1..中心からの距離(Y), 2..外形からの距離
		}

		private const int itemMax = 3;

		private string id;			// 識別子
		private ItemType type;		// 種類
		private ItemAttribute attribute;
		private object handle;

		private bool valid;			// 有効/無効を保持

		/// <summary>
		/// Subclasses attach their match with +=; if several handlers were attached, invoking the
		/// delegate would return only the last one's result.
		/// </summary>
		public delegate bool DelegateFunc(string key);
		public DelegateFunc compare;

		public ChartItem()
		{
			valid = true;
			id = "";
			type = ItemType.nothing;
			// Handle starts as an empty string, not null.
			handle = "";

			attribute.series = 0;
			attribute.lineKind = (int)LINEKIND.solid;
			attribute.title = "";
			attribute.thickness = 1.0;
			attribute.size = new double[itemMax];
			attribute.color = new long[itemMax];
			attribute.angle = new double[itemMax];
			attribute.radius = new double[itemMax];

			for (int i = 0; i < itemMax; i++)
			{
				attribute.size[i] = 1.0;
				attribute.color[i] = 0;
				attribute.angle[i] = 0.0;
				attribute.radius[i] = 0.0;
			}
		}

		/// 有効/無効プロパティ
		public bool Valid
		{
			set { valid = value; }
			get { return valid; }
		}

		/// 識別子プロパティ
		public string ID
		{
			set { id = value; }
			get { return id; }
		}

		/// アイテム種別プロパティ
		public ItemType Type
		{
			set { type = value; }
			get { return type; }
		}

		/// ハンドルプロパティ
		public object Handle
		{
			set { handle = value; }
			get { return handle; }
		}

		/// @brief	系列関連のプロパティ
		public int Series
		{
			// An auto property with its own storage; it neither reads nor writes attribute.series.
			set;
			get;
		}

		/// @brief	図形関連のプロパティ
		public int LineKind
		{
			set { attribute.lineKind = value; }
			get { return attribute.lineKind; }
		}

		public string Title
		{
			set { attribute.title = value; }
			get { return attribute.title; }
		}

		public double Thickness
		{
			set { attribute.thickness = value; }
			get { return attribute.thickness; }
		}

		public double Size
		{
			set { attribute.size[0] = value; }
			get { return attribute.size[0]; }
		}

		public long Color
		{
			set { attribute.color[0] = value; }
			get { return attribute.color[0]; }
		}

		public double Angle
		{
			set { attribute.angle[0] = value; }
			get { return attribute.angle[0]; }
		}

		public double Radius
		{
			set { attribute.radius[0] = value; }
			get { return attribute.radius[0]; }
		}

		/// @brief	テキスト関連のプロパティ
		public double TitleSize
		{
			set { attribute.size[1] = value; }
			get { return attribute.size[1]; }
		}

		public long TitleColor
		{
			set { attribute.color[1] = value; }
			get { return attribute.color[1]; }
		}

		public double TitleAngle
		{
			set { attribute.angle[1] = value; }
			get { return attribute.angle[1]; }
		}

		/// @brief	目盛関連のプロパティ
		public double SubSize1
		{
			set { attribute.size[2] = value; }
			get { return attribute.size[2]; }
		}

		public long SubColor1
		{
			set { attribute.color[2] = value; }
			get { return attribute.color[2]; }
		}
	}

	/// 線(ベース)アイテムクラス
	public class LineBase : ChartItem
	{
		private Point begin;
		private Point end;

		public LineBase()
		{
			begin = new Point();
			end = new Point();

			// This runs after the base constructor, so AxisItem, AdditionalItem, LineItem and
			// BarItem all report ItemType.line unless Type is changed later.
			Type = ItemType.line;
		}

		public Point Begin
		{
			// Copies the three coordinates into the held point, so the caller's object is not
			// kept.
			set { begin.setXYZ(value.x, value.y, value.z); }
			get { return new Point(begin.x, begin.y, begin.z); }
		}

		public Point End
		{
			set { end.setXYZ(value.x, value.y, value.z); }
			get { return new Point(end.x, end.y, end.z); }
		}
	}

	/// 点(ベース)アイテムクラス
	public class PointBase : ChartItem
	{
		private Point point;
		private POINTSHAPE shape;

		public PointBase()
		{
			point = new Point();
			shape = POINTSHAPE.Nothing;

			Type = ItemType.point;
		}

		public Point Point
		{
			set { point.setPoint(value); }
			get 
			{
				return new Point(point.x, point.y, point.z);
			}
		}

		public POINTSHAPE Shape
		{
			set { shape = value; }
			get { return shape; }
		}
	}

	/// 軸アイテムクラス
	public class AxisItem : LineBase
	{
		private AXIS axisKind;
		private ARROWSTYLE arrowStyle;

		public AxisItem()
		{
			axisKind = AXIS.Nothing;

			compare += match;
		}

		public AXIS Axis
		{
			set { axisKind = value; }
			get { return axisKind; }
		}

		public ARROWSTYLE ArrowStyle
		{
			set { arrowStyle = value; }
			get { return arrowStyle; }
		}

		// 識別子照合関数
		public bool match(string key)
		{
			// Compares against the enum name: key "X" finds an item whose Axis is AXIS.X, and an
			// unset item answers to "Nothing".
			if (axisKind.ToString() == key)
			{
				return true;
			}

			return false;
		}
	}

	/// 付加要素アイテムクラス
	public class AdditionalItem : LineBase
	{
		private AXIS axisKind;
		private ADDITION additionKind;

		public AdditionalItem()
		{
			axisKind = AXIS.Nothing;
			additionKind = ADDITION.Nothing;

			compare += match;
		}

		public AXIS Axis
		{
			set { axisKind = value; }
			get { return axisKind; }
		}

		public ADDITION Addition
		{
			set { additionKind = value; }
			get { return additionKind; }
		}

		// 識別子照合関数
		public bool match(string key)
		{
			// The key is the axis name and addition name joined by a hyphen, e.g. "X-Nothing" for
			// a new item. The string comparison is exact and case-sensitive.
			string str = String.Format("{0}-{1}", axisKind.ToString(), additionKind.ToString());
			if (str == key)
			{
				return true;
			}

			return false;
		}
	}

	/// 頂点アイテムクラス
	public class VertexItem : PointBase
	{
		public VertexItem()
		{
			compare += match;
		}

		// 識別子照合関数
		public bool match(string key)
		{
			// Accepts every key, so find returns the first such item if no earlier item matched,
			// and findList includes every one of them for any key.
			return true;
		}
	}

	/// 線分アイテムクラス
	public class LineItem : LineBase
	{
		public LineItem()
		{
			compare += match;
		}

		// 識別子照合関数
		public bool match(string key)
		{
			// Accepts every key, like VertexItem.
			return true;
		}
	}

	/// 文字列アイテムクラス
	public class TextItem : ChartItem
	{
		private Point point;
		private TEXTTYPE textType;
		private TEXTARRANGEMENT arrangement;

		public Point Point
		{
			set { point.setPoint(value); }
			get 
			{
				return new Point(point.x, point.y, point.z);
			}
		}

		public TEXTTYPE TextType
		{
			set { textType = value; }
			get { return textType; }
		}

		public TEXTARRANGEMENT Arrangement
		{
			set { arrangement = value; }
			get { return arrangement; }
		}

		public TextItem()
		{
			point = new Point();
			// TextItem derives straight from ChartItem, so it creates its own point and sets its
			// own type.
			Type = ItemType.text;
			textType = TEXTTYPE.nothing;
			arrangement = TEXTARRANGEMENT.nothing;

			compare += match;
		}

		// 識別子照合関数
		public bool match(string key)
		{
			// Matches on the TEXTTYPE name, so a new item matches "nothing".
			if (textType.ToString() == key)
			{
				return true;
			}

			return false;
		}
	}

	/// 棒グラフアイテムクラス
	public class BarItem : LineBase
	{
		private BarType type;
		private double width;
		private double depth;

		public BarItem()
		{
			// This BarType is separate from the inherited ItemType, which LineBase already set to
			// line; BarSpec exposes it.
			type = BarType.Vertical;
			width = 0.0;
			depth = 0.0;

			compare += match;
		}

		public double Width
		{
			set { width = value; }
			get { return width; }
		}

		public double Depth
		{
			set { depth = value; }
			get { return depth; }
		}

		public BarType BarSpec
		{
			set { type = value; }
			get { return type; }
		}

		// 識別子照合関数
		public bool match(string key)
		{
			// Accepts every key, like VertexItem.
			return true;
		}
	}
}

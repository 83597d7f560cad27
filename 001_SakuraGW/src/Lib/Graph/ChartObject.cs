using System.Collections.Generic;

namespace Sakura.GW.Lib.Graph
{
	/// @file	Chart.cs
	/// @brief	グラフを構成する要素（アイテム＆オブジェクト）の定義
	/// @date	2014.03.04 v1.0
	/// @date	2014.10.10 0.10.11 システム文字フォント対応

	/// グラフを構成する要素のコンテナ
	public class ChartObject
	{
		private List<ChartItem> items;

		public ChartObject()
		{
			items = new List<ChartItem>();
		}

		/// アイテムの内部保持処理
		public void addItem(ChartItem item)
		{
			items.Add(item);
		}
		
		/// 線分アイテムの内部保持処理
		public void addItem(LineItem line)
		{
			items.Add(line);
		}
		
		/// 頂点アイテムの内部保持処理
		public void addItem(VertexItem vertex)
		{
			items.Add(vertex);
		}

		/// 軸アイテムの内部保持処理
		public void addItem(AxisItem axis)
		{
			items.Add(axis);
		}
		
		/// 付加要素アイテムの内部保持処理
		public void addItem(AdditionalItem addition)
		{
			items.Add(addition);
		}

		/// 棒グラフアイテムの内部保持処理
		public void addItem(BarItem bar)
		{
			items.Add(bar);
		}

		/// 特定アイテムの取り出し処理
		public ChartItem getItem(int index)
		{
			ChartItem item = null;

			// Only the upper bound is checked; a negative index throws.
			if (index < Count())
			{
				item = items[index];
			}

			return item;
		}
		
		/// 特定アイテムの削除処理
		public bool removeItem(int index)
		{
			bool retBool = false;

			if (index < Count())
			{
				items.RemoveAt(index);

				retBool = true;
			}

			return retBool;
		}

		/// @brief	内部保持数を返す
		/// @return	内部保持数
		public int Count()
		{
			int iRet = 0;

			if (items != null)
			{
				iRet = items.Count;
			}

			return iRet;
		}

		/// @brief	指定キーの要素を探す
		/// @param	[in]	key		識別子
		/// @return	ChartItem型のオブジェクトまたはnull
		public ChartItem find(string key)
		{
			ChartItem retItem = null;

			foreach (ChartItem item in items)
			{
				// Returns the first match in insertion order; items with no compare handler are
				// skipped.
				if ((item.compare != null) && (item.compare(key)))
				{
					retItem = item;
					break;
				}
			}

			return retItem;
		}

		public List<ChartItem> findList(string key)
		{
			List<ChartItem> list = new List<ChartItem>();
			int size = items.Count;
			for (int i = 0; i < size; i++)
			{
				// As in find, items with no compare handler are skipped.
				if ((items[i].compare != null) && (items[i].compare(key) == true))
				{
					list.Add(items[i]);
				}
			}

			return list;
		}
	}
}

/*
 * Holds bar-chart drawing parameters for up to ten series, each series owning one ChartObject
 * bucket per object kind: axis, additional line, vertex, line, text and bar. Typed setters reject
 * null items and pass the rest to setItem, while typed getters fetch items by position through
 * getItem or by key through find and findList. Every access goes through isChartObject, which
 * checks the series number and that the kind's bucket exists. seriesNo, set by setSeries, is the
 * highest series number those checks accept, so setSeries must be called before any series above 0
 * can be written or read.
 */
using System.Collections.Generic;
using Sakura.GW.Lib.Graph;
using Microsoft.Office.Interop.Visio;
using System;

namespace Sakura.GW.Lib.GraphChart
{
    /// <summary>
    /// 棒グラフパラメータクラス
    /// </summary>
    public class BarChartParam : IChartParamAccess
    {

        #region ■定数定義

        /// <summary>
        /// Number of series slots the constructor builds; also the exclusive upper bound for series
        /// numbers in isChartObject.
        /// </summary>
        private const Int32 seriesMaxNo = 10;            //最大系列数

        #endregion

        #region ■メンバ変数

        /// <summary>
        /// Highest series number isChartObject accepts, inclusive; it stays 0 until setSeries
        /// succeeds, so at first only series 0 can be used.
        /// </summary>
        private Int32 seriesNo = 0;                             //レイヤー数
        /// <summary>
        /// Indexed by series number; each dictionary maps an object kind to the ChartObject that
        /// holds that kind's items for the series.
        /// </summary>
        List<Dictionary<OBJECTKIND, ChartObject>> chartObjects; //系列に応じた各種グラフのコンテナ

        #endregion

        #region ■コンストラクタ
        /// <summary>
        /// 棒グラフパラメータクラスのコンストラクタ
        /// </summary>
        public BarChartParam()
            : base()
        {
            chartObjects = new List<Dictionary<OBJECTKIND, ChartObject>>();


            // All ten slots are built up front whatever seriesNo is, so a later setSeries call
            // only widens the accepted range and never has to allocate.
            for(Int32 i = 0; i < seriesMaxNo; i++ ){
                // The dictionary must be added before addChartObject runs, because for series 0
                // isChartObject indexes chartObjects[i] and the Add then writes into it.
                chartObjects.Add(new Dictionary<OBJECTKIND, ChartObject>());
                // For i of 1 or more, isChartObject is false while seriesNo is 0, so the kind is
                // added without its ContainsKey check; each dictionary is new, so no duplicate key
                // arises.
                addChartObject(i, OBJECTKIND.Axis);
                addChartObject(i, OBJECTKIND.Additional);
                addChartObject(i, OBJECTKIND.Vertex);
                addChartObject(i, OBJECTKIND.Line);
                addChartObject(i, OBJECTKIND.Text);
                addChartObject(i, OBJECTKIND.Bar);
            }
        }

        #endregion

        #region ■public-setter

        /// <summary>
        /// 系列数設定
        /// </summary>
        /// <param name="seriesMax">対象となる系列数</param>
        /// <returns></returns>
        public Boolean setSeries(Int32 seriesMax)
        {
            // Accepts 0 through 10 inclusive. For example, setSeries(3) lets series 0 to 3 (four
            // slots) pass isChartObject, while 11 or -1 leaves seriesNo unchanged and returns
            // false.
            if(0 <= seriesMax && seriesMax <= seriesMaxNo){
                seriesNo = seriesMax;
                return true;
            }
            return false;
        }


        /// <summary>
        /// 軸パラメータ設定関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="item">軸パラメータ</param>
        /// <returns></returns>
        public Boolean setAxis(Int32 series, AxisItem item)
        {
            Boolean retval = false;

            // The null check runs first, so a null item never reaches setItem; false also comes
            // back when the series lies outside 0 to seriesNo.
            if(item != null && setItem(series, OBJECTKIND.Axis, item) == true){
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// 補助線パラメータ設定関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="item">補助線パラメータ</param>
        /// <returns></returns>
        public Boolean setAdditional(Int32 series, AdditionalItem item)
        {
            Boolean retval = false;

            if (item != null && setItem(series, OBJECTKIND.Additional, item) == true)
            {
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// 頂点パラメータ設定関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="item">頂点パラメータ</param>
        /// <returns></returns>
        public Boolean setVertex(Int32 series, VertexItem item)
        {
            Boolean retval = false;

            if(item != null && setItem(series, OBJECTKIND.Vertex, item) == true){
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// 線パラメータ設定関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="item">線パラメータ</param>
        /// <returns></returns>
        public Boolean setLine(Int32 series, LineItem item)
        {
            Boolean retval = false;

            if (item != null && setItem(series, OBJECTKIND.Line, item) == true)
            {
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// 文字列パラメータ設定関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="item">文字列パラメータ</param>
        /// <returns></returns>
        public Boolean setText(Int32 series, TextItem item)
        {
            Boolean retval = false;

            if (item != null && setItem(series, OBJECTKIND.Text, item) == true)
            {
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// 棒グラフパラメータ設定関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="item">棒グラフパラメータ</param>
        /// <returns></returns>
        public Boolean setBar(Int32 series, BarItem item)
        {
            Boolean retval = false;

            // Only this setter fills the Bar bucket, which is what makes the BarItem casts in both
            // getBar overloads hold.
            if (item != null && setItem(series, OBJECTKIND.Bar, item) == true)
            {
                retval = true;
            }

            return retval;
        }

        #endregion

        #region ■public-getter

        /// <summary>
        /// 対象となる系列数取得
        /// </summary>
        /// <returns></returns>
        public Int32 getSeries()
        {
            return seriesNo;
        }

        /// <summary>
        /// 軸パラメータ取得関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="index">個数(先頭0)</param>
        /// <returns></returns>
        public AxisItem getAxis(Int32 series, Int32 index)
        {
            // Returns null when isChartObject rejects the series; the cast holds because setAxis
            // is the only path into the Axis bucket and it takes only AxisItem.
            return(AxisItem)getItem(series, OBJECTKIND.Axis, index);
        }
 
        /// <summary>
        /// 補助線パラメータ取得関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="index">個数(先頭0)</param>
        /// <returns></returns>
        public AdditionalItem getAdditional(Int32 series, Int32 index)
        {
            return (AdditionalItem)getItem(series, OBJECTKIND.Additional, index);
        }
 
        /// <summary>
        /// 頂点パラメータ取得関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="index">個数(先頭0)</param>
        /// <returns></returns>
        public VertexItem getVertex(Int32 series, Int32 index)
        {
            return(VertexItem)getItem(series, OBJECTKIND.Vertex, index);
        }

        /// <summary>
        /// 線パラメータ取得関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="index">個数(先頭0)</param>
        /// <returns></returns>
        public LineItem getLine(Int32 series, Int32 index)
        {
            return (LineItem)getItem(series, OBJECTKIND.Line, index);
        }

        /// <summary>
        /// 文字列パラメータ取得関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="index">個数(先頭0)</param>
        /// <returns></returns>
        public TextItem getText(Int32 series, Int32 index)
        {
            return (TextItem)getItem(series, OBJECTKIND.Text, index);
        }

        /// <summary>
        /// 棒グラフパラメータ取得関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="index">個数(先頭0)</param>
        /// <returns></returns>
        public BarItem getBar(Int32 series, Int32 index)
        {
            return (BarItem)getItem(series, OBJECTKIND.Bar, index);
        }

        #endregion
       
        #region ■その他public関数

        /// <summary>
        /// 個数取得
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="objKind">グラフの種類</param>
        /// <returns></returns>
        public Int32 count(Int32 series, OBJECTKIND objKind)
        {
            Int32 cnt = 0;

            if(isChartObject(series, objKind))
            {
                // A rejected series or a missing kind gives 0 instead of an exception.
                cnt = chartObjects[series][objKind].Count();
            }

            return cnt;
        }

 
        #endregion

        #region ■非公開メンバ関数

        /// <summary>
        /// カテゴリが存在しなければ追加関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="objKind">カテゴリ</param>
        private void addChartObject(Int32 series, OBJECTKIND objKind)
        {
            // Guards Dictionary.Add, which throws on a key that is already present.
            if (isChartObject(series, objKind) == false)
            {
                chartObjects[series].Add(objKind, new ChartObject());
            }
        }

        /// <summary>
        /// 指定したカテゴリがあるかどうか
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="objKind">カテゴリ</param>
        /// <returns></returns>
        private Boolean isChartObject(Int32 series, OBJECTKIND objKind)
        {
            // The range tests come before chartObjects is indexed, so a negative or too-large
            // series returns false instead of throwing. Example: with seriesNo 3, series 4 fails;
            // with seriesNo 10, series 9 passes and series 10 fails at series < seriesMaxNo.
            return (0 <= series && series <= seriesNo && series < seriesMaxNo && chartObjects[series].ContainsKey(objKind));
        }

        /// <summary>
        /// パラメータ登録関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="objKind">カテゴリ</param>
        /// <param name="item">登録するパラメータ</param>
        /// <returns></returns>
        private Boolean setItem(Int32 series, OBJECTKIND objKind, ChartItem item)
        {
            Boolean retval = false;

            if(isChartObject(series, objKind) == true)
            {
                // setItem is private, and each public setter pairs one kind with its own item
                // type, so every bucket holds a single item type.
                chartObjects[series][objKind].addItem(item);
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// パラメータ取得関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="objKind">カテゴリ</param>
        /// <param name="index">個数(先頭0)</param>
        /// <returns></returns>
        private ChartItem getItem(Int32 series, OBJECTKIND objKind, Int32 index)
        {
            if (isChartObject(series, objKind) == true)
            {
                // What happens for an index past the bucket's items is decided by
                // ChartObject.getItem.
                return chartObjects[series][objKind].getItem(index);
            }

            return null;
        }

        #endregion

        #region IChartParamAccess メンバ


        public AxisItem getAxis(int series, AXIS axis)
        {
            AxisItem item = null;

            if (isChartObject(series, OBJECTKIND.Axis) == true)
            {
                // The lookup key is the enum member's name; the result is null when the series is
                // rejected, and otherwise it is whatever find returns.
                item = (AxisItem)chartObjects[series][OBJECTKIND.Axis].find(axis.ToString());
            }

            return item;
        }

        public List<AdditionalItem> getAdditional(int series, AXIS axis, ADDITION addition)
        {
            List<AdditionalItem> items = new List<AdditionalItem>();

            if(isChartObject(series, OBJECTKIND.Additional) == true)
            {
                // The key is the axis name and the addition name joined by a hyphen; because
                // several items can share one key, findList is used and each result is cast.
                List<ChartItem> l_items = chartObjects[series][OBJECTKIND.Additional].findList(axis.ToString() + "-" + addition.ToString());

                foreach(ChartItem i in l_items)
                {
                    items.Add((AdditionalItem)i);
                }

            }

            // Never null: a rejected series yields an empty list.
            return items;
        }

        public TextItem getText(int series, TEXTTYPE type)
        {
            TextItem item = null;

            if(isChartObject(series, OBJECTKIND.Text) == true)
            {
                // Text items are looked up by the TEXTTYPE member's name as their key.
                item = (TextItem)chartObjects[series][OBJECTKIND.Text].find(type.ToString());
            }

            return item;
        }

        #endregion

        #region 独自拡張

        public List<BarItem> getBar(int series)
        {
            List<BarItem> items = new List<BarItem>();

            if (isChartObject(series, OBJECTKIND.Bar) == true)
            {
                // Items are copied by position 0 to cnt-1 into a new list, so adding to or
                // removing from the returned list does not change the bucket.
                Int32 cnt = chartObjects[series][OBJECTKIND.Bar].Count();

                for(Int32 i = 0; i < cnt; i++)
                {
                    items.Add((BarItem)chartObjects[series][OBJECTKIND.Bar].getItem(i));
                }

            }

            return items;
        }

        #endregion
    }
}

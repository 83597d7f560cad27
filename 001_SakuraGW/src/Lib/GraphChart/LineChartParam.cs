/*
 * Holds line-chart drawing parameters for ten series, each series owning one ChartObject bucket
 * per kind the constructor creates: axis, additional line, vertex, line and text. Setters reject
 * null items and pass the rest to setItem, while getters fetch items by position through getItem
 * or by key through find and findList. Every access goes through isChartObject, which accepts any
 * series from 0 to 9 without a separate series-count setting. A kind is usable only if its bucket
 * exists. Each bucket receives items only from its own typed setter, which is what the getters'
 * casts rely on.
 */
using System.Collections.Generic;
using Sakura.GW.Lib.Graph;
using Microsoft.Office.Interop.Visio;
using System;

namespace Sakura.GW.Lib.GraphChart
{
    /// <summary>
    /// 折れ線グラフパラメータクラス
    /// </summary>
    public class LineChartParam : IChartParamAccess
    {

        #region ■定数定義

        /// <summary>
        /// Number of series slots built by the constructor and the exclusive upper bound in
        /// isChartObject.
        /// </summary>
        private const Int32 seriesMaxNo = 10;            //最大系列数

        #endregion

        #region ■メンバ変数

        /// <summary>
        /// Indexed by series number; each dictionary maps an object kind to that series'
        /// ChartObject for the kind.
        /// </summary>
        List<Dictionary<OBJECTKIND, ChartObject>> chartObjects; //系列に応じた各種グラフのコンテナ

        #endregion

        #region ■コンストラクタ
        /// <summary>
        /// 折れ線グラフパラメータクラスのコンストラクタ
        /// </summary>
        public LineChartParam()
            : base()
        {
            chartObjects = new List<Dictionary<OBJECTKIND, ChartObject>>();


            // Every slot gets its dictionary at construction, so all series 0 to 9 can be written
            // at once with no setup call.
            for(Int32 i = 0; i < seriesMaxNo; i++ ){
                // Must come before addChartObject, which indexes chartObjects[i] both in
                // isChartObject and in its Add.
                chartObjects.Add(new Dictionary<OBJECTKIND, ChartObject>());
                // The new dictionary is empty, so each kind is added once; the guard inside
                // addChartObject keeps Dictionary.Add from throwing on a repeated kind.
                addChartObject(i, OBJECTKIND.Axis);
                addChartObject(i, OBJECTKIND.Additional);
                addChartObject(i, OBJECTKIND.Vertex);
                addChartObject(i, OBJECTKIND.Line);
                addChartObject(i, OBJECTKIND.Text);
            }
        }

        #endregion

        #region ■public-setter


        /// <summary>
        /// 軸パラメータ設定関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="item">軸パラメータ</param>
        /// <returns></returns>
        public Boolean setAxis(Int32 series, AxisItem item)
        {
            Boolean retval = false;

            // The null check runs before setItem, so null never reaches a bucket; false also comes
            // back for a series outside 0 to 9.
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

            if (item != null && setItem(series, OBJECTKIND.Bar, item) == true)
            {
                retval = true;
            }

            return retval;
        }

        #endregion

        #region ■public-getter

        /// <summary>
        /// 軸パラメータ取得関数
        /// </summary>
        /// <param name="series">対象となる系列番号</param>
        /// <param name="index">個数(先頭0)</param>
        /// <returns></returns>
        public AxisItem getAxis(Int32 series, Int32 index)
        {
            // Returns null when isChartObject rejects the series or kind; the cast matches because
            // only setAxis fills the Axis bucket.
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
                // A rejected series or a kind with no bucket gives 0.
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
            // No configured series count limits this check: 9 passes, while 10 or -1 fails before
            // chartObjects is indexed, so an out-of-range number returns false instead of
            // throwing. A kind with no bucket also returns false, so setters then return false and
            // getters return null.
            return (0 <= series && series < seriesMaxNo && chartObjects[series].ContainsKey(objKind));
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
                // Reached only when the bucket exists; storage and ordering are left to
                // ChartObject.addItem.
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
                // Handling of an index past the stored items belongs to ChartObject.getItem.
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
                // The key is the axis enum member's name; the result is null when the series is
                // rejected.
                item = (AxisItem)chartObjects[series][OBJECTKIND.Axis].find(axis.ToString());
            }

            return item;
        }

        public List<AdditionalItem> getAdditional(int series, AXIS axis, ADDITION addition)
        {
            List<AdditionalItem> items = new List<AdditionalItem>();

            if (isChartObject(series, OBJECTKIND.Additional) == true)
            {
                // The lookup key joins the axis name and the addition name with a hyphen; findList
                // can return several matches, and each is cast to AdditionalItem.
                List<ChartItem> l_items = chartObjects[series][OBJECTKIND.Additional].findList(axis.ToString() + "-" + addition.ToString());

                foreach(ChartItem i in l_items)
                {
                    items.Add((AdditionalItem)i);
                }

            }

            // Never null: a rejected series gives an empty list.
            return items;
        }

        public TextItem getText(int series, TEXTTYPE type)
        {
            TextItem item = null;

            if (isChartObject(series, OBJECTKIND.Text) == true)
            {
                // The key is the TEXTTYPE member's name; the result is null when the series is
                // rejected.
                item = (TextItem)chartObjects[series][OBJECTKIND.Text].find(type.ToString());
            }

            return item;
        }

        #endregion

    }
}

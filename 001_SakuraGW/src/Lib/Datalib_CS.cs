/*
 * Holds small shared helpers: a Point value type with up to three coordinates, string-to-number
 * conversion used by the CSV readers, and a copy routine for point lists. Setters that take fewer
 * than three values zero the rest, so a point read with one or two values has z, and with one
 * value also y, equal to 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Sakura.GW.Lib.File;
using Sakura.GW.Lib.Data;

namespace Sakura.GW.Lib
{
    //【説明】
    //  ２変数以上を点座標として扱う。
    public struct Point
    {
        // Coordinate
        double X;           // x
        double Y;           // y
        double Z;           // z

        //--------------------------------------
        //【説明】点座標の設定
        //【備考】x軸成分のみ有効

        //--------------------------------------
        public Point(double val1)
        {
            // Assigning a fresh default value first meets the struct rule that every field is set
            // before an instance method such as setX is called.
            this = new Point();
            setX(val1);
        }

        //--------------------------------------
        //【説明】点座標の設定
        //【備考】xy軸成分有効

        //--------------------------------------
        public Point(double val1, double val2)
        {
            this = new Point();
            setXY(val1, val2);
        }

        //--------------------------------------
        //【説明】点座標の設定
        public Point(double val1, double val2, double val3)
        {
            this = new Point();
            setXYZ(val1, val2, val3);
        }

        //--------------------------------------
        //【説明】点座標の設定（コピー）
        //--------------------------------------
        public Point(Point orgPoint)
        {
            this = new Point();
            setXYZ(orgPoint.x,orgPoint.y,orgPoint.z);
        }

        //--------------------------------------
        //【説明】各プロパティへのアクセス
        //--------------------------------------
        public double x { get { return X; } }
        public double y { get { return Y; } }
        public double z { get { return Z; } }

        //--------------------------------------
        //【説明】点座標の設定
        //【備考】x軸成分のみ有効
        //--------------------------------------
        public void setX(double val)
        {
            // Y and Z are cleared as well, so reusing a point for a one-value read leaves no old
            // coordinates behind.
            X = val;
            Y = Z = 0.0;
        }
        //--------------------------------------
        //【説明】点座標の設定
        //【備考】xy軸成分のみ有効
        //--------------------------------------
        public void setXY(double val1, double val2)
        {
            X = val1;
            Y = val2;
            Z = 0.0;
        }
        //--------------------------------------
        //【説明】点座標の設定
        //--------------------------------------
        public void setXYZ(double val1, double val2, double val3)
        {
            X = val1;
            Y = val2;
            Z = val3;
        }
        //--------------------------------------
        //【説明】点座標の設定（コピー）
        //--------------------------------------
        public void setPoint(Point orgPoint)
        {
            setXYZ(orgPoint.x,orgPoint.y, orgPoint.z);
        }
    }
    
    
    //【説明】
    //  文字列から各型へ変換を行うクラス
    public static class StringConv
    {
        //---------------------------------------------
        //【名前】    toDouble
        //【処理】    文字列をdouble型へ変換
        //【入力パラメータ】
        //string convString	:変換する文字列
        //【出力パラメータ】
        //double value		:変換した値
        //【戻り値】
        //true:成功, false:失敗
        //---------------------------------------------
        public static bool toDouble(string convString, out double value)
        {
            bool bSuccess = false;
            // value is 0.0 whenever parsing fails.
            value = 0.0;
            double tmpDouble;

            // The invariant culture is used, as LocalData writes, so "1.5" reads the same in a
            // culture with a decimal comma.
            if (double.TryParse(convString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tmpDouble) == true)
            {
                // Parsed again with the same culture; double.Parse defaults to the Float and
                // AllowThousands styles, so both calls accept the same text. For example,
                // "1,000.5" gives 1000.5.
                value = double.Parse(convString, CultureInfo.InvariantCulture);
                bSuccess = true;
            }
            return bSuccess;
        }

        //---------------------------------------------
        //【名前】    toUShort
        //【処理】    文字列をunsigned short型へ変換
        //【入力パラメータ】
        //string convString	:入力文字列
        //【出力パラメータ】
        //ushort value		:結果格納
        //【戻り値】
        //true:成功, false:失敗
        //---------------------------------------------
        public static bool toUShort(string convString, out ushort value)
        {
            bool bSuccess = false;
            value = 0;
            ushort tmpUshort;
            // Uses the current culture and integer style: "65535" succeeds, while "65536" and "-1"
            // fail and leave value 0.
            if (ushort.TryParse(convString, out tmpUshort) == true)
            {
                value = ushort.Parse(convString);
                bSuccess = true;
            }

            return bSuccess;
        }
    }

    //【説明】
    //  List構造体（Point型）の内容をコピーするメソッドクラス
    public static class ListCopy
    {
        //---------------------------------------------
        //【説明】点座標格納リスト（src）の内容を
        //        点座標リスト（dest）へ、コピーする。
        //---------------------------------------------
        public static List<Point> Clone(List<Point> src)
        {
            // src must not be null, as its Count is read first; each point is copied with all
            // three coordinates.
            List<Point> dest = new List<Point>(src.Count);
            foreach (Point val in src)
            {
                dest.Add(new Point(val));
            }

            return dest;
        }
    }

}

/*
 * Carries one data set, either a point list or a byte list, together with the read result that the
 * reader sets.
 */
using System;
using System.Collections.Generic;
using Sakura.GW.Lib;

namespace Sakura.GW.Lib.Data
{
    public class DataWrapper
    {
        //定数
        public enum DataType
        {
            Point,              //座標
            Byte                //バイトデータ
        }

        //変数
        public DataType type { get; private set; }
        public DataError result;
        private List<Point> pointList;
        private List<byte> byteList;

        /// <summary>
        /// Each Set records the type but leaves the other list as it was.
        /// </summary>
        public void Set(List<Point> data)
        {
            type = DataType.Point;
            pointList = data;
        }
        public void Set(List<byte> data)
        {
            type = DataType.Byte;
            byteList = data;
        }
        public List<Point> GetPointList()
        {
            return pointList;
        }
        public List<byte> GetByteList()
        {
            return byteList;
        }
    }

}

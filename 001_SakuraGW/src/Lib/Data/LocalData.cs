/*
 * Reads and writes lists of points with one to three coordinates as delimited text. CsvData holds
 * the file name, limit and CSV settings. Get and Store open a FileAccess, choose a CsvSeries or
 * CsvParallel pattern from the data order, and let it parse or format pointList; Get then hands
 * the list back in a DataWrapper with a DataError result. In series order the points run along
 * each line, and in parallel order each line holds one coordinate. BaseData gives default answers
 * for the IDataAccess members a subclass does not override.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Sakura.GW.Lib;
using Sakura.GW.Lib.File;

namespace Sakura.GW.Lib.Data
{
    //----------------------------
    //	CSVパターン基底クラス
    //----------------------------
    internal class CsvPtn
    {
        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        public virtual DataError getData(FileAccess file, int num, char[] delimiter, int limit,
            List<Point> point)
        {
            // The base versions do nothing and report NoError; CsvSeries and CsvParallel override
            // both.
            return DataError.NoError;
        }
        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        public virtual DataError setData(FileAccess file, int num, char[] delimiter, int limit,
            List<Point> point)
        {
            return DataError.NoError;
        }

        //-----------------------------------------
        //【説明】文字列の終端にデリミタがあれば削除する。
        //【戻り値】削除後の文字列
        //-----------------------------------------
        public string eraseLastDelimiter(string data, char[] delimiter)
        {
            // Removes at most one trailing character, and only if it is one of the delimiters:
            // "1,2," becomes "1,2", while "1,2,," becomes "1,2,". An empty string comes back
            // unchanged.
            String trimmed = data;
            int length = data.Length;
            if (length > 0)
            {
                string strEnd = data.Substring(length - 1);
                if (strEnd.IndexOfAny(delimiter) >= 0)
                {
                        
                    trimmed = trimmed.Remove(length - 1);

                }
            }
            return (trimmed);
        }
        //-----------------------------------------
        //【説明】double配列をPoint構造体に変換する。
        //【戻り値】true:成功,false:失敗
        //-----------------------------------------
        public bool arrayToPoint(int num, double[] d, ref Point p)
        {
            // Fills p from the first num entries of d. If num is outside 1 to 3, or d is shorter
            // than num, it returns false and leaves p as it was. The setters zero the axes that
            // are not given.
            bool bRes = false;
            int len = d.Length;
            if (len >= num)
            {
                switch (num)
                {
                    case 1:
                        p.setX(d[0]);
                        bRes = true;
                        break;
                    case 2:
                        p.setXY(d[0],d[1]);
                        bRes = true;
                        break;
                    case 3:
                        p.setXYZ(d[0],d[1],d[2]);
                        bRes = true;
                        break;
                    default:
                        break;
                }
            }

            return (bRes);
        }
        //-----------------------------------------
        //【説明】Point構造体をdouble配列に変換する。
        //【戻り値】true:成功,false:失敗
        //-----------------------------------------
        public bool pointToArray(int num, Point p, double[] d)
        {
            // Mirror of arrayToPoint: writes the first num coordinates into d and leaves the rest
            // of d untouched.
            bool bRes = false;
            int len = d.Length;
            if (len >= num)
            {
                switch (num)
                {
                    case 1:
                        d[0] = p.x;
                        bRes = true;
                        break;
                    case 2:
                        d[0] = p.x;
                        d[1] = p.y;
                        bRes = true;
                        break;
                    case 3:
                        d[0] = p.x;
                        d[1] = p.y;
                        d[2] = p.z;
                        bRes = true;
                        break;
                    default:
                        break;
                }
            }
            return (bRes);
        }

    };

    //-------------------------------------
    //
    //-------------------------------------
    internal class CsvSeries : CsvPtn
    {
        //-----------------------------------------
        //【説明】CSVファイルから系列フォーマットでデータを読み込む。
        //【戻り値】読込み結果
        //-----------------------------------------
        public override DataError getData(FileAccess file, int num, char[] delimiter, int limit,
            List<Point> point)
        {
            string strLine;
            // readLine returns null at the end of the file or when nothing is open, and that ends
            // the loop.
            while ((strLine = file.readLine()) != null)
            {
                strLine = eraseLastDelimiter(strLine, delimiter);

                string[] strData = strLine.Split(delimiter);
                int strNum = strData.Length;	//データ数
                // A line whose field count is not a multiple of num is skipped without an error.
                // With num = 2, "1,2,3,4" gives (1,2) and (3,4), but "1,2,3" is dropped. A blank
                // line splits into one empty field, so it is dropped for num = 2 or 3 and gives a
                // FormatError for num = 1.
                if ((strNum % num) == 0)
                {
                    double[] dArray = new double[num];
                    for (int i = 0; i < strNum; i+=num)
                    {
                        // Checked before each point is added, so hitting the limit returns
                        // LimitError with exactly limit points already in the list; a limit of 0
                        // fails on the first point.
                        if (point.Count >= limit)
                        {
                            return DataError.LimitError;
                        }
                        for (int j = 0; j < num; j++)
                        {
                            // A value that does not parse stops the read, and points from earlier
                            // lines stay in the caller's list.
                            if (StringConv.toDouble(strData[i+j], out dArray[j]) == false)
                            {
                                return DataError.FormatError;
                            }
                        }
                        Point p=new Point();
                        arrayToPoint(num, dArray, ref p);
                        point.Add(p);
                    }
                }
            }
            // A file with no usable line gives FormatError rather than an empty success.
            if (point.Count == 0)
            {
                return DataError.FormatError;
            }

            return DataError.NoError;
        }


        //-----------------------------------------
        //【説明】系列フォーマットでCSVファイルにデータを書き込む。
        //【戻り値】書込み結果
        //-----------------------------------------
        public override DataError setData(FileAccess file, int num, char[] delimiter, int limit,
            List<Point> point)
        {
            DataError dRes = DataError.NoError;

            double[] dArray = new double[num];
            // The limit is not applied when writing; every point is written.
            int cnt = point.Count;
            StringBuilder sbLine = new StringBuilder();
            for (int i = 0; i < cnt; i++)
            {
                Point p = point[i];
                pointToArray(num,p, dArray);
                for (int j = 0; j < num; j++)
                {
                    // The first delimiter is written after each value, and the trailing one is
                    // trimmed below. Values are written with the invariant culture, as they are
                    // read. With num = 2, two points and a comma, the single line is "x1,y1,x2,y2".
                    sbLine.AppendFormat("{0}{1}", dArray[j].ToString(CultureInfo.InvariantCulture), delimiter[0]);
                }
            }
            string strData = sbLine.ToString();
            strData = eraseLastDelimiter(strData, delimiter);
            // An empty list still writes one empty line.
            if (file.writeLine(strData) == false)
            {
                dRes = DataError.WriteError;
            }

            return dRes;
        }
    };

    //-------------------------------------
    //
    //-------------------------------------
    internal class CsvParallel : CsvPtn
    {

        //-----------------------------------------
        //【説明】CSVファイルから並列フォーマットでデータを読み込む。
        //【戻り値】読込み結果
        //-----------------------------------------
        public override DataError getData(FileAccess file, int num, char[] delimiter, int limit,
            List<Point> point)
        {
            // Reads exactly num lines, one per coordinate. A file with fewer lines gives
            // ReadError, and lines after the first num are never read.
            string[] strLine = new string[num];
            string[][] strData = new string[num][];
            int[] strNum = new int[num];
            
            for(int i=0; i < num; i++){
                strLine[i] = file.readLine();
                if (strLine[i] == null)
                {
                    return DataError.ReadError;
                }
                strLine[i] = eraseLastDelimiter(strLine[i], delimiter);

                strData[i] = strLine[i].Split(delimiter);
                strNum[i] = strData[i].Length;	//データ数
            }
            // Every line must split into the same number of fields as the first, else FormatError.
            for (int i = 1; i < num; i++)
            {
                if (strNum[0] != strNum[i])
                {
                    return DataError.FormatError;
                }
            }
            double[] dArray = new double[num];
            // Column j across the lines becomes point j: with num = 2, the lines "1,2,3" and
            // "4,5,6" give (1,4), (2,5) and (3,6).
            for (int j = 0; j < strNum[0]; j++)
            {
                // Same limit rule as the series reader: LimitError once limit points are in the
                // list.
                if (point.Count >= limit)
                {
                    return DataError.LimitError;
                }
                for (int i = 0; i < num; i++)
                {
                    if (StringConv.toDouble(strData[i][j], out dArray[i]) == false)
                    {
                        return DataError.FormatError;
                    }
                }
                Point p = new Point();
                arrayToPoint(num, dArray, ref p);
                point.Add(p);
            }

            return DataError.NoError;
        }


        //-----------------------------------------
        //【説明】並列フォーマットでCSVファイルにデータを書き込む。
        //【戻り値】書込み結果
        //-----------------------------------------
        public override DataError setData(FileAccess file, int num, char[] delimiter, int limit,
            List<Point> point)
        {
            double[] dArray = new double[num];
            
            int cnt = point.Count;
            // One builder per coordinate line; the limit is not applied when writing.
            StringBuilder[] strBd = new StringBuilder[num];
            for (int i = 0; i < num; i++)
            {
                strBd[i] = new StringBuilder();
            }
            for (int j = 0; j < cnt; j++)
            {
                Point p = point[j];
                pointToArray(num, p, dArray);
                for (int i = 0; i < num; i++)
                {
                    // Each coordinate goes to its own line. Two points with num = 2 and a comma are
                    // written as "x1,x2" and "y1,y2".
                    strBd[i].AppendFormat("{0}{1}", dArray[i].ToString(CultureInfo.InvariantCulture), delimiter[0]);
                }
            }
            for (int i = 0; i < num; i++)
            {
                string strData = strBd[i].ToString();
                strData = eraseLastDelimiter(strData, delimiter);
                // Stops at the first line that fails to write, so earlier lines may already be in
                // the file.
                if (file.writeLine(strData) == false)
                {
                    return DataError.WriteError;
                }
            }

            return DataError.NoError;
        }
    };

    //-------------------------------------
    //	データアクセス基底クラス
    //-------------------------------------
    public class BaseData : IDataAccess
    {
        /// <summary>
        /// Full path built by getFileName; it is empty until a location is given.
        /// </summary>
        protected string fileName;
        protected List<Point> pointList;
        /// <summary>
        /// Upper bound on the points a reader adds. The parameterless constructor sets it to 0, and
        /// with 0 the CSV readers return LimitError as soon as they reach a first point.
        /// </summary>
        protected int dataLimit;

        //-----------------------------------------
        //【説明】変数を初期化する。
        //-----------------------------------------
        public BaseData()
        {
            fileName = "";
            pointList = new List<Point>();
            dataLimit = 0;
            // Called from the base constructor, so a subclass override such as CsvData's runs
            // before the subclass constructor body and cannot rely on anything that body sets.
            initialEnvironment();
        }

        //-----------------------------------------
        //【説明】ファイル名と上限数を指定して初期化する。
        //-----------------------------------------
        public BaseData(string name, string path, int limit)
            : this()
        {
            fileName = getFileName(name, path);
            dataLimit = limit;
        }

        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        protected virtual void initialEnvironment()
        {
        }

        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        public virtual bool SetLocation(string name, string path)
        {
            return false;
        }

        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        public virtual bool SetLocation(string URI)
        {
            return false;
        }

        //-----------------------------------------
        //【説明】パスとファイル名を結合する。
        //【備考】パス未指定の場合はカレントディレクトリ
        //【戻り値】ファイルのフルパス
        //-----------------------------------------
        protected string getFileName(string name, string path)
        {
            // Joins the two with a backslash, and a null or empty path means the current
            // directory. With name a.csv and path C:\data the result is C:\data\a.csv; a path that
            // already ends in a backslash gets a second one.
            string fullPath = path;
            if ((path == null) || (path == ""))
            {
                fullPath = Environment.CurrentDirectory;
            }
            fullPath = fullPath + "\\" + name;
            return fullPath;
        }

        /// <summary>
        /// Accepts any value, including zero or a negative number; the CSV readers compare the
        /// point count against it directly.
        /// </summary>
        public virtual bool SetLimit(int limit)
        {
            dataLimit = limit;
            return true;
        }

        public virtual bool SetElementCount(int count)
        {
            return true;
        }

        public int getLimit()
        {
            return dataLimit;
        }

        public virtual bool Exist()
        {
            return true;
        }

        public virtual DataWrapper Get()
        {
            return null;
        }

        public virtual bool Set(DataWrapper data)
        {
            return true;
        }

        public virtual DataError Store()
        {
            return DataError.NoError;
        }

        public virtual bool Dispose()
        {
            return true;
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later changes on either side are shared;
        /// CsvData.Set copies instead.
        /// </summary>
        public void setData(List<Point> data)
        {
            pointList = data;
        }

        public List<Point> getData()
        {
            return pointList;
        }

        //-----------------------------------------
        //【説明】データ数が上限に達しているか判定する。
        //【戻り値】true:上限到達,false:上限未満
        //-----------------------------------------
        protected bool isDataLimit()
        {
            // True as soon as the count reaches the limit, so a limit of 0 counts as reached even
            // for an empty list.
            return (pointList.Count >= dataLimit);
        }
    };

    //-------------------------------------
    //	CSVデータクラス
    //-------------------------------------
    public class CsvData : BaseData
    {
        //定数
        public enum CSV_ENV_DATAORDER
        {
            series,             //系列
            paralell            //並列
        }

        /// <summary>
        /// dataOrder picks the pattern. When reading, any character of delimiter splits fields, but
        /// only its first character is written between values. elementNum is the number of
        /// coordinates per point.
        /// </summary>
        public struct CSV_ENVIRONMENT
        {
            public CSV_ENV_DATAORDER dataOrder;
            public char[] delimiter;
            public int elementNum;
        }

        //変数
        private CSV_ENVIRONMENT csvEnv;

        //-----------------------------------------
        //【説明】CSV環境の初期値を設定する。
        //-----------------------------------------
        protected override void initialEnvironment()
        {
            // Defaults: series order, comma delimiter, two coordinates per point.
            csvEnv.dataOrder = CSV_ENV_DATAORDER.series;
            csvEnv.delimiter = new char[] { ',' };
            csvEnv.elementNum = 2;
        }

        public void setEnvironment(CSV_ENVIRONMENT env)
        {
            // Replaces all settings at once and, unlike SetElementCount, takes elementNum as
            // given.
            csvEnv = env;
        }

        public void setDelimiter(char[] delimiter)
        {
            // The array itself is stored, not a copy.
            csvEnv.delimiter = delimiter;
        }

        //-----------------------------------------
        //【説明】要素数を設定する。（1～3）
        //【戻り値】true:成功,false:失敗
        //-----------------------------------------
        public override bool SetElementCount(int count)
        {
            bool bRes = false;
            if ((count >= 1) && (count <= 3))
            {
                csvEnv.elementNum = count;
                bRes = true;
            }
            return bRes;
        }

        //-----------------------------------------
        //【説明】データ順に応じたCSVパターンを取得する。
        //-----------------------------------------
        private CsvPtn getCsvPtn()
        {
            // Builds a new pattern object on each call; an order outside the two listed values
            // gives null.
            CsvPtn ptn = null;
            switch (csvEnv.dataOrder)
            {
                case CSV_ENV_DATAORDER.series:
                    ptn = new CsvSeries();
                    break;
                case CSV_ENV_DATAORDER.paralell:
                    ptn = new CsvParallel();
                    break;
            }
            return ptn;
        }

        public override bool SetLocation(string name, string path)
        {
            fileName = getFileName(name, path);
            // getFileName always appends a backslash and the name, so fileName is never empty here
            // and this returns true.
            if (fileName != "")
            {
                return true;
            }
            return false;
        }

        //-----------------------------------------
        //【説明】CSVファイルからデータを読み込む。
        //【戻り値】読込みデータ
        //-----------------------------------------
        public override DataWrapper Get()
        {
            DataWrapper data = new DataWrapper();
            DataError dRes = DataError.NoError;
            // Each call opens the file anew for reading.
            FileAccess file = new FileAccess(fileName, FileAccess.MODE.modeRead);
            if (file.open() == true)
            {
                // pointList is cleared and refilled in place, and on success the wrapper holds
                // that same list, so a later Get on this object clears what an earlier caller
                // received.
                pointList.Clear();
                CsvPtn ptn = getCsvPtn();
                if (ptn != null)
                {
                    // If ptn is null the result stays NoError, and an empty list is returned.
                    dRes = ptn.getData(file, csvEnv.elementNum, csvEnv.delimiter, dataLimit, pointList);
                }
                file.close();
            }
            else
            {
                dRes = DataError.OpenError;
            }
            // On failure the wrapper keeps a null list and the default type Point; only result
            // shows that the read failed.
            if (dRes == DataError.NoError)
            {
                data.Set(pointList);
            }
            data.result = dRes;
            return data;
        }

        public override bool Set(DataWrapper data)
        {
            if ((data != null) && (data.type == DataWrapper.DataType.Point))
            {
                // Takes a copy so the caller's list stays independent; a null wrapper or byte data
                // is refused.
                pointList = ListCopy.Clone(data.GetPointList());
                return true;
            }
            return false;
        }

        //-----------------------------------------
        //【説明】CSVファイルにデータを書き込む。
        //【戻り値】書込み結果
        //-----------------------------------------
        public override DataError Store()
        {
            DataError dRes = DataError.NoError;
            FileAccess file = new FileAccess(fileName, FileAccess.MODE.modeWrite);
            if (file.open() == true)
            {
                CsvPtn ptn = getCsvPtn();
                if (ptn != null)
                {
                    dRes = ptn.setData(file, csvEnv.elementNum, csvEnv.delimiter, dataLimit, pointList);
                }
                file.close();
            }
            else
            {
                dRes = DataError.OpenError;
            }
            return dRes;
        }

        public override bool Exist()
        {
            return FileAccess.exist(fileName);
        }

        public override bool Dispose()
        {
            // Deletes the file; returns false if it does not exist or the delete throws.
            return FileAccess.dispose(fileName);
        }
    };

}

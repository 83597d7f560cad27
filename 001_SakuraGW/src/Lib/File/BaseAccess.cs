/*
 * Gives text and binary files one line-oriented interface built around a shared string buffer: a
 * reader fills buffer on each readLine, and a writer sends buffer on each writeLine. FileReader
 * and FileWriter wrap StreamReader and StreamWriter, while FileBinaryReader and FileBinaryWriter
 * wrap a FileStream with a BinaryReader or BinaryWriter created per call. Calls must go open, then
 * any number of readLine or writeLine, then close. Before a successful open the stream is null and
 * every read or write returns false. Failures are reported as false rather than thrown, and close
 * always returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Sakura.GW.Lib.File
{
    //-------------------------------------
    //
    //-------------------------------------
    public class BaseAccess
    {
        //------------------------------------
        //【説明】入出力バッファ
        private string strBuff;
        /// <summary>
        /// readLine in the subclasses writes this and writeLine reads it, so a caller copies its
        /// text here before writeLine and takes it from here after a true readLine; it is null
        /// until first set.
        /// </summary>
        public string buffer{
            get{return strBuff;}
            set{strBuff=value;}
        }

        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        public virtual bool open(string fileName)
        {
            // The base versions do no I/O and report success, so a plain BaseAccess accepts every
            // call.
            return (true);
        }
        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        public virtual bool close()
        {
            return (true);
        }
        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        public virtual bool readLine()
        {
            return (true);
        }
        //-----------------------------------------
        //【説明】空の派生クラス
        //-----------------------------------------
        public virtual bool writeLine()
        {
            return (true);
        }
    }

    //-------------------------------------
    //
    //-------------------------------------
    public class FileReader : BaseAccess
    {
        //------------------------------------
        //【説明】入出力ストリーム
        private StreamReader stream;

        //-----------------------------------------
        //【説明】変数を初期化する。
        //-----------------------------------------
        public FileReader()
        {
            stream = null;      //streamクリア
        }

        //-----------------------------------------
        //【説明】対象ファイルの指定とオープンを行う。
        //【戻り値】オープン結果
        //-----------------------------------------
        public override bool open(string fileName)
        {
            // bRes starts true and is cleared only by an exception from the StreamReader
            // constructor, such as a missing file or an empty path; on failure stream keeps its
            // previous value.
            bool bRes =true;
            try
            {
                // Any exception while opening is reported only as false.
                stream=new StreamReader(fileName);
            }
            catch (Exception)
            {
                bRes = false;
            }
            return (bRes);
        }

        //-----------------------------------------
        //【説明】クローズ処理
        //【戻り値】クローズ結果
        //-----------------------------------------
        public override bool close()
        {
            // The null check covers close being called when open failed or was never called.
            if (stream != null)
            {
                try
                {
                    stream.Close();
                }
                catch (Exception )
                {
                    //既に閉じられていた場合は例外が発生するがそのまま無視する
                }
            }

            // Always true, even when Close threw, so callers cannot tell a failed close. stream is
            // not reset, so a readLine after close throws inside its try and returns false.
            return (true);
        }
        
        //-----------------------------------------
        //【説明】一行読みこみ
        //【備考】読み込んだ文字列がNULLの場合は何もしない。
        //【戻り値】読み込み結果
        //-----------------------------------------
        public override bool readLine()
        {
            // Stays false when no file is open, at end of file or on a read error, so false alone
            // does not tell these apart.
            bool bRes=false;
            if (stream != null)
            {
                try
                {
                    // Peek returning below zero means end of stream, so readLine returns false and
                    // buffer keeps its previous content.
                    if (stream.Peek() >= 0)
                    {
                        // ReadLine drops the line terminator, so a file holding "a\r\nb" gives
                        // "a", then "b", then false.
                        buffer = stream.ReadLine();
                        bRes = true;
                    }
                }
                catch (Exception)
                {
                    //読み込みでエラーが発生しても無視
                }
            }

            return (bRes);
        }
    };

    //-------------------------------------
    //
    //-------------------------------------
    public class FileWriter : BaseAccess
    {
        //------------------------------------
        //【説明】入出力ストリーム
        private StreamWriter stream;

        //-----------------------------------------
        //【説明】変数を初期化する。
        //-----------------------------------------
        public FileWriter()
        {
            stream = null;      //streamクリア
        }

        //-----------------------------------------
        //【説明】対象ファイルの指定とオープンを行う。
        //【備考】FileMode = Create ,すなわち新規作成
        //【戻り値】オープン結果
        //-----------------------------------------
        public override bool open(string fileName)
        {
            // The StreamWriter(string) constructor writes UTF-8 without a byte order mark; any
            // exception, such as a missing folder, gives false.
            bool bRes = true;
            try
            {
                // StreamWriter creates the file or overwrites an existing one.
                stream = new StreamWriter(fileName);
            }
            catch (Exception)
            {
                bRes = false;
            }
            return (bRes);
        }

        //-----------------------------------------
        //【説明】クローズ処理
        //【戻り値】クローズ結果
        //-----------------------------------------
        public override bool close()
        {
            if (stream != null)
            {
                try
                {
                    stream.Close();
                }
                catch (Exception)
                {
                    //既に閉じられていた場合は例外が発生するがそのまま無視する
                }
            }

            return (true);
        }
      
        //-----------------------------------------
        //【説明】対象ファイルへのテキスト書き込み。
        //【戻り値】書き込み結果
        //-----------------------------------------
        public override bool writeLine()
        {
            bool bRes = false;
            if (stream != null)
            {
                try
                {
                    // WriteLine appends Environment.NewLine; a null buffer writes only the line
                    // break.
                    stream.WriteLine(buffer);
                    // Each line is flushed immediately, so everything written before a failure is
                    // already on disk.
                    stream.Flush();
                    bRes = true;
                }
                catch (Exception)
                {
                }
            }

            // Any exception from WriteLine or Flush, such as a full disk, is swallowed and
            // reported as false.
            return (bRes);
        }
    };
    
    //-------------------------------------
    //
    //-------------------------------------
    public class FileBinaryReader : BaseAccess
    {
        //------------------------------------
        //【説明】入出力ストリーム
        private FileStream stream;

        //-----------------------------------------
        //【説明】変数を初期化する。
        //-----------------------------------------
        public FileBinaryReader()
        {
            stream = null;      //streamクリア
        }

        //-----------------------------------------
        //【説明】対象ファイルの指定とオープンを行う。
        //【戻り値】オープン結果
        //-----------------------------------------
        public override bool open(string fileName)
        {
            bool bRes = true;
            try
            {
                // FileMode.Open requires the file to exist, and this constructor opens it for
                // reading and writing, so a missing or read-only file gives false.
                stream = new FileStream(fileName, FileMode.Open);
            }
            catch (Exception)
            {
                bRes = false;
            }
            return (bRes);
        }

        //-----------------------------------------
        //【説明】クローズ処理
        //【戻り値】クローズ結果
        //-----------------------------------------
        public override bool close()
        {
            if (stream != null)
            {
                try
                {
                    stream.Close();
                }
                catch (Exception )
                {
                    //既に閉じられていた場合は例外が発生するがそのまま無視する
                }
            }

            return (true);
        }

        //-----------------------------------------
        //【説明】ファイル全体をバイト列として読みこむ。
        //【戻り値】読み込み結果
        //-----------------------------------------
        public override bool readLine()
        {
            bool bRes = false;
            if (stream != null)
            {
                // The BinaryReader is left undisposed; disposing it would also close stream, which
                // close() owns.
                BinaryReader reader = new BinaryReader(stream);
                if(reader != null)
                {
                    // The cast limits a single read to int.MaxValue bytes.
                    int len = (int)(stream.Length);
                    List<byte> readDat = new List<byte>();
                    try
                    {
                        // ReadBytes starts at the stream's current position. The first call reads
                        // the whole file and leaves the position at the end, so a later call gets
                        // no bytes.
                        readDat.AddRange(reader.ReadBytes(len));
                        buffer = byteArrayToString(readDat.ToArray());
                        bRes = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return (bRes);
        }

        //-----------------------------------------
        //【説明】バイトデータを文字列へ変換
        //【備考】未実装関数
        //【戻り値】バイトデータ文字列
        //-----------------------------------------
        private string byteArrayToString(byte[] data)
        {
            string val = "";

            return val;
        }

    }

    //-------------------------------------
    //
    //-------------------------------------
    public class FileBinaryWriter : BaseAccess
    {
        //------------------------------------
        //【説明】入出力ストリーム
        private FileStream stream;

        //-----------------------------------------
        //【説明】変数を初期化する。
        //-----------------------------------------
        public FileBinaryWriter()
        {
            stream = null;      //streamクリア
        }

        //-----------------------------------------
        //【説明】対象ファイルの指定とオープンを行う。
        //【備考】FileMode = Create ,すなわち新規作成
        //【戻り値】オープン結果
        //-----------------------------------------
        public override bool open(string fileName)
        {
            bool bRes = true;
            try
            {
                // FileMode.Create makes a new file or truncates an existing one to zero length; a
                // missing folder or denied access gives false.
                stream = new FileStream(fileName, FileMode.Create);
            }
            catch (Exception)
            {
                bRes = false;
            }
            return (bRes);
        }

        //-----------------------------------------
        //【説明】クローズ処理
        //【戻り値】クローズ結果
        //-----------------------------------------
        public override bool close()
        {
            if (stream != null)
            {
                try
                {
                    stream.Close();
                }
                catch (Exception)
                {
                    //既に閉じられていた場合は例外が発生するがそのまま無視する
                }
            }

            return (true);
        }

        //-----------------------------------------
        //【説明】対象ファイルへのバイナリ書き込み。
        //【戻り値】書き込み結果
        //-----------------------------------------
        public override bool writeLine()
        {
            bool bRes = false;
            if (stream != null)
            {
                // A new BinaryWriter is made per call over the same stream and is not disposed, so
                // stream stays open for the next writeLine and for close.
                BinaryWriter writer = new BinaryWriter(stream);
                if (writer != null)
                {
                    byte[] writeDat = toByteArray();
                    try
                    {
                        // Write(byte[]) puts the bytes as they are, with no length prefix. Unlike
                        // FileWriter there is no Flush, so FileStream may hold them until close.
                        writer.Write(writeDat);
                        bRes = true;
                    }
                    catch (Exception)
                    {
                        
                    }
                }
            }

            return (bRes);
        }

        //-----------------------------------------
        //【説明】文字列をバイト列変換
        //【備考】未実装関数
        //【戻り値】バイト列文字列
        //-----------------------------------------
        private byte[] toByteArray()
        {
            string val = buffer;
            int len = val.Length;
            byte[] data = new byte[len];
            return data;
        }
    };

}

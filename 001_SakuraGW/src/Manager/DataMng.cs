/*
 * Keeps an in-memory list of DataInfo entries and serves data commands that arrive as Process
 * messages: doProcess takes a DataMngCommand payload, runs it through doCommand, and sends a
 * success flag and an ErrorID back to the sender. doCommand walks the command's DataInfo entries
 * and loads, saves, erases, looks up, registers or drops each one, depending on the command. File
 * work goes through a library chosen by file type in getDataLib, and list work goes through
 * findData-based helpers. Library results arrive as DataError and are turned into ErrorID by
 * convErrorID. The list is private, so entries enter only through loadData and setData and leave
 * only through removeData.
 */
using System;
using System.Collections.Generic;
using Sakura.GW.Lib;
using Sakura.GW.Lib.Data;

namespace Sakura.GW.Manager
{
    /// <summary>
    /// データ管理クラス
    /// </summary>
    public class DataMng : CommonMng
    {
        #region 定数
        /// <summary>
        /// 上限サイズ（KByte単位）
        /// </summary>
        private const int LIMIT_SIZE = 1000;

        #endregion 定数

        #region メンバ変数

        /// <summary>
        /// 管理下リスト
        /// </summary>
        private List<DataInfo> dataList;

        /// <summary>
        /// データ管理依頼内容
        /// </summary>
        private DataMngCommand ReqComm;

        #endregion メンバ変数

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="receiveQueue">受信キュー</param>
        public DataMng(MsgQueue receiveQueue)
            : base("DataMng", receiveQueue)
        {
            // The managed list starts empty; entries appear only through the load, get, save and
            // set commands.
            this.dataList = new List<DataInfo>();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="receiveQueue">受信キュー</param>
        /// <param name="LogQueue">ログキュー</param>
        public DataMng(MsgQueue receiveQueue, MsgQueue LogQueue)
            : base("DataMng", receiveQueue, LogQueue)
        {
            // Same empty start as the single-queue constructor; only the base receives the extra
            // log queue.
            this.dataList = new List<DataInfo>();
        }

        #endregion コンストラクタ

        #region メンバ関数
        #region オーバーライドメンバ

        /// <summary>
        /// 受信メッセージ処理
        /// </summary>
        /// <param name="msg">処理対象メッセージ</param>
        protected internal override void doProcess(Message msg)
        {
            Message.MessageId id = msg.MsgId;

            // Only command messages are handled; any other message id is ignored and gets no
            // response.
            if (Message.isCommand(id))
            {
                Message.CommandId comId = msg.commId;
                // Process is the only command served; any other command id falls to default and
                // gets no response.
                switch (comId)
                {
                    case Message.CommandId.Process:

                        // A DataMngCommand payload replaces the stored request, while a null or
                        // other payload leaves ReqComm as it was. A Process message without a
                        // command payload therefore reruns the last stored request, and before any
                        // request has arrived it gets no response.
                        object obj = msg.getPayload();
                        if (obj != null)
                        {
                            if (obj is DataMngCommand)
                            {
                                this.ReqComm = (DataMngCommand)obj;
                            }
                        }

                        // 継続データが処理対象かを判定する
                        if (this.ReqComm != null)
                        {
                            // 継続データ処理
                            ErrorID eReturn;
                            // bRes is true only when doCommand returns NoError; the ErrorID goes
                            // out with it so the sender can tell which failure occurred.
                            bool bRes = false;

                            eReturn = doCommand(ReqComm);
                            if (eReturn == ErrorID.NoError)
                            {
                                bRes = true;
                            }
                            // The reply goes to the message's source id under the Process command,
                            // with no payload.
                            sendResponseMessage(msg.SrcId, Message.CommandId.Process, bRes, eReturn, null);
                        }

                        break;
                    default:
                        break;
                }
            }
        }

        #endregion オーバーライドメンバ

        #region ローカルメンバ
        /// <summary>
        /// コマンド実行
        /// </summary>
        /// <param name="request">リクエスト</param>
        /// <returns>実行結果</returns>
        private ErrorID doCommand(DataMngCommand request)
        {
            // dataInfos stays null unless the request carries a list.
            List<DataInfo> dataInfos = null;
            ErrorID eReturn = ErrorID.NoError;
            // リクエストから、コマンドを抽出
            if (request != null)
            {
                if (request.dataInfos != null)
                {
                    dataInfos = request.dataInfos;
                }
            }
            DataMngCommand.CommID command = request.commandID;
            // リクエストより、指定された処理を実行
            switch (command)
            {
                // LoadData first drops any registered match, so the append in loadData leaves a
                // single entry for it. Only File entries are read, Row entries count as success
                // without a read, and any other data type sets NotSupportDataType.
                case DataMngCommand.CommID.LoadData:
                    // In every command except DisposeData, only entries whose getUsing() is true
                    // take part.
                    foreach (DataInfo dat in dataInfos)
                    {
                        if (dat.getUsing())
                        {
                            if (dat.getDataType() == DATATYPE.File)
                            {
                                this.removeData(dat);
                                eReturn = convErrorID(loadData(dat));
                                // break leaves the foreach, so entries after the first failure are
                                // not processed while earlier ones keep their effect, and eReturn
                                // holds that failure.
                                if (eReturn != ErrorID.NoError) break;
                            }
                            else if (dat.getDataType() == DATATYPE.Row)
                            {

                                eReturn = ErrorID.NoError;
                            }
                            else
                            {
                                // No break follows, so the loop goes on and a later entry's result
                                // replaces this code.
                                eReturn = ErrorID.NotSupportDataType;
                            }
                        }
                    }
                    break;
                case DataMngCommand.CommID.SaveData:
                    foreach (DataInfo dat in dataInfos)
                    {
                        if (dat.getUsing())
                        {
                            // The list is updated only after Store succeeds, through setData,
                            // which replaces a matching entry or appends a new one.
                            eReturn = convErrorID(saveData(dat));
                            if (eReturn != ErrorID.NoError) break;

                            // 管理下リストに格納する
                            setData(dat);
                        }
                    }
                    break;
                case DataMngCommand.CommID.EraseData:
                    foreach (DataInfo dat in dataInfos)
                    {
                        if (dat.getUsing())
                        {
                            // The registered entry is dropped only after the library's Dispose has
                            // succeeded.
                            eReturn = convErrorID(eraseData(dat));
                            if (eReturn != ErrorID.NoError) break;

                            // 管理下リストから削除する
                            this.removeData(dat);
                        }
                    }
                    break;
                case DataMngCommand.CommID.GetData:
                    // 指定されたファイルを読み込んで、取得してくる
                    foreach (DataInfo dat in dataInfos)
                    {
                        if (dat.getUsing())
                        {
                            // getData reads only entries that are not registered yet, so a
                            // registered entry is not read from its file again.
                            eReturn = convErrorID(getData(dat));
                            if (eReturn != ErrorID.NoError) break;
                        }
                    }
                    break;
                case DataMngCommand.CommID.SetData:
                    // 指定されたデータを、管理下リストで管理する。
                    foreach (DataInfo dat in dataInfos)
                    {
                        if (dat.getUsing())
                        {
                            // setData always returns NoError, so every entry in use gets
                            // registered and this break is never taken.
                            eReturn = convErrorID(setData(dat));
                            if (eReturn != ErrorID.NoError) break;
                        }
                    }
                    break;
                case DataMngCommand.CommID.DisposeData:
                    foreach (DataInfo dat in dataInfos)
                    {
                        // DisposeData ignores getUsing and only removes the registered match of
                        // each entry; no file is touched. removeData always reports NoError, so
                        // this case always ends in NoError.
                        eReturn = convErrorID(this.removeData(dat));
                    }
                    break;
                default:
                    // ここにきたらプログラムがおかしい
                    eReturn = ErrorID.NotSupportCommand;
                    // The command id is logged so an unhandled value can be seen.
                    loggingStrFmt("command[{0}]は、処理対象外のコマンドです。", request.commandID.ToString());
                    break;
            }
            // If no entry is in use, the result stays NoError.
            return eReturn;
        }

        /// <summary>
        /// データ管理コマンドを生成する
        /// </summary>
        /// <param name="command">コマンド名</param>
        /// <param name="infos">処理対象データ</param>
        /// <returns>リクエストのインスタンス</returns>
        public object makeCommand(DataMngCommand.CommID command, List<DataInfo> infos)
        {
            // The new instance is what doProcess accepts as a Process payload.
            return new DataMngCommand(command, infos);
        }
        
        /// <summary>
        /// データライブラリへの参照を取得する
        /// </summary>
        /// <param name="type">データのフォーマット</param>
        /// <returns>引数に対応するデータライブラリへの参照</returns>
        private Sakura.GW.Lib.Data.BaseData getDataLib(FILETYPE type)
        {
            // A new library instance is made on each call, so no reader or writer state carries
            // over between commands.
            Sakura.GW.Lib.Data.BaseData lib = null;
            switch (type)
            {
                case FILETYPE.CSV:
                    lib = new Sakura.GW.Lib.Data.CsvData();
                    break;
                // 独自クラス追加する場合は、必要数分追加登録
                case FILETYPE.Other:
                    // Other yields null without a log message, and callers turn a null library
                    // into an error.
                    break;
                default:
                    // Unlisted file types are logged and also yield null.
                    loggingStrFmt("filetype[{0}]は、処理対象外のファイル種別です。", type.ToString());
                    break;
            }
            return lib;
        }

        /// <summary>
        /// eDataErrorをeErrorIDに変換する
        /// </summary>
        /// <param name="eDatErr">処理対象のエラーコード</param>
        /// <returns>変換結果</returns>
        private ErrorID convErrorID(DataError eDatErr)
        {
            ErrorID eRetID = ErrorID.NoError;
            // Each DataError maps to one ErrorID; for example TimeoutError is folded into
            // ReadFileError, so callers cannot tell a timeout from a read failure.
            switch (eDatErr)
            {
                case DataError.NoError:
                    eRetID = ErrorID.NoError;
                    break;
                case DataError.OpenError:
                    eRetID = ErrorID.OpenFileError;
                    break;
                case DataError.ReadError:
                    eRetID = ErrorID.ReadFileError;
                    break;
                case DataError.WriteError:
                    eRetID = ErrorID.WriteFileError;
                    break;
                case DataError.FormatError:
                    eRetID = ErrorID.DataFormatError;
                    break;
                case DataError.TimeoutError:
                    eRetID = ErrorID.ReadFileError;
                    break;
                case DataError.CreateError:
                    eRetID = ErrorID.CreateFileError;
                    break;
                case DataError.DeleteError:
                    eRetID = ErrorID.DeleteFileError;
                    break;
                case DataError.LimitError:
                    eRetID = ErrorID.DataLimitError;
                    break;
                case DataError.InternalError:
                    eRetID = ErrorID.InternalError;
                    break;
                case DataError.FileTypeError:
                    eRetID = ErrorID.UnknownFileType;
                    break;
                // Any DataError value not listed above becomes InternalError.
                default:
                    eRetID = ErrorID.InternalError;
                    break;
            }
            return eRetID;
        }

        /// <summary>
        /// データロード処理
        /// </summary>
        /// <param name="data">処理対象インスタンス</param>
        /// <returns>データロードエラーID</returns>
        private DataError loadData(DataInfo data)
        {
            // err stays NoError unless one of the steps below sets it.
            DataWrapper wrapper = null;
            DataError err = DataError.NoError;
            String filename;
            String path;
            // getFile fills the file name and path that the library uses as its location.
            data.getFile(out filename, out path);

            // データのインスタンスは引数の種別から選択する
            IDataAccess instDAC = getDataLib(data.getFileType());

            if (instDAC != null)
            {
                // Location, size limit and element count are set before Get, so the read runs with
                // them.
                instDAC.SetLocation(filename, path);

                // LIMIT_SIZE is 1000, which by its comment is an upper size of 1000 KB handed to
                // the library.
                instDAC.SetLimit(LIMIT_SIZE);

                // For example, ELEMENTTYPE.Three sets 3 elements and ELEMENTTYPE.One sets 1.
                instDAC.SetElementCount(getElementCount(data.getElementType()));

                // データを流し込む
                wrapper = instDAC.Get();

                if (wrapper != null)
                {
                    // データ読み込みで成功した場合：座標データオブジェクトを返した場合
                    if (wrapper.type == DataWrapper.DataType.Point)
                    {
                        if (wrapper.result == DataError.NoError)
                        {
                            // A successful result without a point list is still treated as
                            // InternalError.
                            if (wrapper.GetPointList() == null)
                            {
                                err = DataError.InternalError;
                            }
                            else
                            {
                                // An existing point list is emptied and refilled, while a null one
                                // is replaced by a new list holding the wrapper's points.
                                if (data.getPoint() != null)
                                {
                                    data.getPoint().Clear();
                                    data.getPoint().AddRange(wrapper.GetPointList());
                                }
                                else
                                {
                                    data.setPoint(new List<Point>(wrapper.GetPointList()));
                                }
                                // addDataInfo appends without checking for a match; LoadData
                                // removes the old match first, and getData calls this only when no
                                // match exists.
                                addDataInfo(data);
                                
                            }
                        }
                        else
                        {
                            // The library's own error is passed up unchanged for convErrorID to
                            // map.
                            err = wrapper.result;
                        }
                    }
                }
                else
                {
                    // A null wrapper is logged with the file name and path and reported as
                    // InternalError.
                    err = DataError.InternalError;
                    loggingStrFmt("データ読み込み処理に失敗しました。：[{0}][{1}]", filename, path);
                }
            }
            else
            {
                loggingStrFmt("未対応フォーマットが指定されました。{0}", data.getFileType().ToString());
                // A file type without a library is logged and reported as FileTypeError.
                err = DataError.FileTypeError;
            }
            return err;
        }

        /// <summary>
        /// 管理対象の要素数の取得
        /// </summary>
        /// <param name="type">コビンの要素数</param>
        /// <returns>要素数</returns>
        private int getElementCount(ELEMENTTYPE type)
        {
            // 2 is the result for any type other than One, Two or Three.
            int count = 2;
            switch (type) 
            {
                case ELEMENTTYPE.One:
                    count = 1;
                    break;
                case ELEMENTTYPE.Two:
                    count = 2;
                    break;
                case ELEMENTTYPE.Three:
                    count = 3;
                    break;
            }
            return count;
        }

        /// <summary>
        /// データ書き込み
        /// </summary>
        /// <param name="data">書き込み対象データ</param>
        /// <returns>書き込み結果エラーID</returns>
        private DataError saveData(DataInfo data)
        {
            DataError err = DataError.NoError;
            string filename;
            string path;
            data.getFile(out filename, out path);

            // データのインスタンスは引数の種別から選択する
            Sakura.GW.Lib.Data.BaseData inst = getDataLib(data.getFileType());

            // With no library for the file type, nothing is written and FileTypeError is
            // returned, as loadData does.
            if (inst != null)
            {
                inst.SetLocation(filename, path);
                // The entry's current points are handed to the library before Store writes them.
                inst.setData(data.getPoint());
                err = inst.Store();
                if (err != DataError.NoError)
                {
                    // Only failures are logged, with the file name and path.
                    loggingStrFmt("データ書き込み処理に失敗しました。：[{0}][{1}]", filename, path);
                }
            }
            else
            {
                err = DataError.FileTypeError;
            }
            return err;
        }

        /// <summary>
        /// データ消去処理
        /// </summary>
        /// <param name="data">処理対象データ</param>
        /// <returns>処理結果エラーID</returns>
        private DataError eraseData(DataInfo data)
        {
            DataError err = DataError.NoError;
            string filename;
            string path;
            data.getFile(out filename, out path);

            // Erasing works on the file through the library; removing the list entry is left to
            // the caller.
            Sakura.GW.Lib.Data.BaseData inst = getDataLib(data.getFileType());

            if (inst != null)
            {
                // A false result is reported as DeleteError.
                inst.SetLocation(filename, path);
                if (inst.Dispose() == false)
                {
                    err = DataError.DeleteError;
                }
            }
            else
            {
                // A missing library gives FormatError here, which maps to DataFormatError, whereas
                // load and save report FileTypeError.
                err = DataError.FormatError;
            }

            return err;
        }

        /// <summary>
        /// 指定したデータが管理下にあるかを調べ、
        /// 管理下でない場合は、指定されたフォーマットのメソッドを使い、取得してくる
        /// </summary>
        /// <param name="data">ファイルが格納されているパス＋ファイルネーム＋ファイルタイプを指定</param>
        /// <returns>処理結果</returns>
        private DataError getData(DataInfo data)
        {
            DataError err = DataError.NoError;

            // Registered entries are matched by DataInfo.compare through findData; on a match err
            // stays NoError and the passed data is left unchanged, with no reload.
            DataInfo findData = getDataInfo(data);
            // データ管理下にあるかを調べる
            if (findData != null)
            {
                // データ管理下であった場合
            }
            else
            {// 管理下でない場合は、指定されたフォーマットのメソッドを使い、取得してくる
                // loadData registers the entry on success, so a second GetData for it finds the
                // match and skips the file.
                err = loadData(data);
                if (err != DataError.NoError)
                {
                    // データ取得に失敗した場合
                    return err;
                }
            }
            return err;
        }

        /// <summary>
        /// データのセットリストに登録する
        /// </summary>
        /// <param name="data">登録するデータ</param>
        /// <returns>処理結果</returns>
        private DataError setData(DataInfo data)
        {
            // setDataInfo puts the new object in place of the first match and it is appended only
            // when no match exists, so repeated saves or sets of a matching entry keep one list
            // slot.
            if (setDataInfo(data) == false)
            {
                addDataInfo(data);
            }
            return DataError.NoError;
        }

        /// <summary>
        /// データの登録
        /// </summary>
        /// <param name="data">登録対象のデータ</param>
        /// <returns>登録結果</returns>
        private bool addDataInfo(DataInfo data)
        {
            // There is no duplicate check here; callers first remove a match or look for one.
            dataList.Add(data);
            return true;
        }

        /// <summary>
        /// 対象データの取得
        /// </summary>
        /// <param name="data">取得対象データ</param>
        /// <returns>対象データ</returns>
        private DataInfo getDataInfo(DataInfo data)
        {
            DataInfo res = null;

            // The registered object is returned, not the argument, or null when findData finds
            // nothing.
            int idx = findData(data);

            if (idx >= 0)
            {
                res = dataList[idx];
            }

            return res;
        }

        /// <summary>
        /// 対象データの更新
        /// </summary>
        /// <param name="data">更新対象データ</param>
        /// <returns>更新結果</returns>
        private bool setDataInfo(DataInfo data)
        {
            bool bRes = false;

            int idx = findData(data);
            if (idx >= 0)
            {
                // The stored object is swapped for the argument, so later lookups return the new
                // instance.
                dataList[idx] = data;
                bRes = true;
            }
            return bRes;
        }

        /// <summary>
        /// 対象データが登録されているかを検索
        /// </summary>
        /// <param name="data">検索対象データ</param>
        /// <returns>対象データが登録されている場合はインデックスを、それ以外はマイナス値</returns>
        private int findData(DataInfo data)
        {
            // A null argument or an empty list gives -1.
            int iFind = -1;

            if (data != null)
            {
                int iCnt = dataList.Count;
                // The scan is linear and stops at the first stored entry that accepts the
                // argument.
                for (int iLp = 0; iLp < iCnt; iLp++)
                {
                    // compare is called on the stored entry, with the argument as its parameter.
                    if (dataList[iLp].compare(data))
                    {
                        iFind = iLp;
                        break;
                    }
                }
            }
            return iFind;
        }

        /// <summary>
        /// データのセットリストから削除する
        /// </summary>
        /// <param name="data">削除対象データ</param>
        /// <returns>削除結果</returns>
        private DataError removeData(DataInfo data)
        {
            // Only the first match is removed. A missing match still returns NoError, so
            // DisposeData and LoadData never fail at this step.
            int idx = findData(data);
            if (idx >= 0)
            {
                this.dataList.RemoveAt(idx);
            }
            return DataError.NoError;
        }

        #endregion ローカルメンバ
        #endregion メンバ関数
    }
}

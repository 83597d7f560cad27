/*
 * Worker-thread message passing: each BaseMng owns a MsgQueue as its inbox and runs a loop on its
 * own thread. The loop initializes, waits for a message or the queue's exit event, passes each
 * message to doProcess, and cleans up in endProc. Managers form a tree: a parent records each
 * child's thread and queue with setChildInfo. Stopping a parent posts Terminate commands to its
 * children and joins their threads before the parent stops itself. Message packs a command or
 * response code into one 32-bit id and may carry any object as payload. LoggingMng appends
 * timestamped lines to a text file, fed by CommonMng.loggingStr, which wraps text in a
 * LoggingMngComm payload sent as a Process command.
 */
#region "using"
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using Sakura.GW.Lib;
using System.Security.Permissions;
#endregion

namespace Sakura.GW.Manager
{
    #region "LoggingMngComm"
    /// <summary>
    /// LoggingMngにロギング情報送信用のクラス
    /// </summary>
    public class LoggingMngComm
    {
        /// <summary>
        /// Kind of data held; every add call sets it to its own kind, and dump drains only the
        /// queue that matches the current value.
        /// </summary>
        public enum CommId
        {
            None = 0,
            StringLogging = 1,
            NumberLogging = 2,
            BinaryLogging = 3,
        }
        /// <summary>
        /// CommandId
        /// </summary>
        public CommId CommandId;
        /// <summary>
        /// Log情報
        /// </summary>
        private Queue<string> StrLog;
        /// <summary>
        /// One queue per value kind; values of a kind come back out in the order they were added.
        /// </summary>
        private Queue<double> DblLog;
        private Queue<byte> ByteLog;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingMngComm()
        {
            // With None, dump matches no case and returns an empty string.
            CommandId = CommId.None;
            StrLog = new Queue<string>();
            DblLog = new Queue<double>();
            ByteLog = new Queue<byte>();
        }

        #region "ある特定のデータ形式をQueueへ設定する"
        /// <summary>
        /// 文字列を設定する
        /// </summary>
        /// <param name="str"></param>
        public void addString(string str)
        {
            CommandId = CommId.StringLogging;
            StrLog.Enqueue(str);
        }
        /// <summary>
        /// 実数を設定する
        /// </summary>
        /// <param name="val"></param>
        public void addDouble(double val)
        {
            CommandId = CommId.NumberLogging;
            DblLog.Enqueue(val);
        }
        /// <summary>
        /// バイナリを設定する
        /// </summary>
        /// <param name="val"></param>
        public void addByte(byte val)
        {
            CommandId = CommId.BinaryLogging;
            ByteLog.Enqueue(val);
        }
        /// <summary>
        /// バッファの内容をStringにして返す
        /// </summary>
        /// <returns></returns>
        public string dump()
        {
            // Values are joined with no separator, so addDouble(1.5) then addDouble(2) dumps as
            // "1.52" (the decimal separator follows the current culture).
            string vstr = "";
            switch (CommandId)
            {
                case CommId.StringLogging:
                    // Draining empties the queue, so a second dump of the same object returns an
                    // empty string.
                    while (StrLog.Count > 0)
                    {
                        vstr += StrLog.Dequeue();
                    }
                    break;
                case CommId.NumberLogging:
                    while (DblLog.Count > 0)
                    {
                        vstr += DblLog.Dequeue().ToString();
                    }
                    break;
                case CommId.BinaryLogging:
                    while (ByteLog.Count > 0)
                    {
                        // Bytes print as decimal numbers, not hex: 0x0A followed by 0xFF yields
                        // "10255".
                        vstr += ByteLog.Dequeue().ToString();
                    }
                    break;
            }
            return vstr;
        }
        #endregion
    }
    #endregion
    #region "Manager"
    #region BaseMng
    /// <summary>
    /// メッセージのやり取りをするクラス
    /// </summary>
    public class BaseMng
    {
        /// <summary>
        /// localQueue is this manager's inbox, created in the constructor with the manager's ID as
        /// owner; masterQueue is only sent to, through sendQueueMaster.
        /// </summary>
        private MsgQueue localQueue;
        private MsgQueue masterQueue;
        private Thread myThread;
        private string classID = "Base";
        /// <summary>
        /// Keyed by the ID given to setChildInfo; searchMsgQueue looks children up by this key, and
        /// stopThread and endProc walk it to shut children down.
        /// </summary>
        private Dictionary<string, childMngInfo> childInfo = new Dictionary<string, childMngInfo>();

        /// <summary>
        /// Process状態の取得
        /// </summary>
        public ManagerStatus status { get; private set; }
        /// <summary>
        /// 識別子の取得
        /// </summary>
        public string ID { get { return classID; } }
        /// <summary>
        /// Other managers post to this manager by sending on this queue.
        /// </summary>
        public MsgQueue receiveQueue { get { return localQueue; } }
        public MsgQueue sendQueueMaster { get { return masterQueue; } set { masterQueue = value; } }
        /// <summary>
        /// ChildInfoの登録
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="thHandle"></param>
        public bool setChildInfo(string ID, Thread thHandle, MsgQueue msg)
        {
            // Registration is refused once shutdown has started, and a duplicate ID returns false
            // instead of replacing the existing entry, which Dictionary.Add would otherwise throw
            // on.
            if ((status != ManagerStatus.Terminated ) && (status != ManagerStatus.Terminating) &&(false == childInfo.ContainsKey(ID)))
            {
                childMngInfo child_info = new childMngInfo();
                child_info.threadHandle = thHandle;
                child_info.msgQueue = msg;
                childInfo.Add(ID, child_info);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 指定したIDのChildInfoの取得
        /// </summary>
        /// <returns></returns>
        public childMngInfo getChildInfo(string ID)
        {
            childMngInfo child_info;

            // Returns null for an unknown ID, which searchMsgQueue treats as no route.
            if (childInfo.ContainsKey(ID))
            {
                if (childInfo.TryGetValue(ID, out child_info))
                {
                    return child_info;
                }
            }
            return null;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ID">識別文字列</param>
        /// <param name="MasterQueue">送信メッセージキュー</param>
        public BaseMng(string ID, MsgQueue MasterQueue)
        {
            // The ID names the worker thread and the inbox, and is the SrcId stamped on messages
            // this manager sends.
            classID = ID;
            localQueue = new MsgQueue(ID);
            masterQueue = MasterQueue;
            // NotInitialize stays until the worker thread enters ThreadRun.
            status = ManagerStatus.NotInitialize;
        }
        /// <summary>
        /// スレッドの起動
        /// </summary>
        /// <returns>起動したスレッド</returns>
        public virtual Thread startThread()
        {
            // Each call creates and starts a new thread; myThread then refers to the latest one,
            // which is the one stopThread joins.
            myThread = new Thread(new ThreadStart(ThreadRun));
            if (myThread != null)
            {
                // The thread name is the ID plus "_Worker", e.g. "LoggingMng0_Worker".
                myThread.Name = classID + "_Worker";
                myThread.Start();
            }
            return myThread;
        }
        /// <summary>
        /// スレッドの停止
        /// </summary>
        public virtual void stopThread()
        {
            // Does nothing when the thread was never started or has already ended.
            if ((myThread != null) && (myThread.IsAlive))
            {
                int Timeout = 0;
                // Polls every 100 ms while initialize is still running, giving up after just over
                // 300 polls (roughly 30 seconds) and continuing the shutdown anyway.
                while (status == ManagerStatus.Initializing)
                {
                    Thread.Sleep(100);
                    Timeout++;
                    if (Timeout > 300) break;
                }
                // Any exception during shutdown, including one from a Join, is caught and ignored,
                // so stopThread returns without reporting it.
                try
                {
                    // まず子供を全部停止しに行く// 
                    foreach (KeyValuePair<string, childMngInfo> entry in childInfo)
                    {
                        // Every child is told to terminate before any is joined, so they can wind
                        // down in parallel rather than one after another.
                        if (entry.Value != null)
                        {
                            MsgQueue childQueue = entry.Value.msgQueue;
                            if (childQueue != null)
                            {
                                // The Terminate command goes on the child's own queue, addressed
                                // to that queue's ownerID.
                                childQueue.sendMessage(classID, childQueue.ownerID, Message.makeCommand(Message.CommandId.Terminate), ErrorID.NoError);
                            }   
                        }
                    }
                    // 子供の終了を待つ//
                    foreach (KeyValuePair<string, childMngInfo> entry in childInfo)
                    {
                        if (entry.Value != null)
                        {
                            Thread childThread = entry.Value.threadHandle;
                            if (childThread != null)
                            {
                                // Join has no timeout, so stopThread blocks until every child
                                // thread has returned.
                                childThread.Join();
                            }
                        }
                    }
                    // Childリストのクリア//
                    childInfo.Clear();
                    // 自分の終了処理// 
                    localQueue.sendMessage(classID, classID, Message.makeCommand(Message.CommandId.Terminate), ErrorID.NoError);
                    // The child list is cleared before this manager's own Terminate is posted, so
                    // the endProc run on the worker finds no children to stop a second time; this
                    // join then waits for the worker to finish.
                    myThread.Join();
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// スレッドの処理ループ
        /// </summary>
        protected void ThreadRun()
        {
            // Status moves through Initializing, then Waiting and Processing per message, then
            // Terminating and Terminated; stopThread polls it and setChildInfo checks it.
            status = ManagerStatus.Initializing;
            // When initialize returns false no message is ever processed; the thread goes straight
            // to endProc.
            if (true == initialize())
            {
                while (true)
                {
                    status = ManagerStatus.Waiting;
                    // メッセージサスペンド//
                    Message msg;
                    // msg may come back null when the wake came from the exit event rather than a
                    // new message.
                    waitMessage(out msg);
                    // 終了チェック//
                    if (isTermination() == true) break;
                    // Once the exit event is set, the loop leaves before handling any message it
                    // just took.
                    if (msg != null)
                    {
                        status = ManagerStatus.Processing;
                        // 何か処理 //
                        doProcess(msg);
                        status = ManagerStatus.Waiting;
                    }
                }
            }
            // endProc runs on the worker thread, either after the loop ends or after a failed
            // initialize.
            status = ManagerStatus.Terminating;
            // 終了処理//
            endProc();
            status = ManagerStatus.Terminated;
        }
        /// <summary>
        /// スレッド初期化処理（コンストラクタで実行できなかった処理を記述したり、いろいろ）
        /// </summary>
        /// <returns></returns>
        protected virtual bool initialize()
        {
            // An override returning false stops the thread before it processes anything.
            return true;
        }
        /// <summary>
        /// メッセージに対する処理
        /// </summary>
        /// <param name="msg">処理するメッセージ</param>
        protected internal virtual void doProcess(Message msg)
        {
            // 継承したクラスで処理を記述する
        }
        /// <summary>
        /// 終了処理
        /// </summary>
        protected virtual void endProc()
        {
            // 子供を全部停止しに行く//
            foreach (KeyValuePair<string, childMngInfo> entry in childInfo)
            {
                // Children are stopped one at a time here: each gets Terminate and is joined
                // before the next is sent anything.
                if (entry.Value != null)
                {
                    MsgQueue childQueue = entry.Value.msgQueue;
                    Thread childThread = entry.Value.threadHandle;
                    if (childQueue != null)
                    {
                        childQueue.sendMessage(classID, childQueue.ownerID, Message.makeCommand(Message.CommandId.Terminate), ErrorID.NoError);
                    }
                    if (childThread != null)
                    {
                        childThread.Join();
                    }
                }
            }
            // afterEndProc runs only after every listed child has been joined.
            afterEndProc();
        }
        /// <summary>
        /// 終了処理後に呼ばれることになる
        /// </summary>
        protected virtual void afterEndProc() { }
        /// <summary>
        /// メッセージを受信する信号まで待つ処理
        /// </summary>
        /// <param name="msg">受信したメッセージを格納する変数</param>
        protected virtual void waitMessage(out Message msg)
        {
            // An already queued message is taken first, so a pending message returns without any
            // waiting.
            if (localQueue.receiveMessage(out msg) == false)
            {
                // Blocks with no timeout until the new-item or the exit event is signaled; WaitAny
                // reports the lowest signaled index, so new items win a tie.
                WaitHandle.WaitAny(localQueue.getAllEvent());
                // msg comes from this second attempt whether or not it found anything; its result
                // is not checked.
                localQueue.receiveMessage(out msg);
            }
        }
        /// <summary>
        /// 終了処理が来たかどうかを調べる
        /// </summary>
        /// <returns>終了処理が来たらtrue 来ていなければfalse</returns>
        protected bool isTermination()
        {
            // The exit event is a ManualResetEvent, so once set this returns true on every later
            // check.
            WaitHandle evt = localQueue.getTermEvent();
            // The 1 ms wait makes this a poll; an unset event costs at most about a millisecond
            // per loop pass.
            if ((evt != null) && evt.WaitOne(1))
            {
                return true;
            }
            return false;
        }
    }
    #endregion
    #region LoggingMng
    /// <summary>
    /// ロギングをするクラス
    /// </summary>
    public class LoggingMng : BaseMng
    {
        /// <summary>
        /// Opened by initialize and closed in endProc; it stays null when the file could not be
        /// opened, and output then writes nothing.
        /// </summary>
        private StreamWriter outStream;
        private string LogName = "";
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="receiveQueue">logging情報を送信するキュー</param>
        public LoggingMng(MsgQueue receiveQueue)
            : base("LoggingMng", receiveQueue)
        {
            // Uses the process's current directory at construction time with a backslash
            // separator, placing GW_Logging.txt in that folder.
            LogName = Environment.CurrentDirectory + @"\GW_Logging.txt";
        }
        public LoggingMng(byte index, MsgQueue receiveQueue)
            : base(String.Format("LoggingMng{0}", index), receiveQueue)
        {
            // Index 3 gives the ID "LoggingMng3" and the file GW_Logging3.txt, so several loggers
            // can run side by side with separate files.
            LogName = Environment.CurrentDirectory + @"\GW_Logging" + index.ToString() + ".txt";
        }
        public LoggingMng(byte index, string LogPath, MsgQueue receiveQueue)
            : base(String.Format("LoggingMng{0}", index), receiveQueue)
        {
            // The given path is used as is, with no directory added.
            LogName = LogPath;
        }

        #region "ログファイルのいじり"
        /// <summary>
        /// スレッドの初期化処理
        /// </summary>
        /// <returns></returns>
        protected override bool initialize()
        {
            FileIOPermission writePermission = new FileIOPermission(FileIOPermissionAccess.AllAccess, LogName);
            // A missing file is created; an existing one is opened for appending, so lines from
            // earlier runs are kept.
            if (false == File.Exists(LogName))
            {
                // ファイルを新規に作る //
                try
                {
                    outStream = File.CreateText(LogName);
                    if (outStream != null)
                    {
                        // Each session starts with a "Start logging" line stamped as
                        // year/month/day hour:minute:second.hundredths.
                        outStream.WriteLine("[{0:yyyy/MM/dd HH:mm:ss.ff}] Start logging", DateTime.Now);
                    }
                }
                catch (Exception)
                {
                    outStream = null;
                }
            }
            else
            {
                // ファイルを開く //
                try
                {
                    outStream = new StreamWriter(LogName, true);
                    if (outStream != null)
                    {
                        outStream.WriteLine("[{0:yyyy/MM/dd HH:mm:ss.ff}] Start logging", DateTime.Now);
                    }
                }
                catch (Exception)
                {
                    outStream = null;
                }
            }

            // A failed open makes initialize return false, so ThreadRun skips the message loop and
            // goes to endProc.
            if (outStream == null)
            {
                return false;
            }
            else
            {
                return base.initialize();
            }
        }
        /// <summary>
        /// メッセージ受信時の処理
        /// </summary>
        /// <param name="msg"></param>
        protected internal override void doProcess(Message msg)
        {
            Message.MessageId id = msg.MsgId;
            // Only commands are looked at, and of those only Process; responses and other commands
            // are ignored.
            if (Message.isCommand(id) == true)
            {
                Message.CommandId commId = msg.commId;
                switch (commId)
                {
                    case Message.CommandId.Process:
                        {
                            LoggingMngComm data = null;
                            object pObject;
                            try
                            {
                                // A payload that is not a LoggingMngComm throws on the cast. data
                                // then stays null, and finally still writes a line containing only
                                // the timestamp.
                                pObject = msg.getPayload();
                                if (pObject != null)
                                {
                                    data = (LoggingMngComm)pObject;
                                }
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                // Because output runs in finally, a message with a null payload
                                // also produces a timestamp-only line.
                                output(msg, data);
                            }

                            break;
                        }
                }
            }
        }
        /// <summary>
        /// 終了処理
        /// </summary>
        protected override void endProc()
        {
            if (outStream != null)
            {
                try
                {
                    if (outStream != null)
                    {
                        // A "Stop logging" line is written, then the stream is flushed and closed;
                        // errors here are swallowed so base.endProc still runs.
                        outStream.WriteLine("[{0:yyyy/MM/dd HH:mm:ss.ff}] Stop logging", DateTime.Now);
                        outStream.Flush();
                        outStream.Close();
                    }
                }
                catch (Exception)
                {
                }
            }

            // Base cleanup, which stops any children, runs after the log file is closed.
            base.endProc();
        }
        /// <summary>
        /// ファイルにログを出力する
        /// </summary>
        /// <param name="msg">messageの情報</param>
        /// <param name="logComm">出力するもと</param>
        protected void output(Message msg, LoggingMngComm logComm)
        {
            // Each line starts with the same bracketed timestamp form as the start and stop lines,
            // followed by the dumped payload text.
            string outStr = String.Format("[{0:yyyy/MM/dd HH:mm:ss.ff}] ", DateTime.Now);
            if (logComm != null)
            {
                outStr += logComm.dump();
            }
            if (outStream != null)
            {
                // StreamWriter buffers by default, so lines may reach the disk only when its
                // buffer fills or at the Flush in endProc.
                outStream.WriteLine(outStr);
            }

        }
        #endregion

    }

    #endregion
    #endregion
    #region "Message"
    /// <summary>
    /// イベントをとりまとめておく
    /// </summary>
    public class SyncEvents
    {
        /// <summary>
        /// 新しいメッセージが来た時に発生
        /// </summary>
        private EventWaitHandle newItemEvent;
        public EventWaitHandle NewItemEvent
        {
            get { return newItemEvent; }
        }
        /// <summary>
        /// 終了フラグが立てられたら発生
        /// </summary>
        private EventWaitHandle exitThreadEvent;
        public EventWaitHandle ExitThreadEvent
        {
            get { return exitThreadEvent; }
        }
        /// <summary>
        /// イベントのリスト
        /// </summary>
        private WaitHandle[] eventArray;
        public WaitHandle[] EventArray
        {
            get { return eventArray; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SyncEvents()
        {
            // イベント生成
            newItemEvent = new AutoResetEvent(false);
            // newItemEvent is an AutoResetEvent, so one successful wait consumes the signal;
            // exitThreadEvent is a ManualResetEvent and stays signaled once set.
            exitThreadEvent = new ManualResetEvent(false);
            // イベント登録
            eventArray = new WaitHandle[2];
            // The order matters to WaitAny callers: index 0 is the new-item event, index 1 the
            // exit event.
            eventArray[0] = newItemEvent;
            eventArray[1] = exitThreadEvent;
        }
        /// <summary>
        /// 終了フラグを立てる
        /// </summary>
        public void SetTerminateEvent()
        {
            // Nothing here resets the event, so once set the owning queue reports termination from
            // then on.
            exitThreadEvent.Set();
        }
    }
    /// <summary>
    /// メッセージの元
    /// </summary>
    public class Message
    {
        /// <summary>
        /// CommandId values fit in 16 bits and are stored in bits 8 to 23 of a MessageId.
        /// </summary>
        public enum CommandId : ushort
        {
            None = 0,
            Initialize = 1,
            Process = 2,
            Abort = 0xE000,
            Terminate = 0xF000,
        }
        /// <summary>
        /// A MessageId is laid out as bits 0-7 result, 8-23 command, 24-27 error flag, 28-31 kind
        /// (1 command, 2 response); the _MASK and _SHIFT members are layout constants, not message
        /// values.
        /// </summary>
        public enum MessageId : uint
        {
            RESULT_MASK = 0x000000ff,
            RESULT_SHIFT = 0,
            Failure = 0x00,
            Success = 0x00000001,
            PROC_MASK = 0x00ffff00,
            PROC_SHIFT = 8,
            ERROR_MASK = 0x0f000000,
            ERROR_SHIFT = 24,
            Error = 0x01000000,
            COMMMAND_MASK = 0xf0000000,
            COMMAND_SHIFT = 28,
            Command = 0x10000000,
            Response = 0x20000000
        }
        /// <summary>
        /// 送信元ID
        /// </summary>
        public string SrcId { get; set; }
        /// <summary>
        /// 送信先ID
        /// </summary>
        public string DstId { get; set; }
        /// <summary>
        /// 送信時刻
        /// </summary>
        public long SendTicks { get; set; }
        /// <summary>
        /// 受信時刻
        /// </summary>
        public long RecvTicks { get; set; }
        /// <summary>
        /// Error code carried beside the id; the command and logging senders here always pass
        /// NoError, while responses pass the caller's code.
        /// </summary>
        public ErrorID eErrorID { get; set; }
        /// <summary>
        /// メッセージの本体
        /// </summary>
        private MessageId messageId;
        public MessageId MsgId
        {
            get
            {
                return messageId;
            }
            private set
            {
                messageId = value;
            }
        }
        /// <summary>
        /// プロセスID
        /// </summary>
        public CommandId commId
        {
            get
            {
                // Derived from MsgId on every read, so it always agrees with the id.
                return getCommandId(MsgId);
            }
        }
        /// <summary>
        /// メッセージのペイロード部設定する
        /// </summary>
        /// <param name="payload"></param>
        public void setPayload(object payload)
        {
            // Any object may be stored; receivers cast it back, as LoggingMng does for
            // LoggingMngComm.
            Payload = payload;
        }
        /// <summary>
        /// ペイロード部を得る
        /// </summary>
        /// <returns></returns>
        public object getPayload()
        {
            return Payload;
        }
        /// <summary>
        /// ペイロードのデータ
        /// </summary>
        private object Payload;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="src">送信元ID</param>
        /// <param name="dst">送信先ID</param>
        /// <param name="msgId">メッセージ</param>
        public Message(string src, string dst, MessageId msgId, ErrorID eError)
        {
            // SendTicks and RecvTicks start at 0, which dumpTime treats as not set and leaves out.
            SrcId = src;
            DstId = dst;
            MsgId = msgId;
            eErrorID = eError;
            Payload = null;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="src">送信元ID</param>
        /// <param name="dst">送信先ID</param>
        /// <param name="msgId">メッセージ</param>
        /// <param name="data">ペイロード</param>
        public Message(string src, string dst, MessageId msgId, ErrorID eError, object data)
        {
            SrcId = src;
            DstId = dst;
            MsgId = msgId;
            eErrorID = eError;
            Payload = data;
        }
        public string dump()
        {
            // Output is the time part, then the source and destination IDs padded to 10
            // characters, the id in hex, and the payload's ToString when there is one.
            string Buffer = dumpTime() + " ";
            Buffer += String.Format(", Src = {0}, Dst = {1}", SrcId.PadLeft(10), DstId.PadLeft(10));
            // Enum "X" formatting prints the underlying value as 8 hex digits, e.g. 10000200 for a
            // Process command.
            Buffer += String.Format(", MsgId = {0} ", "0x" + MsgId.ToString("X").PadLeft(8)) + " ";
            if (Payload != null)
            {
                Buffer += ", Payload = " + Payload.ToString();
            }
            return Buffer;
        }
        public string dumpTime()
        {
            string Buffer = "";
            // SendTicks holds DateTime.Now.Ticks from send; FromBinary turns such plain ticks back
            // into a DateTime of unspecified kind for display.
            if (SendTicks != 0) Buffer += String.Format("SendTime = {0:yyyy/MM/dd HH:mm:ss.ff}", DateTime.FromBinary(SendTicks));
            if (RecvTicks != 0) Buffer += String.Format("/ RecvTime = {0:yyyy/MM/dd HH:mm:ss.ff}", DateTime.FromBinary(RecvTicks));
            return Buffer;
        }

        public override string ToString()
        {
            return dump();
        }
        private static MessageId makeProc(CommandId id)
        {
            // Example: Process (2) shifted left by 8 gives 0x00000200, Terminate (0xF000) gives
            // 0x00F00000; the mask keeps only bits 8 to 23.
            return (MessageId)(((ushort)id << (int)MessageId.PROC_SHIFT) & (uint)MessageId.PROC_MASK);
        }
        public static MessageId makeCommand(CommandId id)
        {
            // Adds the command kind bit, so Process becomes 0x10000200.
            return (MessageId)((uint)makeProc(id) + (uint)MessageId.Command);
        }
        public static MessageId makeResponse(CommandId id, bool bSuccess)
        {
            // Example: makeResponse(Terminate, true) is 0x00F00000 + 0x20000000 + 1 = 0x20F00001;
            // with false the low byte stays 0.
            return (MessageId)((uint)makeProc(id) + (uint)MessageId.Response + (uint)(bSuccess ? MessageId.Success : MessageId.Failure));
        }
        public static CommandId getCommandId(MessageId id)
        {
            // Reverses makeProc: 0x20F00001 masked to 0x00F00000 and shifted right by 8 gives
            // 0xF000, Terminate.
            return (CommandId)(((uint)id & (uint)MessageId.PROC_MASK) >> (int)MessageId.PROC_SHIFT);
        }
        public static bool isCommand(MessageId id)
        {
            // The whole top nibble is compared, so only exactly 1 there counts as a command; a
            // value of 3 would be neither command nor response.
            if ((id & MessageId.COMMMAND_MASK) == MessageId.Command)
            {
                return true;
            }
            return false;
        }
        public static bool isResponse(MessageId id)
        {
            if ((id & MessageId.COMMMAND_MASK) == MessageId.Response)
            {
                return true;
            }
            return false;
        }
        public static bool isProcCommand(MessageId id, CommandId procId)
        {
            // True only when both kind and command code match, e.g. isProcCommand(0x10000200,
            // Process).
            if ((Message.isCommand(id) == true) && (Message.getCommandId(id) == procId))
            {
                return true;
            }
            return false;
        }
        public static bool isProcResponse(MessageId id, CommandId procId)
        {
            if ((Message.isResponse(id) == true) && (Message.getCommandId(id) == procId))
            {
                return true;
            }
            return false;
        }

        public static bool isSuccess(MessageId id)
        {
            // Tests bit 0 alone and does not check the kind; ids built by makeCommand have bit 0
            // clear and so read as false.
            if ((id & MessageId.Success) == MessageId.Success)
            {
                return true;
            }
            return false;
        }

    }
    /// <summary>
    /// メッセージキュー
    /// </summary>
    public partial class MsgQueue
    {
        /// <summary>
        /// メッセージの入ったキュー
        /// </summary>
        private SyncEvents events;
        /// <summary>
        /// Guarded by the queue's SyncRoot lock in send; the events wake the worker waiting on this
        /// queue.
        /// </summary>
        private Queue<Message> queue;
        /// <summary>
        /// ownerID is the DstId others use when addressing this queue and the value searchMsgQueue
        /// matches against for the master queue.
        /// </summary>
        private string ownerClassId = "unknown";
        public MsgQueue()
        {
            events = new SyncEvents();
            queue = new Queue<Message>();
        }
        public MsgQueue(string classId)
            : this()
        {
            ownerClassId = classId;
        }
        public string ownerID
        {
            get
            {
                return ownerClassId;
            }
        }
        /// <summary>
        /// すべてのイベントを取得
        /// </summary>
        /// <returns></returns>
        public WaitHandle[] getAllEvent()
        {
            if (events != null)
            {
                // Returns the array held by SyncEvents, in new-item then exit order, ready to pass
                // to WaitHandle.WaitAny.
                return events.EventArray;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 受信イベントハンドルの取得
        /// </summary>
        /// <returns></returns>
        public WaitHandle getMsgEvent()
        {
            if (events != null)
            {
                return events.NewItemEvent;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 終了イベントハンドルの取得
        /// </summary>
        /// <returns></returns>
        public WaitHandle getTermEvent()
        {
            if (events != null)
            {
                return events.ExitThreadEvent;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 送信処理
        /// </summary>
        /// <param name="fromID">送信元IDの文字列</param>
        /// <param name="toID">送信先のIDの文字列</param>
        /// <param name="id">送信するメッセージ</param>
        public bool sendMessage(string fromID, string toID, Message.MessageId id, ErrorID eError)
        {
            // Builds a message with no payload; the result is send's answer, false when the queue
            // is full.
            Message msg = new Message(fromID, toID, id, eError);
            return ((msg != null) && (send(msg)));
        }
        public bool sendMessage(string fromID, string toID, Message.MessageId id, ErrorID eError, object payload)
        {
            Message msg = new Message(fromID, toID, id, eError);
            if (msg != null)
            {
                // The payload is attached before send, so the message is queued already carrying
                // it.
                msg.setPayload(payload);
                return (send(msg));
            }
            return false;
        }
        public bool receiveMessage(out Message msg)
        {
            return receive(out msg);
        }

        private bool send(Message msg)
        {
            bool bResult = false;
            // Locking SyncRoot serializes senders on this queue, so the size check, timestamp,
            // enqueue and signal happen as one step.
            lock (((ICollection)queue).SyncRoot)
            {
                // The limit is checked before adding, so the queue holds at most 101 messages; a
                // send onto a queue already holding 101 returns false and that message is dropped.
                if (queue.Count <= 100)
                {
                    msg.SendTicks = DateTime.Now.Ticks; // メッセージ送信時刻を取る//
                    // Queue にmessage 書き込み//
                    queue.Enqueue(msg);
                    // 通知イベントの発火//
                    events.NewItemEvent.Set();
                    // The auto-reset event wakes one waiter; messages sent before it wakes stay
                    // queued, and waitMessage tries receive before waiting on later passes.
                    bResult = true;
                }
            }
            return bResult;
        }
    }
    #endregion
    #region "DrawMngCommand"
    /// <summary>
    /// 描画関連のクラスとやりとりするクラス
    /// </summary>
    public class DrawMngCommand
    {
        /// <summary>
        /// Drawing request kinds, numbered explicitly from 0 to 8.
        /// </summary>
        public enum CommID
        {
            None = 0,
            DrawOut = 1,
            ClearOut = 2,
            DrawPoint = 3,
            ClearPoint = 4,
            DrawOther = 5,
            ClearOther = 6,
            Redraw = 7,
            RedrawPoint = 8,
        }
        /// <summary>
        /// Both fields are public and set by the constructor; sheetInfo is held by reference.
        /// </summary>
        public CommID commandID;
        public SheetInfo sheetInfo;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="commID">コマンドID</param>
        /// <param name="info">シートの情報</param>
        public DrawMngCommand(CommID commID, SheetInfo info)
        {
            commandID = commID;
            sheetInfo = info;
        }
    }
    #endregion
    #region "DataInfo"
    /// <summary>
    /// データの情報を保存する
    /// </summary>
    public partial class DataInfo
    {
        // ファイル名/パス//
        private bool useFlag;
        private string fileName;
        private string filePath;
        // Point//
        private List<Point> pointList;
        // データアップロードの方法（行列指定/ファイル指定）//
        private DATATYPE dataType;
        private FILETYPE fileType;
        ELEMENTTYPE elementType;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DataInfo()
        {
            // A new DataInfo is marked for use, has no file, an empty point list, Row data type
            // and element type Two; fileType keeps its enum default.
            useFlag = true;
            fileName = "";
            filePath = "";
            pointList = new List<Point>();
            dataType = DATATYPE.Row;
            elementType = ELEMENTTYPE.Two;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="FilePath"></param>
        public DataInfo(string FileName, string FilePath)
            : this()
        {
            // Only name and path are taken here; the data type stays Row.
            fileName = FileName;
            filePath = FilePath;
        }
        /// <summary>
        /// Fileをロードするかどうか
        /// </summary>
        /// <param name="usingFlag"></param>
        public void setUsing(bool usingFlag)
        {
            useFlag = usingFlag;
        }
        /// <summary>
        /// Fileをロードするかどうか
        /// </summary>
        /// <returns></returns>
        public bool getUsing()
        {
            return useFlag;
        }
        /// <summary>
        /// ファイル種別
        /// </summary>
        /// <param name="type"></param>
        public void setFile(string fullPath, FILETYPE type)
        {
            // Naming a file this way also switches the data type to File, which the three-argument
            // overload does not.
            dataType = DATATYPE.File;
            fileType = type;
            // Example: "C:\data\a.csv" gives fileName "a.csv" and a path of the first 13 - 5 - 1 =
            // 7 characters, "C:\data", dropping the separator; a bare "a.csv" gives an empty path.
            fileName = System.IO.Path.GetFileName(fullPath);
            if (fileName != fullPath)
            {
                filePath = fullPath.Substring(0, fullPath.Length - fileName.Length - 1);
            }
            else
            {
                filePath = "";
            }
        }
        /// <summary>
        /// ファイル名とファイルパスの登録
        /// </summary>
        /// <param name="name">ファイル名</param>
        /// <param name="path">ファイルパス</param>
        public void setFile(string name, string path, FILETYPE type)
        {
            // dataType is left unchanged; call setDataType as well if the data should be read from
            // a file.
            fileType = type;
            fileName = name;
            filePath = path;
        }
        /// <summary>
        /// データの読み込む方法
        /// </summary>
        /// <param name="type"></param>
        public void setDataType(DATATYPE type)
        {
            dataType = type;
        }
        /// <summary>
        /// データの読み込む方法
        /// </summary>
        /// <returns></returns>
        public DATATYPE getDataType()
        {
            return dataType;
        }
        /// <summary>
        /// ファイルの種類
        /// </summary>
        /// <returns></returns>
        public FILETYPE getFileType()
        {
            return fileType;
        }
        /// <summary>
        /// データの要素種別
        /// </summary>
        /// <param name="type"></param>
        public void setElementType(ELEMENTTYPE type)
        {
            elementType = type;
        }
        /// <summary>
        /// データの要素種別
        /// </summary>
        /// <returns></returns>
        public ELEMENTTYPE getElementType()
        {
            return elementType;
        }
        /// <summary>
        /// Pointをセットする
        /// </summary>
        /// <param name="point"></param>
        public void setPoint(List<Point> point)
        {
            // The caller's list is stored, not copied, so later changes to it show here, and
            // getPoint hands back that same list.
            pointList = point;
        }
        /// <summary>
        /// Pointを取得する
        /// </summary>
        /// <returns></returns>
        public List<Point> getPoint()
        {
            return pointList;
        }
        /// <summary>
        /// ファイルパスとファイル名の組み合わせで比較する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool compare(DataInfo data)
        {
            // Equal only when name and path both match exactly with case-sensitive string ==; data
            // must not be null.
            string targetFile, targetPath;
            // getFile reports the other object's name and path through out parameters.
            data.getFile(out targetFile, out targetPath);
            if ((fileName == targetFile) && (filePath == targetPath))
            {
                return true;
            }
            return false;
        }
    }
    #endregion
    #region "DataMngCommand"
    /// <summary>
    /// データ管理クラスに送信するデータ
    /// </summary>
    public class DataMngCommand
    {
        /// <summary>
        /// コマンドの種類
        /// </summary>
        public enum CommID
        {
            /// <summary>
            /// Values after Nothing are numbered implicitly: Abort is 1, up to DisposeData at 7.
            /// </summary>
            Nothing = 0,        // なし
            Abort,              // 処理中止      MngComm = null
            LoadData,           // ファイル読み込み//
            SaveData,           // ファイル書き出し//
            EraseData,                     // ファイル削除  MngComm = null
            GetData,                  // データ取得//
            SetData,                  // データ展開//
            DisposeData,      // 該当情報のみ開放//  
        }
        public CommID commandID;
        /// <summary>
        /// Holds the caller's list by reference; one command can cover several files.
        /// </summary>
        public List<DataInfo> dataInfos;

        public DataMngCommand(CommID command, List<DataInfo> infos)
        {
            commandID = command;
            dataInfos = infos;
        }
    }
    #endregion
    #region "CommonMng"
    /// <summary>
    /// メッセージのやり取りをするクラス
    /// </summary>
    public class CommonMng : BaseMng
    {
        /// <summary>
        /// Default destination for loggingStr; while it is null those calls send nothing.
        /// </summary>
        public MsgQueue loggingQueue { get; set; }

        public CommonMng(MsgQueue masterQueue)
            : base("CommonMng", masterQueue)
        {
            // The constructors without a logging queue leave logging off until loggingQueue is
            // assigned.
            loggingQueue = null;
        }
        public CommonMng(string ID, MsgQueue MasterQueue)
            : base(ID, MasterQueue)
        {
            loggingQueue = null;
        }
        public CommonMng(string ID, MsgQueue MasterQueue, MsgQueue LoggingQueue)
            : base(ID, MasterQueue)
        {
            loggingQueue = LoggingQueue;
        }
        /// <summary>
        /// メッセージに対する処理
        /// </summary>
        /// <param name="msg">処理するメッセージ</param>
        protected internal override void doProcess(Message msg)
        {
        }
        /// <summary>
        /// ロギングマネージャにLog情報を送信する
        /// </summary>
        /// <param name="outStr"></param>
        protected void loggingStr(MsgQueue targetQueue, string outStr)
        {
            // With no target queue the call does nothing and reports nothing.
            if (targetQueue != null)
            {
                LoggingMngComm commData = new LoggingMngComm();
                // The sender ID is left-aligned in 18 characters, so "CommonMng" (9 characters) is
                // followed by 9 spaces, then " > " and the text.
                commData.addString(String.Format("{0} > {1}", ID.PadRight(18), outStr));
                // The payload is the LoggingMngComm object itself, sent as a Process command.
                // LoggingMng casts it back in doProcess.
                targetQueue.sendMessage(ID, targetQueue.ownerID, Message.makeCommand(Message.CommandId.Process), ErrorID.NoError, commData);
            }
        }
        protected void loggingStr(string outStr)
        {
            // The one-argument form always sends to loggingQueue.
            loggingStr(loggingQueue, outStr);
        }
        protected void loggingStrFmt(MsgQueue targetQueue, string Format, params string[] args)
        {
            // Only string arguments are accepted; a format item with no matching argument makes
            // String.Format throw FormatException.
            loggingStr(targetQueue, String.Format(Format, args));
        }
        protected void loggingStrFmt(string Format, params string[] args)
        {
            loggingStr(String.Format(Format, args));
        }
        /// <summary>
        /// コマンドパケットを送信する
        /// </summary>
        /// <param name="targetID"></param>
        /// <param name="commID"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        protected bool sendCommandMessage(string targetID, Message.CommandId commID, object payload)
        {
            // Routing goes through searchMsgQueue, so only the master queue or a registered child
            // can be reached; any other ID returns false without logging.
            MsgQueue targetQ = searchMsgQueue(targetID);
            if (targetQ != null)
            {
                Message msg;
                // This overload also hands back the message it built, which the log lines then
                // print.
                bool ret = targetQ.sendMessage(ID, targetQ.ownerID, Message.makeCommand(commID), ErrorID.NoError, payload, out msg);
                // Every command is logged before its result is checked, so a failed send produces
                // both this line and the error line.
                loggingStrFmt("sendMessage : {0}", msg.ToString());
                if (ret == false)
                {
                    loggingStrFmt("[ERROR] sendCommandMessage : targetID = {0}, msg = {1}", targetID, msg.ToString());
                }
                return ret;
            }
            return false;
        }
        /// <summary>
        /// レスポンスパケットを送信する
        /// </summary>
        /// <param name="targetID"></param>
        /// <param name="commID"></param>
        /// <param name="Result"></param>
        /// <param name="eError"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        protected bool sendResponseMessage(string targetID, Message.CommandId commID, bool Result, ErrorID eError, object payload = null)
        {
            MsgQueue targetQ = searchMsgQueue(targetID);
            if (targetQ != null)
            {
                Message msg;
                // makeResponse puts Result in the low result bit, while eError travels in the
                // message's separate error field.
                bool ret = targetQ.sendMessage(ID, targetQ.ownerID, Message.makeResponse(commID, Result), eError, payload, out msg);
                if (ret == false)
                {
                    // A response is logged once: as an error line on failure, otherwise as the
                    // normal send line.
                    loggingStrFmt("[ERROR] sendResponseMessage : targetID = {0}, eError = {1}, msg = {2}", targetID, eError.ToString(), msg.ToString());
                }
                else
                {
                    loggingStrFmt("sendMessage : {0}", msg.ToString());
                }
                return ret;
            }
            return false;
        }
        /// <summary>
        /// 指定したIDと同じID名のMsgQueueを探して返してやるのサ
        /// </summary>
        /// <param name="targetID"></param>
        /// <returns></returns>
        protected MsgQueue searchMsgQueue(string targetID)
        {
            // The master queue is matched by its ownerID and checked first, so a child registered
            // under the master's ID is never reached.
            if ((sendQueueMaster != null) && (sendQueueMaster.ownerID == targetID))
            {
                return sendQueueMaster;
            }
            else
            {
                // Children are matched by the key given to setChildInfo, not by their queue's
                // ownerID.
                childMngInfo target = getChildInfo(targetID);
                if ((target != null) && (target.msgQueue != null))
                {
                    return target.msgQueue;
                }
            }
            return null;
        }
    }
    #endregion
}

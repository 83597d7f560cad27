/*
 * Fronts a drawing layer and a background core. Document and page calls are passed to a DrawMng
 * over the shared docList, while DoCommand turns a GraphWeaverData request into a message for the
 * GraphWeaverCore thread. The constructor builds the pieces, initialize starts the core and any
 * logging threads as children, and start launches the draw manager and then this manager's own
 * thread. Responses from the core come back through doProcess and are handed to ResponseFuncs.
 * docList holds the tracked documents and pages, and the two handlers at the end drop entries from
 * it for a given Visio document or page.
 */
using System;
using System.Collections.Generic;
using System.Text;                              //for StringBuilder
using System.Threading;
using Sakura.GW.Lib;
using Sakura.GW.Lib.Data;
using Sakura.GW.Manager;
using Sakura.GW.AbstractLayer.Visio.Draw;
using Sakura.GW.AbstractLayer.Document;

namespace Sakura.GW.AbstractLayer.Visio
{
    public partial class GraphWeaverMng : CommonLayer
    {
        /// <summary>
        /// Static, so one lock is shared by every GraphWeaverMng instance; it guards bStarted in
        /// start and stop.
        /// </summary>
        private static readonly object syncObj = new object();
        private bool bStarted = false;
        /// <summary>
        /// Set in the constructor; if construction throws before this is assigned it stays null and
        /// initialize returns false.
        /// </summary>
        private GraphWeaverCore CoreLib = null;
        /// <summary>
        /// LogMngInternal's queue feeds the core and the base loggingQueue, while LogMng's queue,
        /// kept in ExtLogQueue, takes this class's own loggingStr messages. All three stay null
        /// unless the constructor gets bLogging true.
        /// </summary>
        private LoggingMng LogMngInternal = null;
        private LoggingMng LogMng = null;
        private MsgQueue ExtLogQueue = null;

        /// <summary>
        /// Null when the constructor gets no draw class; createDocument, saveDocument,
        /// closeDocument, deleteDocument, takeoverPage and deletePage then return false and log a
        /// failure.
        /// </summary>
        private DrawMng drawMng = null;
        public delegate void callbackResponse(ErrorID eErrorID);
        /// <summary>
        /// Called from doProcess with the error ID of a core response; when it is null, that
        /// response is logged as an unknown message instead.
        /// </summary>
        public callbackResponse ResponseFuncs = null;
        public delegate void callbackVisioClosed();
        /// <summary>
        /// Raised through VisioClosedFuncInternal, which the draw class receives in the
        /// constructor.
        /// </summary>
        public callbackVisioClosed VisioClosedFunc = null;

        /// <summary>
        /// Passed to every DrawMng call and read here by index, full path, Visio document or page.
        /// </summary>
        private DocumentList docList = new DocumentList();

        /// <summary>
        /// Same as passing bLogging false: no logging managers are created and the core gets no
        /// logging queue.
        /// </summary>
        public GraphWeaverMng(IVisioDrawAccess drawClass)
            : this(drawClass, false)
        {
        }

        public GraphWeaverMng(IVisioDrawAccess drawClass, bool bLogging)
            : base("GraphWeaverMng")
        {
            // Any exception is only traced, which can leave the instance partly built; later
            // methods test the fields for null.
            try
            {
                if (drawClass != null)
                {
                    // The draw class gets the internal forwarder rather than VisioClosedFunc
                    // itself, so a callback assigned after construction is still reached.
                    drawClass.setCallbackVisioClosed(VisioClosedFuncInternal);
                    drawMng = new DrawMng(drawClass);
                }

                if (bLogging == true)
                {
                    //LoggingMngを動作させる場合
                    LogMngInternal = new LoggingMng(this.receiveQueue);
                    loggingQueue = LogMngInternal.receiveQueue;

                    LogMng = new LoggingMng((byte)0, this.receiveQueue);
                    ExtLogQueue = LogMng.receiveQueue;
                    loggingStr(ExtLogQueue, "Create GraphWeaverMng Instance.");
                }

                // The core is given the internal logging queue, or null when logging is off.
                if (LogMngInternal != null)
                {
                    this.CoreLib = new GraphWeaverCore(this.receiveQueue, LogMngInternal.receiveQueue);
                }
                else
                {
                    this.CoreLib = new GraphWeaverCore(this.receiveQueue, null);
                }
            }
            catch (Exception excep)
            {
                System.Diagnostics.Trace.Write(excep);
            }
        }

        /// <summary>
        /// Starts the core thread first and registers it as a child, then each logging thread that
        /// exists; the first failed registration returns false. The base initialize runs only after
        /// all children are registered, and a null CoreLib fails at once.
        /// </summary>
        protected override bool initialize()
        {
            if (this.CoreLib != null)
            {
                //GraphWeaverCoreスレッド起動
                Thread thrd;
                thrd = this.CoreLib.startThread();
                if (setChildInfo(this.CoreLib.ID, thrd, this.CoreLib.receiveQueue) == true)
                {
                    //LoggingMngを動作させる場合
                    if (LogMngInternal != null)
                    {
                        //Loggingスレッド起動
                        thrd = LogMngInternal.startThread();
                        if (setChildInfo(LogMngInternal.ID, thrd, LogMngInternal.receiveQueue) == false)
                        {
                            return false;
                        }
                    }
                    //LoggingMngを動作させる場合
                    if (LogMng != null)
                    {
                        //Loggingスレッド起動
                        thrd = LogMng.startThread();
                        if (setChildInfo(LogMng.ID, thrd, LogMng.receiveQueue) == false)
                        {
                            return false;
                        }
                    }
                    return base.initialize();
                }
            }
            return false;
        }

        /// <summary>
        /// Forwards only when a callback is set, so a close event with none assigned is dropped.
        /// </summary>
        private void VisioClosedFuncInternal()
        {
            if (VisioClosedFunc != null)
            {
                loggingStr(ExtLogQueue, "Callback VisioClosedFunc");
                VisioClosedFunc();
            }
        }

        //-------------------------------------------------------------------------
        //【説明】
        //  GraphWeaverスレッドを起動する。
        //-------------------------------------------------------------------------
        public override void start()
        {
            // bStarted makes a second start a no-op until stop clears it.
            lock (syncObj)
            {
                if (this.bStarted == false)
                {
                    this.bStarted = true;
                    if (drawMng != null)
                    {
                        // The draw manager is started with the core and the logging queue before
                        // this manager's thread.
                        drawMng.start(CoreLib, loggingQueue);
                    }
                    this.startThread();
                    loggingStr(ExtLogQueue, "Start GraphWeaver Manager.");
                }
            }
        }

        //-------------------------------------------------------------------------
        //【説明】
        //  GraphWeaverスレッドを停止する。
        //-------------------------------------------------------------------------
        public override void stop()
        {
            lock (syncObj)
            {
                // After stop, bStarted is false again, so a later start runs drawMng.start and
                // startThread once more.
                if (this.bStarted == true)
                {
                    this.bStarted = false;
                    loggingStr(ExtLogQueue, "Stopping GraphWeaver Manager.");
                    //このスレッドを終了
                    stopThread();
                }
            }
        }

        private bool sendCoreLib(
            GraphWeaverCore.CommId commId, DocumentInfo docInfo, SheetInfo sheetInfo)
        {
            // Every command goes out as Process except Abort, which uses the Abort message ID; the
            // core receives commId together with the sheet and document.
            Message.CommandId msgId = Message.CommandId.Process;
            GraphWeaverCore.GraphWeaverCoreCommand arg
                = new GraphWeaverCore.GraphWeaverCoreCommand(sheetInfo, docInfo);
            arg.commId = commId;

            if (commId == GraphWeaverCore.CommId.Abort)
            {
                    msgId = Message.CommandId.Abort;
            }
            return sendCommandMessage(this.CoreLib.ID, msgId,  arg);
        }

        //-------------------------------------------------------------------------
        //【説明】
        //  メッセージを処理する。
        //-------------------------------------------------------------------------
        protected internal override void doProcess(Message msg)
        {
            // Only responses are handled. A request, a response from an unknown source, or a core
            // response while ResponseFuncs is null falls through to the unknown-ID log below.
            if (Message.isResponse(msg.MsgId) == true)
            {
                //レスポンスの場合
                if (msg.SrcId == CoreLib.ID)
                {
                    //GraphWeaverCore からのメッセージの場合
                    if (ResponseFuncs != null)
                    {
                        //コールバック関数の呼び出し
                        loggingStr(ExtLogQueue, "Callback ResponseFuncs.");
                        ResponseFuncs(msg.eErrorID);
                        return;
                    }
                }
                else
                {
                    // Responses from either logging manager are dropped without a log line.
                    if ((LogMngInternal != null) && (msg.SrcId == LogMngInternal.ID))
                    {
                        //LoggingMngがからのメッセージの場合
                        return;
                    }
                    if ((LogMng != null) && (msg.SrcId == LogMng.ID))
                    {
                        //LoggingMngがからのメッセージの場合
                        return;
                    }
                }

            }
            loggingStrFmt("Recv unknown ID msg : {0}", new string[] { msg.SrcId.ToString() });
        }

        //-------------------------------------------------------------------------
        //【説明】
        //  新規にドキュメントを作成
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool createDocument(string templateDocPath, out long index)
        {
            // Stays -1 when drawMng is null; otherwise it holds whatever drawMng.createDocument
            // sets, and the failure log shows that value.
            index = -1;
            if ((drawMng !=null)
             && (drawMng.createDocument(docList, templateDocPath, out index) == true))
            {
                // The new document's handle is registered right after creation, looked up through
                // docList by the returned index.
                addBeforeDocumentCloseHandler(docList.GetDocumentInfo(index).handleDoc);
                loggingStrFmt(ExtLogQueue,
                    string.Format("CreateDocument : index = {0}, template = {1}",
                    index, templateDocPath));
                return true;
            }
            loggingStrFmt(ExtLogQueue,
                string.Format("CreateDocument failed : index = {0}, template = {1}",
                index, templateDocPath));
            return false;
        }

        
        //-------------------------------------------------------------------------
        //【説明】
        //  指定のドキュメントを保存
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool saveDocument(long index, string fullPath)
        {
            bool bResult = false;
            if (drawMng != null)
            {
                // The save is fully delegated; this method only adds the log line.
                bResult = drawMng.saveDocument(docList, index, fullPath);
            }
            if (bResult == true)
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("saveDocument : index = {0}, fullPath = {1}",
                    index, fullPath));
            }
            else
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("saveDocument failed : index = {0}, fullPath = {1}",
                    index, fullPath));
            }
            return bResult;
        }


        //-------------------------------------------------------------------------
        //【説明】
        //  指定のドキュメントを閉じる
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool closeDocument(long index)
        {
            bool bResult = false;
            if (drawMng != null)
            {
                bResult = drawMng.closeDocument(docList, index);
            }
            if (bResult == true)
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("closeDocument : index = {0}",
                    index));
            }
            else
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("closeDocument failed : index = {0}",
                    index));
            }
            return bResult;
        }


        //-------------------------------------------------------------------------
        //【説明】
        //  指定のドキュメントを削除する
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool deleteDocument(string fullPath)
        {
            bool bResult = false;
            if (drawMng != null)
            {
                // A path not found in docList is still passed to drawMng, with index -1.
                DocumentInfo dInfo = docList.GetDocumentInfo(fullPath);
                long index = -1;
                if (dInfo != null)
                {
                    index = dInfo.indexDoc;
                }
                bResult = drawMng.deleteDocument(docList, index, fullPath);
            }
            if (bResult == true)
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("deleteDocument : fullPath = {0}",
                    fullPath));
            }
            else
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("deleteDocument failed : fullPath = {0}",
                    fullPath));
            }
            return bResult;
        }


        //-------------------------------------------------------------------------
        //【説明】
        //  ユーザーによる新しいページの追加検知結果を受け
        //  GraphWeaverライブラリにページの引き渡しを行う
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool takeoverPage(long docIndex, string pageName)
        {
            if (drawMng != null)
            {
                // A page already in the document counts as success without another handover. Only
                // a new page reaches drawMng and then gets its page handle registered.
                DocumentInfo dInfo = docList.GetDocumentInfo(docIndex);
                if (dInfo != null)
                {
                    if (dInfo.GetPage(pageName) == null)
                    {
                        //新規ページの追加
                        if (drawMng.takeoverPage(docList, docIndex, pageName) == true)
                        {
                            addBeforePageDeleteHandler(
                                    docList.GetDocumentInfo(docIndex).GetPageHandle(pageName)
                                );
                            loggingStrFmt(ExtLogQueue,
                                string.Format("takeoverPage : index = {0}, pageName = {1}",
                                docIndex, pageName));
                            return true;
                        }
                    }
                    else
                    {
                        loggingStrFmt(ExtLogQueue,
                            string.Format("takeoverPage re-regist: index = {0}, pageName = {1}",
                            docIndex, pageName));
                        //2度以上登録の場合は検知だけで戻る
                        return true;
                    }
                }
            }
            // Reached when drawMng is null, the document index is not in docList, or
            // drawMng.takeoverPage returns false.
            loggingStrFmt(ExtLogQueue,
                string.Format("takeoverPage failed : index = {0}, pageName = {1}",
                docIndex, pageName));
            return false;
        }


        //-------------------------------------------------------------------------
        //【説明】
        //  指定されたページを削除する
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool deletePage(long docIndex, string pageName)
        {
            bool bResult = false;
            if (drawMng != null)
            {
                bResult = drawMng.deletePage(docList, docIndex, pageName);
            }
            if (bResult == true)
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("deletePage : index = {0}, pageName = {1}",
                    docIndex, pageName));
            }
            else
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("deletePage failed : index = {0}, pageName = {1}",
                    docIndex, pageName));
            }
            return bResult;
        }


        //-------------------------------------------------------------------------
        //【説明】
        //  外部プログラムから受け取ったGraphWeaverDataを解析して
        //  GraphWeaverライブラリに引き渡す
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool DoCommand(long docIndex, GraphWeaverData mngInfo)
        {
            // Maps each GraphWeaverData command to a core command. None maps to CommId.None and is
            // still sent, while any value not listed fails without touching docList.
            GraphWeaverCore.CommId commId = GraphWeaverCore.CommId.None;
            bool bCommand = true;
            switch (mngInfo.GetCommand())
            {
                case GraphWeaverData.CommandID.None:
                    commId = GraphWeaverCore.CommId.None;
                    break;
                case GraphWeaverData.CommandID.Abort:
                    commId = GraphWeaverCore.CommId.Abort;
                    break;
                case GraphWeaverData.CommandID.loadData:
                    commId = GraphWeaverCore.CommId.DataLoad;
                    break;
                case GraphWeaverData.CommandID.eraseData:
                    commId = GraphWeaverCore.CommId.DataErase;
                    break;
                case GraphWeaverData.CommandID.setupGraph:
                    commId = GraphWeaverCore.CommId.GraphLoad;
                    break;
                case GraphWeaverData.CommandID.drawGraphAll:
                    commId = GraphWeaverCore.CommId.DataGraphDrawOut;
                    break;
                case GraphWeaverData.CommandID.drawGraph:
                    commId = GraphWeaverCore.CommId.DrawOut;
                    break;
                case GraphWeaverData.CommandID.redrawGraph:
                    commId = GraphWeaverCore.CommId.ReDrawOut;
                    break;
                case GraphWeaverData.CommandID.deleteGraph:
                    commId = GraphWeaverCore.CommId.ClearOut;
                    break;
                case GraphWeaverData.CommandID.drawPoint:
                    commId = GraphWeaverCore.CommId.DrawPoint;
                    break;
                case GraphWeaverData.CommandID.deletePoint:
                    commId = GraphWeaverCore.CommId.ClearPoint;
                    break;
                case GraphWeaverData.CommandID.redrawGraphPoint:
                    commId = GraphWeaverCore.CommId.DataGraphReDraw;
                    break;
                default:
                    bCommand = false;
                    break;
            }
            if (bCommand == true)
            {
                bCommand = false;
                // Both the document and the named page must already be in docList, or the command
                // fails and nothing is sent.
                DocumentInfo dInfo = docList.GetDocumentInfo(docIndex);
                if (dInfo != null)
                {
                    SheetInfo sheetInfo = dInfo.GetPage(mngInfo.GetPageName());
                    if (sheetInfo != null)
                    {
                        // The request's data is copied into the tracked document and sheet before
                        // sending, so the message, which carries those two objects, holds it.
                        mngInfo.CopyTo(dInfo, sheetInfo);
                        // true means only that the message was sent; responses from the core are
                        // handled later in doProcess.
                        bCommand = sendCoreLib(commId, dInfo, sheetInfo);
                    }
                }
            }
            if (bCommand == true)
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("DoCommand : pageName = {0}, commandID = {1}",
                    mngInfo.GetPageName(), mngInfo.GetCommand().ToString()));
            }
            else
            {
                loggingStrFmt(ExtLogQueue,
                    string.Format("DoCommand failed : pageName = {0}, commandID = {1}",
                    mngInfo.GetPageName(), mngInfo.GetCommand().ToString()));
            }
            return bCommand;
        }

        //-------------------------------------------------------------------------
        private void doc_BeforeDocumentClose(Microsoft.Office.Interop.Visio.Document doc)
        {
            // Finds the document by its Visio object and removes its whole entry, so its index no
            // longer resolves in later calls.
            DocumentInfo dInfo = docList.GetDocumentInfo(doc);
            if (dInfo != null)
            {
                docList.Remove(dInfo.indexDoc);
            }
        }

        //-------------------------------------------------------------------------
        private void page_BeforePageDelete(Microsoft.Office.Interop.Visio.Page Page)
        {
            // The owning document is found through Page.Document; a page of a document not in
            // docList is ignored.
            DocumentInfo dInfo = docList.GetDocumentInfo(Page.Document);
            if (dInfo != null)
            {
                dInfo.RemovePage(Page);
            }
        }

    }
}

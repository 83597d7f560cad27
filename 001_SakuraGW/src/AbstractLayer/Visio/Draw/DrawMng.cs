/*
 * Serves document, page and graph-drawing requests over an IVisioDrawAccess backend. Document and
 * page calls run synchronously under the static lock syncObj and report through return values and
 * out parameters. A Process message goes from doProcess to drawGraph, which starts one worker
 * thread per SheetInfo. The worker's doDrawing turns the sheet's title, texts, axes, vertices,
 * lines and bars into backend attributes, stores the returned shape handles on the sheet items and
 * replies through drawThreadFinalize. An Abort message stops a sheet's worker and answers in its
 * place, and the aborted worker sends no reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sakura.GW.AbstractLayer.Draw;
using Sakura.GW.AbstractLayer.Visio.Draw;
using Sakura.GW.AbstractLayer.Document;
using PointAttribute = Sakura.GW.AbstractLayer.Draw.PointAttribute;
using AxisAttribute = Sakura.GW.AbstractLayer.Draw.AxisAttribute;
using Sakura.GW.Manager;
using Sakura.GW.Lib;
using Sakura.GW.Lib.Graph;

namespace Sakura.GW.AbstractLayer.Visio.Draw
{
    /// <summary>
    /// doProcess and the draw workers run on different threads and share drawThreadDict. The
    /// document and page methods take no message and answer through their return values.
    /// </summary>
    public class DrawMng:CommonLayer
    {
        /// <summary>
        /// This backend performs every create, open, save, draw and clear call. initialize fails
        /// while it is null.
        /// </summary>
        private IVisioDrawAccess DrawClass = null;

        /// <summary>
        /// start sets this field. setChildInfo registers this layer with it, and its receiveQueue
        /// becomes sendQueueMaster, the destination for replies.
        /// </summary>
        private Manager.BaseMng Manager;

        /// <summary>
        /// The field is static, so every DrawMng instance shares this one lock. All document and
        /// page methods and every drawThreadDict access take it. C# locks are re-entrant, which
        /// lets deleteDocument call closeDocument while already holding it.
        /// </summary>
        private static readonly object syncObj = new object();

        /// <summary>
        /// At most one live draw thread per SheetInfo. An entry is added in drawGraph and removed
        /// in drawThreadFinalize or, for an aborted worker, in doProcess, all under syncObj.
        /// </summary>
        private Dictionary<SheetInfo, Thread> drawThreadDict = new Dictionary<SheetInfo, Thread>();

        /// <summary>
        /// The name passed to CommonLayer identifies this layer. The backend is only stored here
        /// and is checked in initialize.
        /// </summary>
        public DrawMng(IVisioDrawAccess drawClass)
            :base("DrawMng")
        {
            this.DrawClass = drawClass;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override bool initialize()
        {
            // Without a backend every later call would dereference null, so initialization reports
            // failure instead.
            if (DrawClass == null)
            {
                return false;
            }

            return base.initialize();
        }

        /// <summary>
        /// 起動
        /// </summary>
        public void start(BaseMng manager, MsgQueue logQueue)
        {
            this.Manager = manager;
            //スレッド起動
            Thread thread = startThread();

            //Chaeld情報設定
            if (manager != null)
            {
                this.Manager.setChildInfo(this.ID, thread, this.receiveQueue);
                this.sendQueueMaster = this.Manager.receiveQueue;
                this.loggingQueue = logQueue;
            }
        }

        /// <summary>
        /// 処理メソッド
        /// </summary>
        protected internal override void doProcess(Message msg)
        {
            SheetInfo tmpSheetInfo = null;
            ErrorID errorID = ErrorID.NoError;

            // Commands are either Process or Abort. Responses are ignored, and any other message
            // is only logged.
            if (Message.isCommand(msg.MsgId))
            {
                if (msg.commId == Message.CommandId.Process)
                {
                    // A missing payload or one of another type gives a null draw and so a null
                    // sheet, which is reported below as InternalError.
                    DrawMngCommand draw = msg.getPayload() as DrawMngCommand;
                    if (draw != null)
                    {
                        tmpSheetInfo = draw.sheetInfo;
                    }
                    if (tmpSheetInfo != null)
                    {
                        // drawGraph only starts the worker. On NoError no reply is sent here,
                        // because the worker replies when drawing ends.
                        errorID = drawGraph(msg, draw.commandID, tmpSheetInfo);
                    }
                    else
                    {
                        errorID = ErrorID.InternalError;
                        loggingStr("Error : No payload!");
                    }
                    // This covers a missing payload as well as DrawProcLimitError for a sheet that
                    // already has a running worker.
                    if (errorID != ErrorID.NoError)
                    {
                        sendResponseMessage(msg.SrcId, msg.commId, false, errorID);
                    }
                }
                else if (msg.commId == Message.CommandId.Abort)
                {
                    bool resultBool = false;
                    // The Abort payload names the sheet whose worker is to stop. Matching is by
                    // SheetInfo key, as in drawGraph.
                    DrawMngCommand draw = msg.getPayload() as DrawMngCommand;
                    if (draw != null)
                    {
                        tmpSheetInfo = draw.sheetInfo;
                    }
                    if (tmpSheetInfo != null)
                    {
                        // The dictionary is read under syncObj, as workers add and remove
                        // entries under it.
                        lock (syncObj)
                        {
                            if (this.drawThreadDict.ContainsKey(tmpSheetInfo))
                            {
                                // Thread.Abort raises ThreadAbortException inside doDrawing, so its
                                // closing setScreenUpdating(1) and drawThreadFinalize never run; the
                                // entry is removed here, so later draws for this sheet are accepted
                                // and this abort's reply is the only one for the request.
                                drawThreadDict[tmpSheetInfo].Abort();
                                drawThreadDict.Remove(tmpSheetInfo);
                            }
                        }
                        // Screen updating is turned back on because the aborted doDrawing switched
                        // it off and cannot switch it on again. This also runs when no worker was
                        // found for the sheet.
                        if (this.DrawClass != null)
                        {
                            this.DrawClass.setScreenUpdating(1);
                        }
                        // The abort is reported as succeeded with ProcAbort whether or not a
                        // worker was running for that sheet.
                        errorID = ErrorID.ProcAbort;
                        resultBool = true;

                    }
                    else
                    {
                        errorID = ErrorID.InternalError;
                        loggingStr("Error : No payload!");
                    }
                    // The Abort sender always gets exactly one reply, success or failure.
                    sendResponseMessage(msg.SrcId, msg.commId, resultBool, errorID);
                }
                else
                {
                    loggingStr("Recv unknown command : " + msg.ToString());
                    // An unknown command still gets a failure reply, so its sender is not left
                    // waiting.
                    sendResponseMessage(msg.SrcId, msg.commId, false, ErrorID.InternalError);
                }
            }
            else if (Message.isResponse(msg.MsgId))
            {
                // Responses need no handling here.
                return;
            }
            else
            {
                // Messages that are neither commands nor responses are logged and get no reply.
                loggingStr("Recv unknown message : " + msg.ToString());
            }
        }

        /// <summary>
        /// 後終了メソッド
        /// </summary>
        protected override void afterEndProc()
        {
            // No work is done after the layer ends, and drawThreadDict is left as it is.
            return;
        }

        /// <summary>
        /// 新規文書作成
        /// </summary>
        /// <param name="docList">ドキュメントリスト</param>
        /// <param name="templateDocPath">テンプレートドキュメントパス</param>
        public bool createDocument(DocumentList docList, string templateDocPath, out long index)
        {
            object  doc=null;
            // The index stays -1 unless docList.Add assigns one.
            index =-1;
            lock (syncObj)
            {
                //テンプレートから文書を作成
                doc = this.DrawClass.createDocument(templateDocPath);

                if (doc != null)
                {
                    // The document is registered with an empty path. A later saveDocument given a
                    // path records one. Add's result and index are returned unchanged.
                    return docList.Add(doc, "",out index);
                }

                return false;
            }
        }

        /// <summary>
        /// 文書を開く
        /// </summary>
        /// <param name="docList">ドキュメントリスト</param>
        /// <param name="fullPath">開くドキュメントパス</param>
        public bool openDocument(DocumentList docList, string fullPath, out string docName, out long index)
        {
            index = -1;
            lock (syncObj)
            {
                // The backend fills docName, and the caller receives it even when Add fails
                // afterwards.
                object doc = this.DrawClass.openDocument(fullPath, out docName);
                if ((doc != null) && (docList.Add(doc, fullPath, out index) == true))
                {
                    // The name is recorded on the list entry only after Add has succeeded and set
                    // index.
                    docList.GetDocumentInfo(index).docName = docName;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 既存文書の引継ぎ：登録済みの文書はそのインデックスを返す
        /// </summary>
        /// <param name="docList">ドキュメントリスト</param>
        /// <param name="handleDoc">文書ハンドル</param>
        public bool takeoverDocument(DocumentList docList, object handleDoc, string docName, out string fullPath, out long index)
        {
            lock (syncObj)
            {
                // Lookup is by backend handle, so a repeated takeover returns the existing entry
                // without initializing the document again. In that case the docName argument is
                // not applied.
                DocumentInfo docInfo = docList.GetDocumentInfo(handleDoc);
                if (docInfo == null)
                {
                    // The backend reports the document's path through fullPath. The || stops
                    // before Add when initialization fails.
                    if ((this.DrawClass.initializeDocument(handleDoc, out fullPath) == false)
                     || (docList.Add(handleDoc, fullPath, out index) == false))
                    {
                        // After either failure, index is -1 and fullPath holds whatever
                        // initializeDocument set.
                        index = -1;
                        return false;
                    }
                    docInfo = docList.GetDocumentInfo(index);
                    docInfo.docName = docName;
                }
                // Both the new and the existing case end here, so index and path always come from
                // the list entry.
                index = docInfo.indexDoc;
                fullPath = docInfo.fullPath;
                return true;
            }
        }

        /// <summary>
        /// ドキュメント保存
        /// </summary>
        /// <param name="docList">ドキュメントリスト情報</param>
        /// <param name="index">保存するドキュメントのインデックス</param>
        /// <param name="fullPath">保存先</param>
        public bool saveDocument(DocumentList docList, long index, string fullPath)
        {
            lock (syncObj)
            {
                //ドキュメント情報を取得
                DocumentInfo docInfo = docList.GetDocumentInfo(index);
                if (docInfo != null)
                {
                    // Only the empty string selects the recorded path. Any other value, null
                    // included, is used as the target. Example: an entry recorded as A saved with
                    // B becomes B, and a later save with "" goes to B.
                    if (fullPath != "") //パスが指定されている場合
                    {
                        // The recorded path changes only when the save to the new path succeeded.
                        if (this.DrawClass.saveDocument(docInfo.handleDoc, fullPath) == true)
                        {
                            //情報変更
                            docInfo.fullPath = fullPath;
                            return true;
                        }
                    }
                    else//デフォルトパスに保存
                    {
                        // This saves to the path recorded at open, takeover or an earlier save.
                        // For a created document that is the empty string given at creation.
                        if (this.DrawClass.saveDocument(docInfo.handleDoc, docInfo.fullPath) == true)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

        }

        /// <summary>
        /// ドキュメントクローズ
        /// </summary>
        /// <param name="docList">ドキュメントリスト情報</param>
        /// <param name="index">クローズするドキュメントのインデックス</param>
        public bool closeDocument(DocumentList docList, long index)
        {
            lock (syncObj)
            {
                bool ret = false;
                //ドキュメント情報を取得
                DocumentInfo docInfo = docList.GetDocumentInfo(index);
                if (docInfo != null)
                {
                    // Only the backend document is closed. The entry stays in docList, so its
                    // index still resolves afterwards.
                    ret = this.DrawClass.closeDocument(docInfo.handleDoc);
                }
                // The result is false for an unknown index or a failed close.
                return ret;
            }
        }

        /// <summary>
        /// ドキュメント削除
        /// </summary>
        /// <param name="docList">ドキュメントリスト情報</param>
        /// <param name="docIndex">ドキュメントインデックス(-1の場合はfullPath削除)</param>
        /// <param name="fullPath">ドキュメントパス</param>
        public bool deleteDocument(DocumentList docList, long docIndex, string fullPath)
        {
            bool ret = false;
            // The argument is used as it stands when the path is not registered, so a file that is
            // not open can still be deleted.
            string delPath = fullPath;
            lock (syncObj)
            {
                // The document is looked up by path and closed by the index found with it, so a
                // docIndex of -1 still closes an open document.
                DocumentInfo docInfo = docList.GetDocumentInfo(fullPath);
                if (docInfo != null)
                {
                    // closeDocument takes syncObj again, which the re-entrant lock allows. Its
                    // result is not checked, so deletion is attempted even if closing failed.
                    this.closeDocument(docList, docInfo.indexDoc);
                    // The recorded path replaces the argument as the file to delete.
                    delPath = docInfo.fullPath;
                }
                // A failed delete is logged with the path tried and returned as false.
                ret = this.DrawClass.deleteDocument(delPath);
                if (ret == false)
                {
                    this.loggingStrFmt("Cannot delete file : {0}", delPath);
                }
            }
            return ret;
        }

        /// <summary>
        /// ページ取得
        /// </summary>
        /// <param name="docList">文書リスト情報</param>
        /// <param name="docIndex">文書インデックス</param>
        /// <param name="pageName">ページ名</param>
        public bool takeoverPage(DocumentList docList, long docIndex, string pageName)
        {
            object pageHandle=null;
            bool ret = false;
            lock (syncObj)
            {
                //ドキュメント情報を取得
                DocumentInfo docInfo = docList.GetDocumentInfo(docIndex);
                if (docInfo != null)
                {
                    //ページ追加
                    pageHandle = this.DrawClass.getPage(docInfo.handleDoc, pageName);
                    // The backend looks the page up by name in the document. A null handle means
                    // no such page and gives false.
                    if (pageHandle != null)
                    {
                        // A page already in the entry is not added twice, so a repeated takeover
                        // just returns true.
                        if (docInfo.GetPage(pageHandle) == null)
                        {
                            return docInfo.AddPage(pageHandle, pageName);
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// ページ作成：空のページ名には作成したページの名前が入る
        /// </summary>
        /// <param name="docList">文書リスト情報</param>
        /// <param name="docIndex">文書インデックス</param>
        /// <param name="pageName">ページ名</param>
        public bool createPage(DocumentList docList, long docIndex, ref string pageName)
        {
            lock (syncObj)
            {
                DocumentInfo docInfo = docList.GetDocumentInfo(docIndex);
                if (docInfo != null)
                {
                    // pageName is passed by ref, so a name the backend assigns is recorded by
                    // AddPage and also returned to the caller.
                    object pageHandle = this.DrawClass.createPage(docInfo.handleDoc, ref pageName);
                    if (pageHandle != null)
                    {
                        // A page is listed on the entry only when the backend returned a handle
                        // for it.
                        return docInfo.AddPage(pageHandle, pageName);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// ページ削除
        /// </summary>
        /// <param name="docList">文書リスト情報</param>
        /// <param name="docIndex">文書インデックス</param>
        /// <param name="pageName">ページ名</param>
        public bool deletePage(DocumentList docList, long docIndex, string pageName)
        {
            lock (syncObj)
            {
                //ドキュメント情報を取得
                DocumentInfo docInfo = docList.GetDocumentInfo(docIndex);

                if (docInfo != null)
                {
                    // The handle comes from the entry's page list by name. That list is not
                    // changed here, so the page stays listed after the backend deletes it.
                    if (this.DrawClass.deletePage(docInfo.handleDoc, docInfo.GetPageHandle(pageName)))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// グラフ出力
        /// </summary>
        /// <param name="msg">要求メッセージ</param>
        /// <param name="commID">描画コマンドID</param>
        /// <param name="sheetInfo">シート情報</param>
        public ErrorID drawGraph(Message msg, DrawMngCommand.CommID commID, SheetInfo sheetInfo)
        {

            lock (syncObj)
            {
                // There is one worker per SheetInfo key. A second request for the same sheet is
                // refused with DrawProcLimitError until finalize or an abort removes the first
                // worker's entry.
                if (this.drawThreadDict.ContainsKey(sheetInfo) == false)
                {
                    var thread = new Thread(drawWorker);
                    if (thread != null)
                    {
                        // The thread is named from the page handle's text, which tells workers of
                        // different pages apart.
                        thread.Name = sheetInfo.handlePage.ToString() + "_DrawWorker";
                        // The entry is added under the lock before Start, so the worker's finalize
                        // (which also locks) finds it unless an abort has removed it.
                        this.drawThreadDict.Add(sheetInfo, thread);
                        // The worker receives the request message, so it can reply to the sender,
                        // and its own Thread, so finalize can check that its entry is still the
                        // registered one.
                        WrappingInfo wInfo = new WrappingInfo();
                        wInfo.msg = msg;
                        wInfo.thread = thread;
                        wInfo.commID = commID;
                        wInfo.sheetInfo = sheetInfo;

                        // The thread is started inside the lock. The worker may run at once, but
                        // its finalize waits until this method releases syncObj.
                        thread.Start(wInfo);
                    }
                    // NoError here only means the worker was started. The drawing result is sent
                    // later by drawThreadFinalize.
                    return ErrorID.NoError;
                }
                else
                {
                    return ErrorID.DrawProcLimitError;
                }
            }
        }

        /// <summary>
        /// This is the state handed to one worker thread through Thread.Start, built anew for each
        /// request.
        /// </summary>
        private class WrappingInfo
        {
            public Message msg;
            public Thread thread;
            public DrawMngCommand.CommID commID;
            public SheetInfo sheetInfo;
        }

        /// <summary>
        /// Sends one reply per worker whose entry is still registered, and frees its sheet for the
        /// next draw request.
        /// </summary>
        private void drawThreadFinalize(WrappingInfo info, ErrorID eError)
        {
            lock(syncObj)
            {
                bool result=false;
                if (info != null)
                {
                    // The check is by thread rather than by key. A worker whose entry an abort
                    // removed therefore sends nothing, and cannot remove the entry of a newer
                    // worker for the same sheet.
                    if (this.drawThreadDict.ContainsValue(info.thread))
                    {
                        // Removal is by sheet key, which maps to this thread as just checked under
                        // the same lock.
                        drawThreadDict.Remove(info.sheetInfo);

                        // result is true only for NoError. The error code is sent in either case.
                        if (eError == ErrorID.NoError)
                        {
                            result = true;
                        }
                        sendResponseMessage(info.msg.SrcId, info.msg.commId, result, eError);
                    }
                }
                else
                {
                    // A null info carries no sender, so no reply can be sent. Only a log entry is
                    // written.
                    loggingStr("WrappingInfoがnull");
                }
            }
        }

        /// <summary>
        /// グラフ削除
        /// </summary>
        /// <param name="docList">文書リスト情報</param>
        /// <param name="docIndex">文書インデックス</param>
        /// <param name="pageName">ページ名</param>
        public bool deleteGraph(DocumentList docList, long docIndex, string pageName)
        {
            // This takes the lock and returns false for any arguments, without calling the
            // backend.
            lock (syncObj)
            {
                return false;
            }
        }

        /// <summary>
        /// グラフ編集
        /// </summary>
        /// <param name="docList">文書リスト情報</param>
        /// <param name="docIndex">文書インデックス</param>
        /// <param name="pageName">ページ名</param>
        public bool editGraph(DocumentList docList, long docIndex, string pageName)
        {
            // This takes the lock and returns false for any arguments, without calling the
            // backend.
            lock (syncObj)
            {
                return false;
            }
        }

        private LineAttribute.FormTypes transLineType(int kind)
        {
            // Only kind 1 maps to a solid line. Every other value, for example 0 or 2, gives None.
            switch (kind)
            {
                case 1:
                    return LineAttribute.FormTypes.SolidLine;
                default:
                    return LineAttribute.FormTypes.None;

            }
        }

        private DimValue transDimValue(Point pos, string UnitStr)
        {
            // Copies x, y and z into a DimValue and attaches the sheet's unit string, so each
            // coordinate reaches the backend with its unit.
            return new DimValue()
            {
                X = pos.x,
                Y = pos.y,
                Z = pos.z,
                UnitStr = UnitStr
            };
        }
        /// <summary>
        /// Thread entry of a draw worker. An abort, also one that framework code it interrupted
        /// has wrapped, ends here and the thread returns normally: under Mono, a thread that ends
        /// by an abort exception can crash the process.
        /// </summary>
        private void drawWorker(object objInfo)
        {
            // There is no finally here. When the abort lands inside doDrawing, the screen-updating
            // reset and the reply come from the Abort branch of doProcess instead.
            try
            {
                doDrawing(objInfo);
            }
            catch (Exception) when ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0)
            {
                // ResetAbort cancels the pending abort, so the thread ends by returning.
                // Exceptions raised without a requested abort are not caught here.
                Thread.ResetAbort();
            }
        }

        private double calcTheta(Point startPos, Point endPos)
        {
            // The angle is chosen only by which delta is exactly zero. dx == 0 gives 0; otherwise
            // dy == 0 gives -90; anything else gives 0. Example: (0,0) to (5,0) has dx 5 and dy 0
            // and gives -90, while (0,0) to (0,5) gives 0.
            if ((endPos.x - startPos.x) == 0)
            {
                return 0;
            }
            else if ((endPos.y - startPos.y) == 0.0)
            {
                return -90;
            }
            else
            {
                return 0;
            }
        }

        private PointAttribute.FormTypes transFormType(POINTSHAPE shape)
        {
            PointAttribute.FormTypes Form=PointAttribute.FormTypes.None;
            // Each shape maps to the point form of the same meaning: Quadrangle becomes Square and
            // Stelliform becomes Star. A shape not listed gives None.
            switch (shape)
            {
                case POINTSHAPE.Circle:
                    Form = PointAttribute.FormTypes.Circle; break;
                case POINTSHAPE.Triangle:
                    Form = PointAttribute.FormTypes.Triangle; break;
                case POINTSHAPE.Quadrangle:
                    Form = PointAttribute.FormTypes.Square; break;
                case POINTSHAPE.Pentangle:
                    Form = PointAttribute.FormTypes.Angle5; break;
                case POINTSHAPE.Hexagon:
                    Form = PointAttribute.FormTypes.Angle6; break;
                case POINTSHAPE.Heptagon:
                    Form = PointAttribute.FormTypes.Angle7; break;
                case POINTSHAPE.Octagon:
                    Form = PointAttribute.FormTypes.Angle8; break;
                case POINTSHAPE.Cross:
                    Form = PointAttribute.FormTypes.Cross; break;
                case POINTSHAPE.Stelliform:
                    Form = PointAttribute.FormTypes.Star; break;
                default:
                    break;
            }
            return Form;
        }

        //実描画
        private void doDrawing(object objInfo)
        {
            // Starts as InternalError, so a DrawOut or Redraw whose page setup or title draw fails
            // is reported as InternalError.
            ErrorID errorID = ErrorID.InternalError;
            // This is the Thread.Start argument, and only a WrappingInfo is accepted.
            WrappingInfo wInfo = objInfo as WrappingInfo;
            DrawMngCommand.CommID commID=DrawMngCommand.CommID.None;
            SheetInfo sheetInfo = null;
            DrawAttribute drawAttr=null;

            //情報チェック//
            if(wInfo==null)
            {
                // With no info, finalize can only log. No reply is sent and no entry is removed.
                this.drawThreadFinalize(wInfo, ErrorID.InternalError);
                return;
            }
            commID = wInfo.commID;
            sheetInfo = wInfo.sheetInfo;
            if(sheetInfo==null)
            {
                this.drawThreadFinalize(wInfo, ErrorID.InternalError);
                return;
            }
            if(sheetInfo.graphInfo == null)
            {
                // A sheet without graph data is reported as DrawFormatError before screen updating
                // is touched.
                this.drawThreadFinalize(wInfo, ErrorID.DrawFormatError);
                return;
            }

            // This attribute carries the title only. drawStrings, drawAxis and the later steps
            // build their own attributes.
            drawAttr = new DrawAttribute(sheetInfo.handlePage);
            StringAttribute strAttr = new StringAttribute();

            //変数
            object handle=null;

            //描画開始 ここから
            this.DrawClass.setScreenUpdating(0);

            // Redraw clears the page here and then also runs the DrawOut branch below, because the
            // two ifs are separate.
            if (commID == DrawMngCommand.CommID.Redraw)
            {
                //ページクリア
                if (this.DrawClass.clearPage(sheetInfo.handlePage))
                {
                    errorID = ErrorID.NoError;
                }
            }
            // DrawOut and Redraw draw in a fixed order: page setup, title, texts, X axis, Y axis,
            // vertices with their lines, then bars. The first failing step's error ends the chain,
            // and later steps are skipped.
            if (commID == DrawMngCommand.CommID.DrawOut || commID == DrawMngCommand.CommID.Redraw)
            {
                // A Redraw's successful clear must not count for a failed page setup or title.
                errorID = ErrorID.InternalError;
                if (this.DrawClass.settingPage(sheetInfo.handlePage, sheetInfo.Width, sheetInfo.Height, sheetInfo.Scale, sheetInfo.UnitStr))
                {
                    //シミュレーション結果タイトルの描画
                    string caption;
                    double captionSize;
                    long captionColor;
                    Point? pos;

                    sheetInfo.GetGraphTitle(out caption, out captionSize, out captionColor, out pos);
                    // The caption's UpperCenter point is placed at x = Width/2, y = Height.
                    // Example: a 200 by 100 sheet anchors it at (100, 100).
                    DimValue dimsOfs = new DimValue(sheetInfo.Width / 2, sheetInfo.Height, 0.0f);

                    drawAttr.makeStringAttr(caption, StringAttribute.BasingPoint.UpperCenter, dimsOfs, captionSize, captionColor);
                    if (DrawClass.drawTitle(drawAttr, out handle))
                    {
                        errorID = drawStrings(sheetInfo);
                        if (errorID == ErrorID.NoError)
                        {
                            //XY軸
                            errorID = drawAxis(sheetInfo, SheetInfo.AxisSpec.AxisX, StringAttribute.BasingPoint.UpperCenter);
                            if (errorID == ErrorID.NoError)
                            {
                                // X tick labels are anchored by their upper centre at each tick's
                                // begin point, and Y tick labels by their middle right.
                                errorID = drawAxis(sheetInfo, SheetInfo.AxisSpec.AxisY, StringAttribute.BasingPoint.MiddleRight);
                                if (errorID == ErrorID.NoError)
                                {
                                    errorID = drawPoint(sheetInfo);
                                    if (errorID == ErrorID.NoError)
                                    {
                                        errorID = drawBar(sheetInfo);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (commID == DrawMngCommand.CommID.DrawPoint)
            {
                //Point描画
                errorID = drawPoint(sheetInfo);
            }
            else if (commID == DrawMngCommand.CommID.ClearOut)
            {
                //ページクリア
                if (this.DrawClass.clearPage(sheetInfo.handlePage))
                {
                    // For ClearOut, a failed clear leaves the initial InternalError.
                    errorID = ErrorID.NoError;
                }
            }
            else if (commID == DrawMngCommand.CommID.ClearPoint)
            {
                //Point&Bar削除
                errorID = deletePoint(sheetInfo);
                // Bars are cleared only after every vertex and line was cleared without error.
                if(errorID==ErrorID.NoError)
                {
                    errorID = deleteBar(sheetInfo);
                }
            }
            else if (commID == DrawMngCommand.CommID.RedrawPoint)
            {
                //Point&Bar描画
                errorID = redrawPoint(sheetInfo);
                // RedrawPoint updates existing shapes through their stored handles, vertices first
                // and then bars. Lines are not part of it.
                if (errorID == ErrorID.NoError)
                {
                    errorID = redrawBar(sheetInfo);
                }
            }
            else
            {
                //サポートしていないコマンド
                errorID = ErrorID.NotSupportDrawError;
            }
            // Screen updating is turned back on whatever the result. Only an abort skips this line
            // and the finalize below.
            this.DrawClass.setScreenUpdating(1);
            this.drawThreadFinalize(wInfo, errorID);
            return;
        }

        private StringAttribute.BasingPoint convBasingPoint(TEXTARRANGEMENT arrangement)
        {
            // The one name that differs is MiddleCenter, which becomes Center. A value outside the
            // nine positions falls back to UpperLeft.
            StringAttribute.BasingPoint ret = StringAttribute.BasingPoint.UpperLeft;
            switch (arrangement)
            {
                case TEXTARRANGEMENT.UpperLeft:
                    ret = StringAttribute.BasingPoint.UpperLeft;
                    break;
                case TEXTARRANGEMENT.UpperCenter:
                    ret = StringAttribute.BasingPoint.UpperCenter;
                    break;
                case TEXTARRANGEMENT.UpperRight:
                    ret = StringAttribute.BasingPoint.UpperRight;
                    break;
                case TEXTARRANGEMENT.MiddleLeft:
                    ret = StringAttribute.BasingPoint.MiddleLeft;
                    break;
                case TEXTARRANGEMENT.MiddleCenter:
                    ret = StringAttribute.BasingPoint.Center;
                    break;
                case TEXTARRANGEMENT.MiddleRight:
                    ret = StringAttribute.BasingPoint.MiddleRight;
                    break;
                case TEXTARRANGEMENT.LowerLeft:
                    ret = StringAttribute.BasingPoint.LowerLeft;
                    break;
                case TEXTARRANGEMENT.LowerCenter:
                    ret = StringAttribute.BasingPoint.LowerCenter;
                    break;
                case TEXTARRANGEMENT.LowerRight:
                    ret = StringAttribute.BasingPoint.LowerRight;
                    break;
            }
            return ret;
        }
        private StringAttribute.BasingPoint convAngle2AxisTitlePos(SheetInfo.AxisSpec axisSpec, double angle)
        {
            // Only the angle decides the result. When |angle| mod 360 lies strictly between 90 and
            // 270, the title is anchored by its upper centre, otherwise by its lower centre.
            // Example: 180 and -120 give UpperCenter; 90, 270 and 450 (450 mod 360 = 90) give
            // LowerCenter.
            StringAttribute.BasingPoint ret = StringAttribute.BasingPoint.LowerCenter;
            if (Math.Abs(angle) % 360 > 90 && Math.Abs(angle) % 360 < 270)
            {
                ret = StringAttribute.BasingPoint.UpperCenter;
            }
            return ret;
        }
        private double convAngle2AxisTitleAngle(SheetInfo.AxisSpec axisSpec, double angle)
        {
            // This uses the same range test as convAngle2AxisTitlePos, and in that range it turns
            // the angle by 180 degrees to pair with the swapped anchor. Example: 200 gives 20;
            // -120 gives -300, the same direction as 60; 45 stays 45.
            double ret = angle;
            if (Math.Abs(angle) % 360 > 90 && Math.Abs(angle) % 360 < 270)
            {
                ret -= 180;
            }
            return ret;
        }
        private ErrorID drawStrings(SheetInfo sheetInfo)
        {
            // Draws each free text item of the sheet through drawTitle and keeps the returned
            // handle on the item. The first failure returns DrawInternalError: earlier items keep
            // their new handles and later ones are untouched. A null list draws nothing and
            // succeeds.
            List<TextItem> list = sheetInfo.GetTextItemList();
            // One attribute object is refilled by makeStringAttr for each item.
            DrawAttribute drawAttr = new DrawAttribute(sheetInfo.handlePage);
            object handle = null;

            if (list != null)
            {
                foreach (TextItem text in list)
                {
                    // The position is the item's point in the sheet's unit. The arrangement picks
                    // which point of the text box sits there.
                    drawAttr.makeStringAttr(text.Title, convBasingPoint(text.Arrangement), this.transDimValue(text.Point, sheetInfo.UnitStr), text.Size, text.Color);
                    if (!this.DrawClass.drawTitle(drawAttr, out handle))
                    {
                        return ErrorID.DrawInternalError;
                    }
                    text.Handle = handle;
                }
            }

            return ErrorID.NoError;
        }

        private AxisAttribute.AxisType convAxisSpec2AxisType(SheetInfo.AxisSpec axisSpec)
        {
            // A spec not listed gives AxisType.None.
            AxisAttribute.AxisType ret = AxisAttribute.AxisType.None;
            switch (axisSpec)
            {
                case SheetInfo.AxisSpec.AxisX: ret = AxisAttribute.AxisType.AxisX; break;
                case SheetInfo.AxisSpec.AxisY: ret = AxisAttribute.AxisType.AxisY; break;
                case SheetInfo.AxisSpec.AxisZ: ret = AxisAttribute.AxisType.AxisZ; break;
                case SheetInfo.AxisSpec.Circle: ret = AxisAttribute.AxisType.Circle; break;
            }
            return ret;
        }

        private AxisArrowStyle convARROWSTYLE2AxisArrowStyle(ARROWSTYLE style)
        {
            // A style not listed gives Head, the same result as ARROWSTYLE.Head.
            AxisArrowStyle ret = AxisArrowStyle.Head;
            switch (style)
            {
                case ARROWSTYLE.Head: ret = AxisArrowStyle.Head; break;
                case ARROWSTYLE.Heads: ret = AxisArrowStyle.Heads; break;
                case ARROWSTYLE.NoHeads: ret = AxisArrowStyle.NoHeads; break;
            }
            return ret;
        }
        private ErrorID drawAxis(SheetInfo sheetInfo, SheetInfo.AxisSpec axisSpec, StringAttribute.BasingPoint titleBase)
        {
            // Draws one axis line with its title and arrow style, then its First and Second sets
            // of additional lines. A sheet without that axis draws nothing and returns NoError.
            if (sheetInfo == null)
            {
                return ErrorID.InternalError;
            }
            AxisItem axisitem = null;
            DrawAttribute drawAttr = new DrawAttribute(sheetInfo.handlePage);
            object handle = null;

            axisitem = sheetInfo.GetAxis(axisSpec);
            if (axisitem != null)
            {
                StringAttribute strAttr = new StringAttribute();
                // The axis title sits at the axis End point. Its anchor and rotation come from
                // TitleAngle through the two conversion helpers.
                strAttr.Set(axisitem.Title, convAngle2AxisTitlePos(axisSpec, axisitem.TitleAngle), this.transDimValue(axisitem.End, sheetInfo.UnitStr), axisitem.TitleSize, axisitem.TitleColor, convAngle2AxisTitleAngle(axisSpec, axisitem.TitleAngle));

                // The axis line runs from Begin to End with the axis colour, thickness and line
                // kind.
                LineAttribute lineAttr = new LineAttribute(transLineType(axisitem.LineKind), axisitem.Color, axisitem.Thickness, this.transDimValue(axisitem.Begin, sheetInfo.UnitStr), this.transDimValue(axisitem.End, sheetInfo.UnitStr));

                drawAttr.makeAxisAttr(strAttr, convAxisSpec2AxisType(axisSpec), convARROWSTYLE2AxisArrowStyle(axisitem.ArrowStyle), lineAttr);

                // The additional lines are drawn only after the axis itself was drawn. A failed
                // axis returns DrawInternalError.
                if (DrawClass.drawAxis(drawAttr, out handle))
                {
                    axisitem.Handle = handle;

                    //目盛りの描画---------------------//
                    List<AdditionalItem> list=sheetInfo.GetAdditionalList(axisSpec, SheetInfo.AdditionSpec.First);
                    // In the First set, each line carries a label (item.Title at SubSize1 and
                    // SubColor1, unrotated) anchored at the line's Begin point by titleBase.
                    if (list != null)
                    {
                        List<DrawAttribute> drawList = new List<DrawAttribute>();
                        List<AdditionalItem> itemList = new List<AdditionalItem>();
                        foreach (AdditionalItem item in list)
                        {
                            // Null entries are left out of both lists, so drawList and itemList
                            // stay index-aligned for handle assignment.
                            if (item != null)
                            {
                                StringAttribute subTitleAttr = new StringAttribute();
                                DrawAttribute tmpAttr = new DrawAttribute(sheetInfo.handlePage);
                                DimValue dimsOfs = new DimValue(this.transDimValue(item.Begin, sheetInfo.UnitStr));
                                subTitleAttr.Set(item.Title, titleBase, dimsOfs, item.SubSize1, item.SubColor1, 0);

                                tmpAttr.makeLineAttr(subTitleAttr, transLineType(item.LineKind)
                                    , item.Thickness, item.Color, transDimValue(item.Begin, sheetInfo.UnitStr), transDimValue(item.End, sheetInfo.UnitStr));

                                drawList.Add(tmpAttr);
                                itemList.Add(item);
                            }
                        }
                        List<object> handleList;
                        // All lines of the set go to the backend in a single call.
                        if (!DrawClass.drawLineMany(drawList, out handleList))
                        {
                            return ErrorID.DrawInternalError;
                        }
                        // Handles are assigned by position only when the backend returned exactly
                        // one per line. Otherwise the items keep their previous handles.
                        if (handleList.Count == itemList.Count)
                        {
                            for (int i = 0; i < itemList.Count; i++)
                            {
                                itemList[i].Handle = handleList[i];
                            }
                        }
                    }

                    //目盛りの描画-----------------------//
                    list = sheetInfo.GetAdditionalList(axisSpec, SheetInfo.AdditionSpec.Second);
                    // The Second set is batched the same way, but its lines carry no label (a null
                    // string attribute).
                    if (list != null)
                    {
                        List<DrawAttribute> drawList = new List<DrawAttribute>();
                        List<AdditionalItem> itemList = new List<AdditionalItem>();
                        foreach (AdditionalItem item in list)
                        {
                            if (item != null)
                            {
                                DrawAttribute tmpAttr = new DrawAttribute(sheetInfo.handlePage);//メモリ確保
                                DimValue dimsOfs = new DimValue(this.transDimValue(item.Begin, sheetInfo.UnitStr));

                                tmpAttr.makeLineAttr(null, transLineType(item.LineKind)
                                    , item.Thickness, item.Color, transDimValue(item.Begin, sheetInfo.UnitStr), transDimValue(item.End, sheetInfo.UnitStr));

                                drawList.Add(tmpAttr);
                                itemList.Add(item);
                            }
                        }
                        List<object> handleList;
                        if (!DrawClass.drawLineMany(drawList, out handleList))
                        {
                            // When this set fails, the First set stays drawn and keeps its
                            // handles.
                            return ErrorID.DrawInternalError;
                        }
                        if (handleList.Count == itemList.Count)
                        {
                            for (int i = 0; i < itemList.Count; i++)
                            {
                                itemList[i].Handle = handleList[i];
                            }
                        }
                    }
                }
                else
                {
                    return ErrorID.DrawInternalError;
                }
            }
            return ErrorID.NoError;
        }

        private ErrorID drawPoint(SheetInfo sheetInfo)
        {
            // For each series, draws the valid vertices in one batch, then the lines between
            // consecutive valid vertices in another, attached to the vertex shapes. Handles go
            // back onto the items. A series with a null vertex list is skipped together with its
            // lines.
            if (sheetInfo == null)
            {
                return ErrorID.InternalError;
            }

            for (int i = 0; i < sheetInfo.GetSeriesNo(); i++)
            {
                //頂点描画////
                List<VertexItem> list = sheetInfo.GetVertexList(i);
                DrawAttribute drawAttr = new DrawAttribute(sheetInfo.handlePage);
                StringAttribute strAttr = new StringAttribute();

                if (list != null)
                {
                    List<DrawAttribute> drawList = new List<DrawAttribute>();
                    List<object> handleList = new List<object>();

                    foreach (VertexItem item in list)
                    {
                        DrawAttribute tmpAttr = new DrawAttribute(sheetInfo.handlePage);//メモリ確保
                        StringAttribute tmpStrAttr = new StringAttribute();
                        // Vertex labels here are size 10 and black, anchored by their upper
                        // centre. redrawPoint uses the item's TitleColor instead.
                        tmpStrAttr.Set(item.Title, StringAttribute.BasingPoint.UpperCenter, null, 10, new RGB(ColorIndex.Black).ToLong(), 0);
                        tmpAttr.makePointAttr(tmpStrAttr, this.transFormType(item.Shape), item.Color, this.transDimValue(item.Point, sheetInfo.UnitStr), new DimValue(item.Size));
                        
                        // Attributes are built for every vertex, but only valid ones are queued,
                        // so drawList holds the valid vertices in list order.
                        if (item.Valid == true)
                        {
                            drawList.Add(tmpAttr);
                        }
                    }
                    if (!DrawClass.drawPointMany(drawList, out handleList))
                    {
                        return ErrorID.DrawInternalError;
                    }
                    //頂点ハンドル設定
                    int cnt = 0;
                    // Handles are handed out in that same order, with cnt counting valid vertices
                    // only. Example: [valid, invalid, valid] sends two attributes, gets h0 and h1
                    // back, and stores h0, null, h1.
                    foreach (VertexItem item in list)
                    {
                        if (item.Valid == true)
                        {
                            item.Handle = handleList[cnt++];
                        }
                        else
                        {
                            item.Handle = null;
                        }

                    }
                    //線描画///
                    List<LineItem> lineList = sheetInfo.GetPointLineList(i);
                    // Line k joins vertex k and vertex k + 1. index therefore counts every line
                    // entry, null or not, to keep that pairing.
                    if (lineList != null)
                    {
                        List<DrawAttribute> drawLineList = new List<DrawAttribute>();
                        List<LineItem> itemList = new List<LineItem>();
                        int index = 0;
                        foreach (LineItem item in lineList)
                        {
                            // As for a vertex left out above, a line that is not drawn has no
                            // handle, so deletePoint passes over it.
                            if (item != null)
                            {
                                item.Handle = null;
                            }
                            if (item != null && item.Valid == true)
                            {
                                if (list[index].Valid == true && list[index + 1].Valid == true)
                                {
                                    // Each ConnectAttribute carries the end vertex's handle and
                                    // shape form for the backend.
                                    ConnectAttribute begin = new ConnectAttribute(list[index].Handle, this.transFormType(list[index].Shape));
                                    ConnectAttribute end = new ConnectAttribute(list[index + 1].Handle, this.transFormType(list[index + 1].Shape));
                                    StringAttribute lineStrAttr = new StringAttribute();
                                    DrawAttribute tmpAttr = new DrawAttribute(sheetInfo.handlePage);

                                    // Line labels use size 5 and the item's TitleColor.
                                    lineStrAttr.Set(item.Title, StringAttribute.BasingPoint.UpperCenter, null, 5, item.TitleColor, 0);

                                    tmpAttr.makeLineAttr(lineStrAttr, this.transLineType(item.LineKind)
                                        , item.Thickness, item.Color, this.transDimValue(item.Begin, sheetInfo.UnitStr), this.transDimValue(item.End, sheetInfo.UnitStr)
                                        , begin, end);

                                    drawLineList.Add(tmpAttr);
                                    itemList.Add(item);
                                }
                            }
                            index++;
                        }
                        List<object> handleLineList;
                        if (!DrawClass.drawLineMany(drawLineList, out handleLineList))
                        {
                            return ErrorID.DrawInternalError;
                        }
                        // Only an exact count match assigns handles. Otherwise the lines keep the
                        // null handles set above, even those that were drawn.
                        if (handleLineList.Count == itemList.Count)
                        {
                            for (int j = 0; j < itemList.Count; j++)
                            {
                                itemList[j].Handle = handleLineList[j];
                            }
                        }
                    }
                    /////////////////////////
                }
            }

            return ErrorID.NoError;
        }
        private ErrorID redrawPoint(SheetInfo sheetInfo)
        {
            // Redraws only the vertices of each series. Each valid vertex's stored handle is
            // passed by ref, and the handle the backend returns replaces it. Invalid vertices keep
            // whatever handle they have, and lines are not touched.
            if (sheetInfo == null)
            {
                return ErrorID.InternalError;
            }

            for (int i = 0; i < sheetInfo.GetSeriesNo(); i++)
            {
                //頂点描画////
                List<VertexItem> list = sheetInfo.GetVertexList(i);
                DrawAttribute drawAttr = new DrawAttribute(sheetInfo.handlePage);
                StringAttribute strAttr = new StringAttribute();
                object handle = null;

                if (list != null)
                {
                    foreach (VertexItem item in list)
                    {
                        // One attribute pair is refilled for each vertex, invalid ones included,
                        // though only valid ones are sent.
                        strAttr.Set(item.Title, StringAttribute.BasingPoint.UpperCenter, null, 10, item.TitleColor, 0);
                        drawAttr.makePointAttr(strAttr, this.transFormType(item.Shape), item.Color, this.transDimValue(item.Point, sheetInfo.UnitStr), new DimValue(item.Size));

                        if (item.Valid == true)
                        {
                            handle = item.Handle;
                            // There is one backend call per vertex. The first failure returns
                            // DrawInternalError and leaves later vertices as they were.
                            if (!DrawClass.drawPoint(drawAttr,ref handle))
                            {
                                return ErrorID.DrawInternalError;
                            }
                            item.Handle = handle;
                        }
                    }
                }
            }

            return ErrorID.NoError;
        }

        /// <summary>
        /// Every series is cleared. Lines go first, before the vertices they are glued to.
        /// </summary>
        private ErrorID deletePoint(SheetInfo sheetInfo)
        {
            if (sheetInfo == null)
            {
                return ErrorID.InternalError;
            }

            for (int i = 0; i < sheetInfo.GetSeriesNo(); i++)
            {
                //頂点削除////
                List<VertexItem> list = sheetInfo.GetVertexList(i);
                DrawAttribute drawAttr = new DrawAttribute(sheetInfo.handlePage);
                StringAttribute strAttr = new StringAttribute();

                if (list != null)
                {
                    // The lines of a series are cleared only when its vertex list is non-null.
                    List<LineItem> linelist = sheetInfo.GetPointLineList(i);
                    if (linelist != null)
                    {
                        foreach (LineItem item in linelist)
                        {
                            // A null handle means the item was never drawn or is already cleared,
                            // so it is skipped. A repeated ClearPoint therefore makes no backend
                            // calls for cleared items.
                            if (item != null && item.Handle != null)
                            {
                                // drawAttr only supplies the page handle here.
                                if (!DrawClass.clearObject(drawAttr.pageHandle, item.Handle))
                                {
                                    return ErrorID.DrawInternalError;
                                }
                                // The handle is cleared only after the backend removed the shape,
                                // so after a failure the item still refers to it.
                                item.Handle = null;
                            }
                        }
                    }


                    foreach (VertexItem item in list)
                    {
                        if (item != null && item.Handle != null)
                        {
                            if (!DrawClass.clearObject(drawAttr.pageHandle, item.Handle))
                            {
                                return ErrorID.DrawInternalError;
                            }
                            item.Handle = null;
                        }

                    }

                }
            }
            return ErrorID.NoError;
        }

        private BarType convBarType(Sakura.GW.Lib.Graph.BarType type)
        {
            // Maps the graph library's bar type to the draw layer's type of the same name. A value
            // not listed gives Vertical.
            BarType ret = BarType.Vertical;
            switch (type)
            {
                case Sakura.GW.Lib.Graph.BarType.Vertical:
                    ret = BarType.Vertical; break;
                case Sakura.GW.Lib.Graph.BarType.Horizontal:
                    ret = BarType.Horizontal; break;
                default:
                    break;
            }
            return ret;
        }

        private ErrorID drawBar(SheetInfo sheetInfo)
        {
            // Batches bars the same way drawPoint batches vertices. Attributes are built for every
            // bar, only valid ones go to one drawBarMany call, and handles come back in order with
            // null for invalid bars.
            if (sheetInfo == null)
            {
                return ErrorID.InternalError;
            }

            for (int i = 0; i < sheetInfo.GetSeriesNo(); i++)
            {
                //バー描画////
                List<BarItem> list = sheetInfo.GetBarList(i);
                DrawAttribute drawAttr = new DrawAttribute(sheetInfo.handlePage);
                StringAttribute strAttr = new StringAttribute();

                if (list != null)
                {
                    List<DrawAttribute> drawList = new List<DrawAttribute>();
                    List<object> handleList = new List<object>();

                    foreach (BarItem item in list)
                    {
                        DrawAttribute tmpAttr = new DrawAttribute(sheetInfo.handlePage);//メモリ確保
                        StringAttribute tmpStrAttr = new StringAttribute();
                        // Bar labels are size 10 with the item's TitleColor. The bar spans Begin
                        // to End with the item's Width.
                        tmpStrAttr.Set(item.Title, StringAttribute.BasingPoint.UpperCenter, null, 10, item.TitleColor,0);
                        tmpAttr.makeBarAttr(tmpStrAttr, this.convBarType(item.BarSpec), item.Width, item.Color, this.transDimValue(item.Begin, sheetInfo.UnitStr), this.transDimValue(item.End, sheetInfo.UnitStr));

                        if (item.Valid == true)
                        {
                            drawList.Add(tmpAttr);
                        }
                    }
                    // An empty drawList is still sent to the backend, and its result decides
                    // success.
                    if (!DrawClass.drawBarMany(drawList, out handleList))
                    {
                        return ErrorID.DrawInternalError;
                    }
                    //頂点ハンドル設定
                    int cnt = 0;
                    foreach (BarItem item in list)
                    {
                        if (item.Valid == true)
                        {
                            // cnt counts valid bars only, so it needs one returned handle per
                            // queued bar. Example: [valid, invalid] stores h0, then null.
                            item.Handle = handleList[cnt++];
                        }
                        else
                        {
                            item.Handle = null;
                        }
                    }
                    /////////////////////////
                }
            }

            return ErrorID.NoError;
        }
        private ErrorID redrawBar(SheetInfo sheetInfo)
        {
            // Updates each valid bar through its stored handle, one backend call per bar, and
            // stores the handle that comes back. Invalid bars keep their handles.
            if (sheetInfo == null)
            {
                return ErrorID.InternalError;
            }

            for (int i = 0; i < sheetInfo.GetSeriesNo(); i++)
            {
                //バー描画////
                List<BarItem> list = sheetInfo.GetBarList(i);
                object handle = null;

                if (list != null)
                {
                    foreach (BarItem item in list)
                    {
                        DrawAttribute drawAttr = new DrawAttribute(sheetInfo.handlePage);
                        StringAttribute strAttr = new StringAttribute();

                        strAttr.Set(item.Title, StringAttribute.BasingPoint.UpperCenter, null, 10, item.TitleColor, 0);
                        drawAttr.makeBarAttr(strAttr, this.convBarType(item.BarSpec), item.Width, item.Color, this.transDimValue(item.Begin, sheetInfo.UnitStr), this.transDimValue(item.End, sheetInfo.UnitStr));

                        if (item.Valid == true)
                        {
                            handle = item.Handle;
                            // The first failure returns DrawInternalError, and later bars keep
                            // their previous handles.
                            if (!DrawClass.drawBar(drawAttr,ref handle))
                            {
                                return ErrorID.DrawInternalError;
                            }
                            item.Handle = handle;
                        }

                    }
                }
                else
                {
                    // A series without a bar list ends the run with InternalError, with earlier
                    // series already redrawn. Example: bars in series 0 and a null list for series
                    // 1 give InternalError after series 0 is done.
                    return ErrorID.InternalError;
                }
            }

            return ErrorID.NoError;
        }

        /// <summary>
        /// The bars of every series are cleared; a failure leaves the later bars and their handles
        /// as they were.
        /// </summary>
        private ErrorID deleteBar(SheetInfo sheetInfo)
        {
            if (sheetInfo == null)
            {
                return ErrorID.InternalError;
            }

            for (int i = 0; i < sheetInfo.GetSeriesNo(); i++)
            {
                //頂点削除////
                List<BarItem> list = sheetInfo.GetBarList(i);
                // drawAttr only supplies the page handle for clearObject.
                DrawAttribute drawAttr = new DrawAttribute(sheetInfo.handlePage);
                StringAttribute strAttr = new StringAttribute();
                if (list != null)
                {
                    foreach (BarItem item in list)
                    {
                        // Null handles, from bars never drawn, invalid or already cleared, are
                        // skipped.
                        if (item != null && item.Handle != null)
                        {
                            if (!DrawClass.clearObject(drawAttr.pageHandle, item.Handle))
                            {
                                return ErrorID.DrawInternalError;
                            }
                            // The handle is cleared only after the backend removed the bar.
                            item.Handle = null;
                        }
                    }
                }
            }
            return ErrorID.NoError;
        }
    }
}

/*
 * Wraps three drawMng calls: page creation, taking over an already open Visio document, and
 * opening a document file. On success each one subscribes the Visio close or delete event for the
 * result, then logs to ExtLogQueue. drawMng does the work and registers the result in docList, and
 * these methods then read the Visio handle back out of docList, so the subscription must come
 * after the drawMng call. A null drawMng makes every method log a failure and return false.
 */
namespace Sakura.GW.AbstractLayer.Visio
{
    public partial class GraphWeaverMng
    {
        //-------------------------------------------------------------------------
        //【説明】
        //  指定のドキュメントにページを作成する（空のページ名には作成したページ名が入る）
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool createPage(long docIndex, ref string pageName)
        {
            if ((drawMng != null)
             && (drawMng.createPage(docList, docIndex, ref pageName) == true))
            {
                // The handle is looked up by pageName after drawMng has filled it in, so a call
                // that passed an empty name still finds the new page.
                addBeforePageDeleteHandler(docList.GetDocumentInfo(docIndex).GetPageHandle(pageName));
                loggingStrFmt(ExtLogQueue,
                    string.Format("createPage : index = {0}, pageName = {1}",
                    docIndex, pageName));
                return true;
            }
            // On failure pageName is logged as the caller passed it or as drawMng left it.
            loggingStrFmt(ExtLogQueue,
                string.Format("createPage failed : index = {0}, pageName = {1}",
                docIndex, pageName));
            return false;
        }

        //-------------------------------------------------------------------------
        //【説明】
        //  既存のドキュメントを引き継ぐ（登録済みならそのインデックスを返す）
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool takeoverDocument(Microsoft.Office.Interop.Visio.Document doc, ref string docName, ref string fullPath, ref long docIndex)
        {
            if ((drawMng != null) && (doc != null))
            {
                // This is checked before takeoverDocument, which registers the document, so
                // afterwards the lookup would always succeed. bNew keeps a document taken over
                // twice from getting a second BeforeDocumentClose subscription, which would run
                // the handler twice per close.
                bool bNew = (docList.GetDocumentInfo(doc) == null);
                if (drawMng.takeoverDocument(docList, doc, doc.Name, out fullPath, out docIndex) == true)
                {
                    if (bNew)
                    {
                        addBeforeDocumentCloseHandler(doc);
                    }
                    docName = doc.Name;
                    loggingStrFmt(ExtLogQueue,
                        string.Format("takeoverDocument : index = {0}, docName = {1}",
                        docIndex, docName));
                    return true;
                }
            }
            // docName is only assigned on success, so the failure log shows the value the caller
            // passed in.
            loggingStrFmt(ExtLogQueue,
                string.Format("takeoverDocument failed : docName = {0}", docName));
            return false;
        }

        //-------------------------------------------------------------------------
        //【説明】
        //  ドキュメントファイルを開く
        //【戻り値】
        //  true:正常,false:異常
        //-------------------------------------------------------------------------
        public bool openDocument(string fullPath, ref string docName, ref long docIndex)
        {
            if ((drawMng != null)
             && (drawMng.openDocument(docList, fullPath, out docName, out docIndex) == true))
            {
                // The handle comes from the docList entry that drawMng registered under the
                // returned docIndex.
                addBeforeDocumentCloseHandler(docList.GetDocumentInfo(docIndex).handleDoc);
                loggingStrFmt(ExtLogQueue,
                    string.Format("openDocument : index = {0}, fullPath = {1}",
                    docIndex, fullPath));
                return true;
            }
            loggingStrFmt(ExtLogQueue,
                string.Format("openDocument failed : fullPath = {0}", fullPath));
            return false;
        }

        /// <summary>
        /// Hooks the document's close so that it leaves docList.
        /// </summary>
        private void addBeforeDocumentCloseHandler(object handleDoc)
        {
            ((Microsoft.Office.Interop.Visio.Document)handleDoc).BeforeDocumentClose += doc_BeforeDocumentClose;
        }

        /// <summary>
        /// Hooks the page's delete so that it leaves its DocumentInfo.
        /// </summary>
        private void addBeforePageDeleteHandler(object handlePage)
        {
            ((Microsoft.Office.Interop.Visio.Page)handlePage).BeforePageDelete += page_BeforePageDelete;
        }
    }
}

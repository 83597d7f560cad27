/*
 * Declares the operations a Visio drawing back end offers, with documents, pages, layers and
 * shapes all passed as untyped object handles. Calls follow that containment: a document handle
 * from createDocument or openDocument is needed to create or fetch pages, and a page handle is
 * needed to create layers and to clear, size or delete the page. Drawing calls take a
 * DrawAttribute and hand shape handles back through out or ref parameters. Most operations report
 * success as a bool, and screen updating is read and set as a short. Implementations are
 * IDisposable, and callers can register delegates that are called when Visio shuts down.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Sakura.GW.AbstractLayer.Visio
{
    /// <summary>
    /// Signature of the handler given to setCallbackVisioClosed and resetCallbackVisioClosed; it
    /// takes no arguments and returns nothing, so the call itself is the only information it
    /// receives.
    /// </summary>
    public delegate void callbackVisioDrawClosed();

    /// <summary>
    /// Visioの描画に関する情報を記述する
    /// </summary>    
    public interface IVisioDrawAccess : IDisposable
    {
        #region 1.1.1 Visioの設定

        /// <summary>
        /// Visioをシャットダウンする際に呼び出すデリゲートを登録する
        /// </summary>
        void        setCallbackVisioClosed( callbackVisioDrawClosed func );

        /// <summary>
        /// Visioをシャットダウンする際に呼び出すデリゲートの登録を解除する
        /// </summary>
        void        resetCallbackVisioClosed( callbackVisioDrawClosed func );

        /// <summary>
        /// Visioをシャットダウンする場合、呼び出す
        /// </summary>
        bool        shutdownApplication();

        /// <summary>
        /// 描画しようとしているVisioドキュメントを取得する
        /// </summary>
        Object      getThisDocumentHandle();
        #endregion 1.1.1


        #region 1.1.2 ドキュメントの設定

        /// <summary>
        /// Visioドキュメントのハンドラを作る
        /// </summary>        
        Object      createDocument(string templateFilePath);

        /// <summary>
        /// 指定したパスで、　ドキュメントを削除する
        /// </summary>
        bool        deleteDocument(String fullPath);

        /// <summary>
        /// Visioドキュメントを開く
        /// </summary>       
        object      openDocument(string fullPath, out string docName);

        /// <summary>
        /// Visioドキュメントを保存する
        /// </summary>        
        bool        saveDocument(Object handleDoc, string fullPath);

        /// <summary>
        /// Visioドキュメントを初期化する
        /// </summary>        
        bool        initializeDocument(Object handleDoc, out string fullPath);

        /// <summary>
        /// Visioドキュメントを終わる
        /// </summary>       
        bool        closeDocument(Object handleDoc);

        #endregion 1.1.2        


        #region 1.1.3 ページ・レーンの設定

        /// <summary>
        /// Visioページを新規作成する
        /// </summary>        
        object      createPage(object handleDoc, ref string pageName);

        /// <summary>
        /// Visioドキュメントの中に、全部ページを取る
        /// </summary>        
        List<Object>     getPageAll(Object handleDoc);

        /// <summary>
        /// 指定したVisioページを取る
        /// </summary>        
        object      getPage(object handleDoc, string pageName);

        /// <summary>
        /// 指定したVisioページを初期化する
        /// </summary>        
        bool        clearPage(object handlePage);              

        /// <summary>
        /// 指定したVisioページを削除する
        /// </summary>
        bool        deletePage(object handleDoc, object handlePage);
        

        /// <summary>
        /// 書かれるページの大きさを決める
        /// </summary>        
        bool settingPage(object handlePage,
            double width, double height, double scaling, string UnitStr);

        /// <summary>
        /// Visioドキュメント内のページにレイヤンを作る
        /// </summary>        
        object      createLayer(object handlePage, string layerName);

        /// <summary>
        /// 指定したVisioレイヤーを削除する
        /// </summary>        
        bool        deleteLayer(object handleLayer, bool withShapes);
        #endregion 1.1.3

        #region 1.1.4 図面を作る

        /// <summary>
        /// 題を作る
        /// </summary>        
        bool        drawTitle(
            AbstractLayer.Draw.DrawAttribute      attr,
            out object              objHandle);

        /// <summary>
        /// 点で図面を作る
        /// </summary>        
        bool        drawPoint(
            AbstractLayer.Draw.DrawAttribute      attr,
            ref object              objHandle);

        /// <summary>
        /// 点の列で図面を作る
        /// </summary>        
        bool        drawPointMany(
            List<AbstractLayer.Draw.DrawAttribute> attrList,
            out List<Object>    objHandleList);

        /// <summary>
        /// 線で図面を作る
        /// </summary>        
        bool        drawLine(
            AbstractLayer.Draw.DrawAttribute      attr,
            ref object              objHandle);

        /// <summary>
        /// 線の列で図面を作る
        /// </summary>        
        bool        drawLineMany(
            List<AbstractLayer.Draw.DrawAttribute> attrList,
            out List<Object>    objHandleList);

        /// <summary>
        /// バーで図面を作る
        /// </summary>       
        bool    drawBar(
            AbstractLayer.Draw.DrawAttribute      attr,
            ref object              objHandle);

        /// <summary>
        /// バー列で図面を作る
        /// </summary>        
        bool        drawBarMany(
            List<AbstractLayer.Draw.DrawAttribute> attrList,
            out List<Object>    objHandleList);

        /// <summary>
        /// 軸で図面を作る
        /// </summary>        
        bool        drawAxis(
            AbstractLayer.Draw.DrawAttribute      attr,
            out object              objHandle);

        /// <summary>
        /// 円形で図面を作る
        /// </summary>        
        bool        drawCircle(
            AbstractLayer.Draw.DrawAttribute      attr,
            out object              objHandle);

        /// <summary>
        /// 図面を作る
        /// </summary>        
        bool        draw(
            AbstractLayer.Draw.DrawAttribute      attr, 
            out object              objHandle);

        #endregion 1.1.4

        #region 1.1.5 図面を削除する

        /// <summary>
        /// 単純に図面を削除する
        /// </summary>        
        bool        clearObject(object pageHandle, object objHandle);

        #endregion 1.1.5

        #region 1.1.6 画面更新を停止する

        /// <summary>
        /// 画面更新の有効・無効を取る
        /// </summary>
        short       getScreenUpdating();


        /// <summary>
        /// 画面更新の有効・無効を設定する
        /// </summary>
        void        setScreenUpdating( short bUpdate );
         
        #endregion 1.1.6
    }
}

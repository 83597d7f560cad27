/*
 * Adds a Visio toolbar button that collects graph settings from a dialog, prepares a target
 * document and page through the GraphWeaverMng manager, fills a GraphWeaverData package with page,
 * data, size, title, axis and series settings, and sends it to be drawn. The manager reports back
 * through CallbackFunc, which clears bExecuting so the button works again. In live mode the class
 * reads each series' CSV file itself, one row at a time: the click sends the first row with a full
 * draw, and each callback waits, reads the next row and sends a point redraw, until every file
 * ends or the run is aborted from the Process form. mngInfo, docIndex and dynamicData are shared
 * by all these steps.
 */
using System;
using System.Collections.Generic;
using Sakura.GW;
using Sakura.GW.Lib;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using Sakura.GW.AbstractLayer;

using Visio = Microsoft.Office.Interop.Visio;
using Sakura.GW.AbstractLayer.Visio;
using Sakura.GW.Visio.Draw;

using System.Windows.Forms;

namespace GW_VisioAddin
{
  public partial class VisioAddInLib
  {
    private Visio.Application myApp;
    private Microsoft.Office.Core.CommandBar myCommBar;
    private Microsoft.Office.Core.CommandBars visCommBars;
    private Microsoft.Office.Core.CommandBarButton myFirstCommBtn;

    /// <summary>
    /// Receives every command through DoCommand and answers through ResponseFuncs; ShutDown sets it
    /// to null, so no command may be sent after that.
    /// </summary>
    private GraphWeaverMng visioManager;
    private VisioAddInLib_draw visioDrawModule;

    /// <summary>
    /// Command package rebuilt on each confirmed click and then reused by the live redraws and by
    /// Abort, which change only its command and row data.
    /// </summary>
    private GraphWeaverData mngInfo;

    private object missing = Type.Missing;

    private SetGraphForm setGraphForm = new SetGraphForm();
    /// <summary>
    /// Manager index of the target document, filled by createDocument, takeoverDocument or
    /// openDocument; it stays -1 until a click sets one.
    /// </summary>
    private long docIndex = -1;
    /// <summary>
    /// Re-entry guard: clicks are ignored while it is true. It is set just before the first command
    /// is sent and cleared when a callback finds nothing more to send or a send is refused.
    /// </summary>
    public Boolean bExecuting = false;
    private Process procForm = null;
    /// <summary>
    /// Last result reported by the manager, or InternalError when a live redraw could not be sent.
    /// </summary>
    public ErrorID eGWErrorID = ErrorID.NoError;

    /// <summary>
    /// True once every live series has reached end of file or the run has been terminated;
    /// CallbackFunc stops issuing redraws from then on.
    /// </summary>
    public Boolean dataEnd = false;
    /// <summary>
    /// Reading state for one live series: the open reader, whether it is finished, the last line
    /// read and the points parsed from that line.
    /// </summary>
    public class dynamicDataClass
    {
      public StreamReader csvFile;
      public Boolean csvEnd = false;
      public string csvLine;
      public List<Sakura.GW.Lib.Point> pointList = new List<Sakura.GW.Lib.Point>();
    }
    /// <summary>
    /// Five series slots; every loop below indexes them by setGraphForm.seriesNo.
    /// </summary>
    dynamicDataClass[] dynamicData = new dynamicDataClass[]{new dynamicDataClass(),
                                                            new dynamicDataClass(),
                                                            new dynamicDataClass(),
                                                            new dynamicDataClass(),
                                                            new dynamicDataClass()};

    /// <summary>
    /// The draw module wraps the Visio application, the manager is built on that module, and
    /// CallbackFunc is subscribed so that every command result comes back to this object.
    /// </summary>
    public VisioAddInLib(Visio.Application Application)
    {
      this.myApp = Application;
      visioDrawModule = new VisioAddInLib_draw(myApp);
      visioManager = new GraphWeaverMng(visioDrawModule);

      visioManager.ResponseFuncs += new GraphWeaverMng.callbackResponse(CallbackFunc);
    }

    /// <summary>
    /// Called by the manager when a command completes. In live mode it reads the next row after the
    /// set interval and issues a redraw-point command, so each response drives the next step until
    /// every file is exhausted; bExecuting stays true only while another command is in flight.
    /// </summary>
    public void CallbackFunc(ErrorID eErrorID)
    {
      eGWErrorID = eErrorID;

      if (setGraphForm.procDataCl.Dynamic_Graph)
      {
        if (dataEnd)
        {
          this.bExecuting = false;
        }
        else
        {
          // Blocks the thread that delivered the callback for DynamicGraph_interval, as passed to
          // Thread.Sleep, which sets the pace of the live graph.
          System.Threading.Thread.Sleep(this.setGraphForm.procDataCl.DynamicGraph_interval);
          // Reads the next row of every series and recomputes dataEnd; when nothing is left, no
          // row data is stored and the run ends in the else branch below.
          DynamicGraphDataSet();

          if (!dataEnd)
          {
            mngInfo.SetCommand(GraphWeaverData.CommandID.redrawGraphPoint);
            // A rejected command gets no callback, so the live run ends here as a failure: the
            // readers are closed and bExecuting is cleared.
            if (this.visioManager.DoCommand(docIndex, mngInfo))
            {
              this.bExecuting = true;
            }
            else
            {
              eGWErrorID = ErrorID.InternalError;
              DynamicGraphTerm();
              this.bExecuting = false;
            }
          }
          else
          {
            this.bExecuting = false;
          }
        }
      }
      else
      {
        this.bExecuting = false;
      }
    }


    /// <summary>
    /// The command bars must be fetched before the toolbar is added, and setEventHandler
    /// dereferences myFirstCommBtn, so it must be set by then; the manager is started last.
    /// </summary>
    public void StartUp()
    {
      visCommBars = myApp.CommandBars;

      AddToolBar();
      setEventHandler();

      visioManager.start();
    }

    /// <summary>
    /// Stops the manager and drops both references; nothing in this object may be used afterwards.
    /// </summary>
    public void ShutDown()
    {
      visioManager.stop();
      visioManager = null;
      myApp = null;
    }

    private void setEventHandler()
    {
      myFirstCommBtn.Click += new Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler(myFirstCommBtn_Click);
    }


    void myFirstCommBtn_Click(
      Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
    {
      Boolean bAbort = false;

      // A run is still in progress, so the click is ignored and the dialog is not opened.
      if (this.bExecuting) return;

      // 現ドキュメントのページリスト作成
      {
        // The dialog gets null when there is no active document, the document has no pages, or
        // reading them throws; otherwise it gets the page names in document order.
        setGraphForm.nowPageList = null;
        try
        {
          if (this.myApp.ActiveDocument != null)
          {
            if (this.myApp.ActiveDocument.Pages.Count != 0)
            {
              setGraphForm.nowPageList = new List<string>();
              foreach (Visio.Page page in this.myApp.ActiveDocument.Pages)
              {
                setGraphForm.nowPageList.Add(page.Name);
              }
            }
          }
        }
        catch (System.Exception)
        {
        }
      }

      // 設定ダイアログ表示
      setGraphForm.StartPosition = FormStartPosition.CenterScreen;
      // Modal, so the handler continues only after the dialog closes; bExec then tells whether the
      // settings were confirmed.
      setGraphForm.ShowDialog();

      // OK確認
      if (setGraphForm.bExec)
      {
        // コントロール情報埋め込み
        mngInfo = new GraphWeaverData();

        string docName = "";
        string pageName = "";

        GraphWeaver_FontAttribute fontAttribute;

        Sakura.GW.AbstractLayer.BarType t_barType = (Sakura.GW.AbstractLayer.BarType)(setGraphForm.procDataCl.barType + 1);

        // Both command choices draw the whole graph (data, graph and draw stages); the command combo
        // box offers only the first.
        GraphWeaverData.CommandID commandID = GraphWeaverData.CommandID.drawGraphAll;


        // New document: the dialog's name is used only in SetDocumentFile, with an empty path,
        // because the document itself is created unnamed.
        if (setGraphForm.docType == SetGraphForm.DocType.NewDocument)
        {
          // 新規ドキュメント作成
          docName = setGraphForm.procDataCl.docName;
          if (visioManager.createDocument("", out docIndex))
          {
            pageName = setGraphForm.procDataCl.pageName;
            // The chosen page is taken over if it exists; otherwise createPage makes one and may
            // rewrite pageName through ref.
            if (!visioManager.takeoverPage(docIndex, pageName))
            {
              if (!visioManager.createPage(docIndex, ref pageName))
              {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrMsg_CreateErrPage,
                                                     this.setGraphForm.Text,
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Hand);
                bAbort = true;
              }
            }

            if (!bAbort)
            {
              mngInfo.SetDocumentFile(docName, "", "");
            }
          }
          else
          {
            System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrMsg_CreareErrDocFile,
                                                 this.setGraphForm.Text,
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Hand);
            bAbort = true;
          }

        }
        else if (setGraphForm.docType == SetGraphForm.DocType.ThisDocument)
        {
          // アクティブドキュメント
          string filePath = "";
          // Takes over the active document and gets its name, path and index back; if that fails
          // the handler returns without a message and bExecuting stays false.
          if (visioManager.takeoverDocument(this.myApp.ActiveDocument, ref docName, ref filePath, ref docIndex))
          {
            pageName = setGraphForm.procDataCl.pageName;
            // The dialog's new-page entry asks for a fresh page, so the name is cleared and
            // createPage supplies one through ref.
            if (pageName == Properties.Resources.Page_NewPage)
            {
              pageName = "";
              if (!visioManager.createPage(docIndex, ref pageName))
              {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrMsg_CreateErrPage,
                                                     this.setGraphForm.Text,
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Hand);
                bAbort = true;
              }
            }
            else
            {
              if (!visioManager.takeoverPage(docIndex, pageName))
              {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrMs_GerErrPage,
                                                     this.setGraphForm.Text,
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Hand);
                bAbort = true;
              }
            }

            if (!bAbort)
            {
              mngInfo.SetDocumentFile(docName, filePath, "");
            }
          }
          else
          {
            return;
          }
        }
        else
        {
          // 作成済みドキュメント開く
          string filePath = setGraphForm.procDataCl.docName;
          // Opens the file named in the dialog's document field, then takes it over like the
          // active-document case.
          if (visioManager.openDocument(filePath, ref docName, ref docIndex))
          {
            // ActiveDocument is passed here rather than the opened file, so the opened document
            // must be the active one at this point.
            if (visioManager.takeoverDocument(this.myApp.ActiveDocument, ref docName, ref filePath, ref docIndex))
            {
              pageName = setGraphForm.procDataCl.pageName;
              if (pageName == Properties.Resources.Page_NewPage)
              {
                pageName = "";
                if (!visioManager.createPage(docIndex, ref pageName))
                {
                  System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrMsg_CreateErrPage,
                                                       this.setGraphForm.Text,
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Hand);
                  bAbort = true;
                }
              }
              else
              {
                if (!visioManager.takeoverPage(docIndex, pageName))
                {
                  System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrMs_GerErrPage,
                                                       this.setGraphForm.Text,
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Hand);
                  bAbort = true;
                }
              }

              if (!bAbort)
              {
                mngInfo.SetDocumentFile(docName, filePath, "");
              }
            }
            else
            {
              System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrMsg_OpenErrDocFile,
                                                   this.setGraphForm.Text,
                                                   MessageBoxButtons.OK,
                                                   MessageBoxIcon.Hand);
              bAbort = true;
            }
          }
          else
          {
            System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrMsg_OpenErrDocFile,
                                                 this.setGraphForm.Text,
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Hand);
            bAbort = true;
          }
        }


        // Any failure above has already shown a message; only a fully prepared document and page
        // reach the command setup.
        if (!bAbort)
        {
          bExecuting = true;

          // Page size and unit come from the dialog, whose unit value is cast directly to
          // LengthUnit.
          mngInfo.SetPage(pageName,
                          setGraphForm.procDataCl.pageWidth,
                          setGraphForm.procDataCl.pageHeight,
                          1,
                          (Sakura.GW.AbstractLayer.LengthUnit)setGraphForm.procDataCl.pageUnit);

          mngInfo.SetDataSeriesNo(setGraphForm.seriesNo);
          // Live mode does not pass file paths to the manager; this class opens the readers and
          // places the first row into mngInfo as row data.
          if (setGraphForm.procDataCl.Dynamic_Graph)
          {
            // The series up to seriesNo, the same ones that reading and DynamicGraphTerm cover,
            // get their state reset; an empty name or a missing file counts as already finished,
            // so it is never read.
            for (int ix = 0; ix < setGraphForm.seriesNo; ix++)
            {
              // Points left over from an earlier run are discarded so the first row starts clean.
              dynamicData[ix].pointList.Clear();
              if (setGraphForm.procDataCl.DataSet.dataName[ix] != "")
              {
                if (File.Exists(setGraphForm.procDataCl.DataSet.dataName[ix]))
                {
                  dynamicData[ix].csvFile = new StreamReader(setGraphForm.procDataCl.DataSet.dataName[ix]);
                  dynamicData[ix].csvEnd = false;
                }
                else
                {
                  dynamicData[ix].csvEnd = true;
                }
              }
              else
              {
                dynamicData[ix].csvEnd = true;
              }
            }
            // Loads the first row of each series before the full draw, so the first drawing
            // already shows data.
            DynamicGraphDataSet();
          }
          else
          {
            // Static mode gives the manager each named file and the data type, and it reads them
            // itself; series with an empty name are skipped.
            for (int ix = 0; ix < setGraphForm.seriesNo; ix++)
            {
              if (setGraphForm.procDataCl.DataSet.dataName[ix] != "")
              {
                mngInfo.SetDataFile(ix,
                                    setGraphForm.procDataCl.DataSet.dataName[ix],
                                    (Sakura.GW.AbstractLayer.GraphWeaver_DataType)setGraphForm.procDataCl.dataType);
              }
            }
          }
          mngInfo.SetGraphSize((Sakura.GW.AbstractLayer.GraphType)setGraphForm.procDataCl.graphType,
                               setGraphForm.procDataCl.graphWidth,
                               setGraphForm.procDataCl.graphHeight,
                               setGraphForm.procDataCl.graphWidthOffset,
                               setGraphForm.procDataCl.graphHeightOffset);

          fontAttribute = new GraphWeaver_FontAttribute();
          fontAttribute.fontSize = (float)setGraphForm.procDataCl.graphTitleSize;
          fontAttribute.fontColor = new RGB((ColorIndex)setGraphForm.procDataCl.graphTitleColor);
          mngInfo.SetGraphTitle(setGraphForm.procDataCl.graphTitle, fontAttribute);


          mngInfo.SetGraphImageLimit((Quadrant)setGraphForm.procDataCl.graphQuad);

          mngInfo.SetGraphAxisPack(setGraphForm.procDataCl.AxisX);
          mngInfo.SetGraphAxisPack(setGraphForm.procDataCl.AxisY);

          // Line charts get point settings and bar charts get bar settings, in both cases only for
          // series that have a file name.
          if (setGraphForm.procDataCl.graphType == (int)GraphType.LineChart)
          {
            for (int ix = 0; ix < setGraphForm.seriesNo; ix++)
            {
              if (setGraphForm.procDataCl.DataSet.dataName[ix] != "")
              {
                mngInfo.SetGraphPoint(ix, setGraphForm.procDataCl.DataSet.pointPack[ix]);
              }
            }
          }
          else if (setGraphForm.procDataCl.graphType == (int)GraphType.BarChart)
          {
            for (int ix = 0; ix < setGraphForm.seriesNo; ix++)
            {
              if (setGraphForm.procDataCl.DataSet.dataName[ix] != "")
              {
                mngInfo.SetGraphBar(ix, setGraphForm.procDataCl.DataSet.barPack[ix]);
              }
            }
          }



          mngInfo.SetCommand(commandID);

          bool bSent = false;
          try
          {
            bSent = visioManager.DoCommand(docIndex, mngInfo);
          }
          catch (System.Exception ex)
          {
            System.Windows.Forms.MessageBox.Show(ex.ToString());
          }
          // A command that was not taken gets no callback, so nothing else would clear bExecuting
          // or close the live readers.
          if (!bSent)
          {
            bExecuting = false;
            if (setGraphForm.procDataCl.Dynamic_Graph)
            {
              DynamicGraphTerm();
            }
          }

          // Shows the Process form only if the command was taken; after a refused send bExecuting
          // is already false and this returns at once.
          waitResponse(docIndex);
        }
      }
    }


    /// <summary>
    /// The form is shown modelessly, so the click handler returns while the manager works; its
    /// VisibleChanged event is the route for aborting.
    /// </summary>
    private void waitResponse(long docIndex)
    {
      if (!this.bExecuting) return;

      procForm = new Process();
      procForm.VisibleChanged +=new EventHandler(procForm_VisibleChanged);
      procForm.parentClass = this;

      if (setGraphForm.procDataCl.Dynamic_Graph)
      {
        procForm.StartPosition = FormStartPosition.Manual;
        // In live mode the form sits at the top-left corner at its own size, which keeps the
        // centre of the screen free for the changing graph.
        procForm.DesktopBounds = new Rectangle(0, 0, procForm.Width, procForm.Height);
      }
      else
      {
        procForm.StartPosition = FormStartPosition.CenterScreen;
      }

      procForm.Show();
    }

    /// <summary>
    /// Acts only when the form reports an abort: an Abort command is sent and the live readers are
    /// closed, so dataEnd is true and the next callback clears bExecuting without reading further.
    /// </summary>
    void procForm_VisibleChanged(object sender, EventArgs e)
    {
      if (((Process)sender).bAbort)
      {
        mngInfo.SetCommand(GraphWeaverData.CommandID.Abort);
        visioManager.DoCommand(docIndex, mngInfo);

        if (setGraphForm.procDataCl.Dynamic_Graph)
        {
          DynamicGraphTerm();
        }
      }
    }


    /// <summary>
    /// Reads one line per unfinished series and turns it into that series' point list. End of file
    /// is found by Peek on the call after the last line, so that line is still sent: with a file of
    /// two rows, calls 1 and 2 store rows 1 and 2, and call 3 closes the reader and sets dataEnd.
    /// </summary>
    private void DynamicGraphDataSet()
    {
      int ix;
      int maxix = dynamicData.Length;
      //初期化
      for (ix = 0; ix < setGraphForm.seriesNo; ix++)
      {
        dynamicData[ix].csvLine = "";
        if (!dynamicData[ix].csvEnd)
        {
          //最終まで到達しているかどうかを調査
          if (dynamicData[ix].csvFile.Peek() == -1)
          {
            dynamicData[ix].csvEnd = true;
            dynamicData[ix].csvFile.Close();
          }
          else
          {
            dynamicData[ix].csvLine = dynamicData[ix].csvFile.ReadLine();
            // An empty line leaves the point list from the previous row in place, so that series
            // is sent again unchanged.
            if (string.IsNullOrEmpty(dynamicData[ix].csvLine) == false)
            {
              dynamicData[ix].pointList.Clear();

              //行からデータとりだし
              DynamicGraphDataProc(ix);
            }
          }
        }
      }
      // Live data ends only when every series is finished; one unfinished series keeps the run
      // going.
      dataEnd = true;
      for (ix = 0; ix < setGraphForm.seriesNo; ix++)
      {
        if (!dynamicData[ix].csvEnd)
        {
          //まだファイルが終わっていない
          dataEnd = false;
        }
      }

      if (dataEnd)
      {
      }
      else
      {
        // The lists of all series are stored, including finished ones, which keep the points of
        // their last row.
        for (int six = 0; six < setGraphForm.seriesNo; six++)
        {
          mngInfo.SetDataRowData(six, dynamicData[six].pointList);
        }
      }
    }

    /// <summary>
    /// Parses one CSV line into points in pairs of values. One leading and one trailing comma are
    /// removed, and values that do not parse become 0. For ",1,2,3,x," this gives items 1, 2, 3 and
    /// x, hence line points (1,2) and (3,0); a final value without a partner adds nothing.
    /// </summary>
    private void DynamicGraphDataProc(int inIndex)
    {
      string dataline;
      string[] dataitem;

      int pos;

      double dValue;
      double dValue_X = 0;
      double dValue_Y = 0;

      dataline = dynamicData[inIndex].csvLine;
      if (dataline.StartsWith(","))
      {
        dataline = dataline.Remove(0,1);
      }
      if (dataline.EndsWith(","))
      {
        dataline = dataline.Remove(dataline.LastIndexOf(","),1);
      }
      dataitem = dataline.Split(',');

      //ポインタ生成＆リスト生成

      pos = 0;
      foreach (string temp in dataitem)
      {
        //数値に変換できなかったら、0
        if (double.TryParse(temp, out dValue)==false)
        {
          dValue=0;
        }
        // Even positions hold X and odd positions hold Y; a point is added only when the Y of a
        // pair arrives.
        if ((pos % 2) == 0)
        {
          dValue_X = dValue;
        }
        else
        {
          dValue_Y = dValue;
          if (setGraphForm.procDataCl.graphType == (int)GraphType.LineChart)
          {
            dynamicData[inIndex].pointList.Add(new Sakura.GW.Lib.Point(dValue_X, dValue_Y));
          }
          else if (setGraphForm.procDataCl.graphType == (int)GraphType.BarChart)
          {
            // Bar charts keep only the first value of each pair; the second is read but not used.
            dynamicData[inIndex].pointList.Add(new Sakura.GW.Lib.Point(dValue_X));
          }
        }
        pos++;
      }
    }

    /// <summary>
    /// Ends a live run early: marks the data as finished and closes every reader that is still
    /// open, so no callback reads again.
    /// </summary>
    private void DynamicGraphTerm()
    {
      dataEnd = true;
      for (int ix = 0; ix < setGraphForm.seriesNo; ix++)
      {
        if (!dynamicData[ix].csvEnd)
        {
          dynamicData[ix].csvEnd = true;
          dynamicData[ix].csvFile.Close();
        }
      }
    }
  }
}

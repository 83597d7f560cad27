/*
 * Builds chart objects from a graph request received as a message. GraphMngCommand carries a
 * command, the data list and the GraphInfo; doProcess copies them into fields and doCommand acts
 * on them. A load picks a chart maker by graph type, configures it from GraphInfo and the data
 * points, and keeps it in GraphInfo. A reload takes that kept maker, replaces its points and
 * rebuilds them. Each Process command is answered to its sender with success or failure and an
 * ErrorID.
 */
using System;
using System.Collections.Generic;

using Sakura.GW.Lib;
using Sakura.GW.Lib.Data;
using Sakura.GW.Lib.Graph;
using Sakura.GW.AbstractLayer;

namespace Sakura.GW.Manager
{
    public class GraphMngCommand
    {
                /// <summary>
                /// Only GraphLoad and GraphReload are acted on by doCommand; GraphSave and None are
                /// answered NotSupportCommand.
                /// </summary>
                public enum CommID
        {
            None        = 0,
            GraphLoad   = 1,
            GraphSave   = 2,
            GraphReload = 3,
        }
        public CommID               commandID;
        public List<DataInfo>       dataInfos;
        public GraphInfo            graphInfo;        

        public GraphMngCommand(  CommID commID, List<DataInfo> infos, GraphInfo gInfo )
        {
            commandID   = commID;
            dataInfos   = infos;
            graphInfo   = gInfo;
        }
    }

    // データ → 点の図面作成を担当する
    public  class GraphMng : CommonMng
    {
        GraphMngCommand ReqComm;
        List<DataInfo>  dataInfos;
        GraphInfo       graphInfo;

        /// <summary>
        /// This graphInfo is replaced on every Process command, so it matters only until the first
        /// one arrives.
        /// </summary>
        public GraphMng( MsgQueue receiveQueue, MsgQueue logQueue ):
            base("GraphMng", receiveQueue,logQueue )
        {
            graphInfo   = new GraphInfo();
        }

        /// <summary>
        /// Only Process commands are acted on; other command IDs and responses are ignored and get
        /// no reply.
        /// </summary>
        protected internal override void doProcess(Message msg)
        {
            Message.MessageId       mID     = msg.MsgId;
            if ( Message.isCommand(mID) )
            {
                switch ( msg.commId )
                {
                    case Message.CommandId.Process:
                        {
                            // Cleared first so a request without a payload cannot act on a
                            // previous request's GraphInfo; such a request ends with
                            // InternalError.
                            graphInfo   = null;
                            bool    bSuccess        = false;
                            ErrorID errID           = ErrorID.InternalError;

                            object  obj             = msg.getPayload();
                            if ( obj  != null )
                            {
                                ReqComm     = obj as GraphMngCommand;
                                if ( obj != null )
                                {
                                    graphInfo   = ReqComm.graphInfo;
                                    dataInfos   = ReqComm.dataInfos;
                                }
                                // A payload of another type leaves ReqComm null, and reading
                                // its fields then throws.
                                errID       = doCommand(ReqComm.commandID);
                            }

                            if ( errID == ErrorID.NoError )
                            {   bSuccess    = true; }                                                     

                            // The reply goes to the sender under the same command ID, and bSuccess
                            // is true only for NoError.
                            sendResponseMessage( msg.SrcId, msg.commId, bSuccess, errID );
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns NotSupportCommand for commands other than load and reload, and also when the
        /// request carried no GraphInfo.
        /// </summary>
        private ErrorID doCommand( GraphMngCommand.CommID commID )
        {
            RetCode     ret = new RetCode(false); 
            ErrorID     errID = ErrorID.NotSupportCommand;

            if (commID == GraphMngCommand.CommID.GraphLoad)
            {
                if (graphInfo == null)
                {
                    return errID;
                }

                // The maker is stored in the GraphInfo so that a later reload given the same
                // GraphInfo object can reuse it.
                graphInfo.GraphChartMaker = getChartMaker();

                ChartMaker makeChart = graphInfo.GraphChartMaker;
                if (makeChart == null)
                {
                    // Only LineChart and BarChart have makers; the other three graph types stop
                    // here.
                    return ErrorID.NotSupportGraphType;
                }

                // The parameter object made by the maker is stored in GraphInfo and then handed
                // back to the maker as its Chart.
                graphInfo.setChartAttribute(makeChart.makeChartParam());
                makeChart.Chart = graphInfo.getChartAttribute();
                makeChart.setGraphSize(graphInfo.Width, graphInfo.Height, graphInfo.Position);
                makeChart.setParam(graphInfo.GraphSetParam);
                // One addPoint per DataInfo in list order; an empty list adds no points and the
                // chart is still built.
                for (int i = 0; i < dataInfos.Count; ++i)
                {
                    makeChart.addPoint(dataInfos[i].getPoint());
                }
                makeChart.setImageLimit(graphInfo.Limit);
                makeChart.setStartPoint( graphInfo.StartingPoint );

                // A failed build logs the maker's message and maps to GraphFormatError.
                ret = makeChart.makeChart();
                if (ret != true)
                {
                    errID = ErrorID.GraphFormatError;
                    loggingStr(ret.loggingStr);
                }
                else
                {
                    errID = ErrorID.NoError;
                }

            }
            else if (commID == GraphMngCommand.CommID.GraphReload)
            {
                if (graphInfo == null)
                {
                    return errID;
                }

                // Reload needs a maker left in this GraphInfo by an earlier load; without one it
                // fails with GraphFormatError rather than NotSupportGraphType.
                ChartMaker makeChart = graphInfo.GraphChartMaker;
                if (makeChart == null)
                {
                    return ErrorID.GraphFormatError;
                }
                                
                // Old points are cleared before the new list is added, so the rebuilt points come
                // only from the current data while size and parameters stay as set at load.
                makeChart.clearPoint();
                for ( int i = 0; i < dataInfos.Count; i++ )
                {
                    makeChart.addPoint(dataInfos[i].getPoint());
                }
                ret = makeChart.remakePoint();
                if (ret != true)
                {
                    errID = ErrorID.GraphFormatError;
                    loggingStr( ret.loggingStr );
                }
                else
                {
                    errID = ErrorID.NoError;
                }
            }

            return errID;          

        }

        /// <summary>
        /// GraphTypeで作るhandleを呼び出し、ポインターを返還する
        /// </summary>
        private ChartMaker getChartMaker()
        {
            // Chooses the maker class from GraphInfo.Type and returns null when there is no
            // GraphInfo or the type has no maker.
            ChartMaker makeChart = null;
            if (graphInfo != null)
            {
                switch (graphInfo.Type)
                {
                    case GraphInfo.GraphType.LineChart:
                        makeChart = new Lib.GraphChart.LineChartMaker();
                        break;

                    case GraphInfo.GraphType.BarChart:
                        makeChart   = new Lib.GraphChart.BarChartMaker();
                        break;

                    default:
                        makeChart = null;
                        break;
                }
            }            
            return makeChart;
        }
    }
}

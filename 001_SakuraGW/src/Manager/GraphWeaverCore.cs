/*
 * Runs one request at a time through the data, graph and draw managers, acting as a state machine
 * driven by incoming messages. A Process command carrying a GraphWeaverCoreCommand sets procComm
 * to its bit flags. The core then sends the first stage whose mask matches to that child and
 * waits. Each child response passes through StepNextStatus, which forwards the same request to the
 * next stage with set bits, in the fixed order data, graph, draw. When no stage remains or a stage
 * fails, it replies to the master. coreStatus, procComm and ReqComm are shared across these calls
 * and are reset together once the master gets its reply.
 */
using System.Linq;
using System.Threading;
using System.Windows;
using Microsoft.Office.Interop.Visio;

using Sakura.GW.Manager;
using Sakura.GW.Lib;

namespace Sakura.GW.Manager
{ 
    public class GraphWeaverCore : CommonMng
    {
        /// <summary>
        /// Request payload for Process and Abort commands. The constructor fills only the sheet and
        /// document parts; commId is a public field the sender must set, and if it stays at its
        /// default None no mask matches, so doProcess answers NotSupportCommand.
        /// </summary>
        public class GraphWeaverCoreCommand
        {
            public SheetInfo sheetInfo { get; private set; }    
            public object docInfo { get; private set; }
            public CommId commId;

            public GraphWeaverCoreCommand( SheetInfo sheetInformation , object documentInformation )
            {
                sheetInfo   = sheetInformation;
                docInfo     = documentInformation;
            }            
        }


        /// <summary>
        /// Bit flags grouped by stage: bits 0 to 7 for data, 8 to 15 for graph and 16 to 27 for
        /// draw, each group picked out by its mask, and one request may combine groups. For example
        /// DataGraphDrawOut is 1 | 4096 | 65536 = 69633, so it passes through all three stages.
        /// </summary>
        public enum CommId
        {
            None            = (0),
         
            DataLoad        = (1 <<  0),
            DataSave        = (1 <<  1),
            /// <summary>
            /// DataErase is 3, the same bits as DataLoad | DataSave, so a request carrying both of
            /// those flags converts to EraseData rather than to either one alone.
            /// </summary>
            DataErase       = (3),
            DataCommandMask = ( 0xff << 0),
      
            GraphLoad       = (1 <<  12),
            GraphSave       = (1 <<  13),
            GraphReload     = (1 <<  14),
            GraphCommandMask= ( 0xff << 8),

            DrawOut         = (1 <<  16),
            ClearOut        = (1 <<  17),
            DrawPoint       = (1 <<  18),
            ClearPoint      = (1 <<  19),
            DrawOther       = (1 <<  20),
            ClearOther      = (1 <<  21),  
            ReDrawOut       = (1 <<  22),            
            ReflectDraw     = (1 <<  23),            
            ReDrawPoint     = (1 <<  24),
            DrawCommandMask = ( 0xfff <<  16),

            DataGraphDrawOut = DataLoad | GraphLoad | DrawOut,
            DataGraphReDraw = GraphReload | ReDrawPoint,
            /// <summary>
            /// Abort is bit 28, outside all three masks, so a request whose commId is only Abort
            /// gets NotSupportCommand; aborting is handled through Message.CommandId.Abort instead.
            /// </summary>
            Abort = (1<<28),
        }
     
        /// <summary>
        /// Progress of the single request in flight. A CommandFor state is set just before a send
        /// and replaced by the matching WaitFor state once the send succeeds; ResponseMaster lasts
        /// only inside StepNextStatus, which replies and falls back to WaitForCommand.
        /// </summary>
        enum Status
        {
            None                    = 0,
            WaitForCommand          = 1,
            CommandForDataMng       = 2,
            WaitForDataMngResponse  = 3,
            CommandForGraphMng      = 4,
            WaitForGraphMngResponse = 5,
            CommandForDrawMng       = 6,
            WaitForDrawMngResponse  = 7,
            ResponseMaster          = 8,
        }


        //field
        DataMng             dataMng;        
        /// <summary>
        /// DrawMng has no field here and is addressed by its ID string instead.
        /// </summary>
        GraphMng            graphMng;

        Status              coreStatus;
        /// <summary>
        /// Command ID of the master's message that started the request, reused in the final reply
        /// so the reply matches that command.
        /// </summary>
        Message.CommandId   processID;
        /// <summary>
        /// Flags of the request in flight; None means idle, and any other value makes a new Process
        /// request fail with ProcLimitOver.
        /// </summary>
        CommId              procComm;
        /// <summary>
        /// Request in flight; its sheetInfo supplies the data list and graph info sent to each
        /// stage.
        /// </summary>
        GraphWeaverCoreCommand  ReqComm;


        //method;
        /* 
         * constructor
         * */
        public GraphWeaverCore( MsgQueue masterQueue, MsgQueue loggingQueue ) : this( "GraphWeaverCore", masterQueue, loggingQueue )
        {
        }

        public GraphWeaverCore( string ID, MsgQueue masterQueue, MsgQueue loggingQueue ) :
            base( ID, masterQueue, loggingQueue )
        {
            //create managers.
            dataMng     = new DataMng( this.receiveQueue, this.loggingQueue );
            // Each child is built with the core's own receive queue and the logging queue, and is
            // only started later, in initialize.
            graphMng    = new GraphMng( this.receiveQueue, this.loggingQueue );
        }

        /* 
         * create sub manager object, create managing data.
         * */
        protected override bool initialize()
        {
            // Base setup must succeed first; if it fails, no child thread is started.
            if( ! base.initialize() )   return  false;

            Thread      thread  = null;

            // Each child's ID, thread and queue are registered through setChildInfo once it
            // starts; a response from a source that searchMsgQueue cannot find is logged and
            // dropped in doProcess.
            thread  = dataMng.startThread();
            setChildInfo( dataMng.ID, thread, dataMng.receiveQueue );

            thread  = graphMng.startThread();
            setChildInfo( graphMng.ID, thread, graphMng.receiveQueue );
            
            // Starts idle, with no flags and no request.
            coreStatus  = Status.WaitForCommand;
            procComm    = CommId.None ;
            ReqComm     = null;
            return  true;
        }

        /* 
         * call by MsgRecvProc(), after a message was received. 
         * */
        protected  internal override void doProcess( Message msg )
        {
            // Commands come from the master and responses from children; any other message ID is
            // only logged.
            if( Message.isCommand( msg.MsgId ) )
            {
                if( Message.getCommandId( msg.MsgId) == Message.CommandId.Process )
                {
                    // A Process command without a payload is answered with InternalError at once,
                    // and the state is left as it was.
                    if( msg.getPayload()  == null )
                    {   loggingStr( "Recv no payload command : " + msg.ToString() );

                        sendResponseMessage( msg.SrcId, Message.CommandId.Process, false,
                             ErrorID.InternalError , null );
                        return  ;    
                    }

                    GraphWeaverCoreCommand  reqCommand = msg.getPayload() as GraphWeaverCoreCommand;
                    // A payload of the wrong type is logged and dropped, and the sender gets no
                    // reply.
                    if( reqCommand == null )
                    {   loggingStr( "Cast mistake command : " + msg.ToString() );  return  ;   }

                    // Only one request runs at a time; a second one is rejected with ProcLimitOver
                    // and the running one continues.
                    if( procComm != CommId.None )
                    {
                        sendResponseMessage( msg.SrcId, Message.CommandId.Process, false,
                             ErrorID.ProcLimitOver , null );
                        return  ;
                    }

                    ReqComm         = reqCommand;
                    processID       = msg.commId;
                    procComm        = ReqComm.commId;

                    // The first stage whose mask matches is started here, and later stages are
                    // reached only through StepNextStatus. For DataGraphDrawOut the data branch
                    // runs, so a combined request begins with the earliest stage it contains.
                    if( ( procComm & CommId.DataCommandMask ) != 0 )
                    {
                        coreStatus  = Status.CommandForDataMng;
                        DataMngCommand dataCommand = new DataMngCommand(
                             convCoreComm2DataComm( ReqComm.commId ), ReqComm.sheetInfo.dataInfos);
                        
                        // After a successful send the core waits for the child's response; a
                        // failed send falls through to the InternalError reply below.
                        if( sendCommandMessage( dataMng.ID , Message.CommandId.Process, dataCommand )
                            == true )     
                        { coreStatus = Status.WaitForDataMngResponse;     return ;    }
                    }
                    else if( ( procComm & CommId.GraphCommandMask )  != 0 )
                    {
                        // Reached only when no data bits are set; the graph child gets the sheet's
                        // data list and graph info.
                        coreStatus  = Status.CommandForGraphMng;
                        GraphMngCommand graphCommand = new GraphMngCommand( 
                            convCoreComm2GraphComm( ReqComm.commId ), ReqComm.sheetInfo.dataInfos,
                            ReqComm.sheetInfo.graphInfo );

                        if( sendCommandMessage( graphMng.ID , Message.CommandId.Process, graphCommand )
                            == true )
                        { coreStatus = Status.WaitForGraphMngResponse;    return ;    }
                    }
                    else if( ( procComm & CommId.DrawCommandMask )  != 0 )
                    {
                        // Reached only when neither data nor graph bits are set; the draw child
                        // gets the whole sheet info.
                        coreStatus  = Status.CommandForDrawMng;
                        DrawMngCommand drawCommand = new DrawMngCommand(
                            convCoreComm2DrawComm( ReqComm.commId ), ReqComm.sheetInfo );

                        if( sendCommandMessage( "DrawMng", Message.CommandId.Process, drawCommand ) == true )
                        { coreStatus = Status.WaitForDrawMngResponse;      return ;        }
                    }
                    else
                    {
                        // No stage bit is set, as with None or Abort alone, so the sender gets
                        // NotSupportCommand and the state is reset.
                        loggingStrFmt( "[recv] Not Support command : {0}", msg.ToString() );
                        sendResponseMessage( msg.SrcId, Message.getCommandId( msg.MsgId ),
                            false , ErrorID.NotSupportCommand , null );
                        coreStatus  = Status.WaitForCommand;
                        procComm    = CommId.None;
                        ReqComm     = null;
                        return  ;
                    }
                    // Reached only when a send failed; the core returns to idle.
                    sendResponseMessage( msg.SrcId, Message.CommandId.Process, false,
                        ErrorID.InternalError , null );
                    coreStatus  = Status.WaitForCommand;
                    procComm    = CommId.None;
                    ReqComm     = null;
                }
                else if( msg.commId == Message.CommandId.Abort )
                {
                    // The abort goes to whichever child the core is waiting on and leaves
                    // coreStatus as it is, so the request ends only when that child's response
                    // arrives through the response path. In any other state the abort is ignored.
                    GraphWeaverCoreCommand  abortCommand = msg.getPayload() as GraphWeaverCoreCommand;

                    switch( coreStatus )
                    {
                        case Status.WaitForDataMngResponse:
                            {
                                DataMngCommand dataCommand = null;
                                if( abortCommand != null )
                                {
                                    // The data child's abort uses the running request's data list
                                    // rather than the abort payload; without a payload a null
                                    // command is sent.
                                    dataCommand = new DataMngCommand( DataMngCommand.CommID.Abort, ReqComm.sheetInfo.dataInfos );
                                }                                
                                sendCommandMessage( dataMng.ID, Message.CommandId.Abort, dataCommand );
                            }
                            break;
                        case Status.WaitForGraphMngResponse:
                            {
                                GraphMngCommand graphCommand = null;
                                if( abortCommand != null )
                                {
                                    // Graph and draw aborts convert the running request's flags
                                    // but take their data from the abort payload; without a
                                    // payload a null command is sent.
                                    graphCommand = new GraphMngCommand(
                                        convCoreComm2GraphComm( ReqComm.commId ), abortCommand.sheetInfo.dataInfos,
                                        abortCommand.sheetInfo.graphInfo );
                                }
                                sendCommandMessage( graphMng.ID, Message.CommandId.Abort, graphCommand );
                            }
                            break;
                        case Status.WaitForDrawMngResponse:
                            {
                                DrawMngCommand drawCommand = null;
                                if( abortCommand != null )
                                {
                                    drawCommand = new DrawMngCommand(
                                        convCoreComm2DrawComm( ReqComm.commId ), abortCommand.sheetInfo );
                                }
                                sendCommandMessage( "DrawMng", Message.CommandId.Abort, drawCommand );
                            }
                            break;
                    }
                }
            }
            else if( Message.isResponse( msg.MsgId ) )
            {
                // A response is accepted only from a source whose queue is found; each branch
                // below sets bSuccess only when the response matches the stage being awaited.
                MsgQueue    mq      = searchMsgQueue( msg.SrcId );
                if( mq != null )
                {
                    bool   bSuccess = false;
                    if( msg.SrcId == dataMng.ID )
                    {
                        if( coreStatus == Status.WaitForDataMngResponse  )
                        {
                            if( Message.isSuccess( msg.MsgId ) == true )
                            {   bSuccess = true;    }
                            else
                            {   loggingStr("DataManager failed.");  }
                        }
                        else
                        {   loggingStr("Recv illegal resp from DataMng. coreStatus = " + coreStatus);
                            loggingStr("msg = " + msg.ToString() );
                        }
                    }
                    else if( msg.SrcId == graphMng.ID ) 
                    {
                        if( coreStatus == Status.WaitForGraphMngResponse )
                        {
                            if( Message.isSuccess( msg.MsgId ) == true )
                            {   bSuccess = true;    }
                            else
                            {   loggingStr("GraphManager failed.");  }
                        }
                        else
                        {   loggingStr("Recv illegal resp from GraphMng. coreStatus = " + coreStatus);
                            loggingStr("msg = " + msg.ToString() );
                        }
                    }

                    else if( msg.SrcId == this.sendQueueMaster.ownerID )
                    {
                        loggingStr("Recv illegal resp from MasterMng. coreStatus = " + coreStatus);
                        loggingStr("msg = " + msg.ToString() );
                    }

                    else
                    {
                        // Any other found source is treated as the draw manager, which has no
                        // field to compare against.
                        if( coreStatus == Status.WaitForDrawMngResponse  )
                        {
                            if( Message.isSuccess( msg.MsgId ) == true )
                            {   bSuccess = true;    }
                            else
                            {   loggingStr("DrawManager failed.");  }
                        }
                        else
                        {   loggingStr("Recv illegal resp from DrawMng. coreStatus = " + coreStatus);
                            loggingStr("msg = " + msg.ToString() );
                        }
                    }

                    // Called for every recognized response that arrives while a request runs,
                    // including unexpected ones, so an out-of-place reply still closes the
                    // current request; a late reply while idle answers nothing.
                    if( coreStatus != Status.WaitForCommand )
                        StepNextStatus( bSuccess, msg.eErrorID );
                }
                else
                {   loggingStr( "Recv unknown fromID : " + msg.ToString() );        }
            }
            else
            { loggingStr( "Error Msg rcv: "+ msg.ToString() );    }
        }

        /// <summary>
        /// Advances the request after a child's response. On success it sends the same request to
        /// the next stage whose flags are set, in the order data, graph, draw; a failure, a failed
        /// send or no remaining stage leads to ResponseMaster. Example: for DataGraphReDraw
        /// (GraphReload | ReDrawPoint), graph success finds a draw bit and sends RedrawPoint to
        /// DrawMng, and the draw response then produces the reply to the master.
        /// </summary>
        private void  StepNextStatus( bool bSuccess, ErrorID eError )
        {        
            if( bSuccess == true )
            {              
                if( coreStatus == Status.WaitForDataMngResponse )
                {   if( ( procComm & CommId.GraphCommandMask )  != 0 )
                    {   
                        coreStatus  = Status.CommandForGraphMng;
                        GraphMngCommand graphCommand = new GraphMngCommand( 
                            convCoreComm2GraphComm( ReqComm.commId ), ReqComm.sheetInfo.dataInfos,
                            ReqComm.sheetInfo.graphInfo );
                        
                        // If this send fails, bSuccess becomes false and the master is told of
                        // failure, while eError still holds the code from the response just
                        // received.
                        bSuccess = sendCommandMessage( graphMng.ID , Message.CommandId.Process, graphCommand );
                        // The waiting state is set right after the send and overridden on the next
                        // line if the send failed.
                        coreStatus  = Status.WaitForGraphMngResponse;
                        if( bSuccess == false ) coreStatus = Status.ResponseMaster;
                    }
                    else if( ( procComm & CommId.DrawCommandMask )  != 0 )
                    {
                        coreStatus = Status.CommandForDrawMng;
                        DrawMngCommand drawCommand = new DrawMngCommand(
                            convCoreComm2DrawComm( ReqComm.commId ), ReqComm.sheetInfo );

                        bSuccess = sendCommandMessage( "DrawMng", Message.CommandId.Process, drawCommand );
                        coreStatus  = Status.WaitForDrawMngResponse;
                        if( bSuccess == false ) coreStatus = Status.ResponseMaster;
                    }
                    else
                    {   coreStatus = Status.ResponseMaster;
                    }
                }
                else if( coreStatus == Status.WaitForGraphMngResponse )
                {
                    if( ( procComm & CommId.DrawCommandMask )  != 0 )
                    {
                        coreStatus  = Status.CommandForDrawMng;
                        DrawMngCommand drawCommand = new DrawMngCommand(
                            convCoreComm2DrawComm( ReqComm.commId ), ReqComm.sheetInfo );

                        bSuccess = sendCommandMessage( "DrawMng", Message.CommandId.Process, drawCommand );
                        coreStatus  = Status.WaitForDrawMngResponse;
                        if( bSuccess == false ) coreStatus = Status.ResponseMaster;

                    }
                    else
                    {   coreStatus = Status.ResponseMaster;
                    }
                }
                else if( coreStatus == Status.WaitForDrawMngResponse )
                    coreStatus = Status.ResponseMaster;
            }
            else
            {   coreStatus = Status.ResponseMaster;
            }

            // Replies to the master under processID with the outcome, then clears all request
            // state so the next Process command is accepted.
            if( coreStatus == Status.ResponseMaster )
            {
                sendResponseMessage( sendQueueMaster.ownerID, processID, bSuccess, eError, null );
                coreStatus  = Status.WaitForCommand;
                procComm    = CommId.None;
                ReqComm     = null;
            }
            
            return ;
            
        }

        /// <summary>
        /// Maps the data bits to a data manager command; a masked value with no case, including
        /// zero, gives Nothing. Example: DataGraphDrawOut &amp; 0xff = 1 gives LoadData.
        /// </summary>
        DataMngCommand.CommID  convCoreComm2DataComm( CommId commID )
        {
            DataMngCommand.CommID   retCommID = DataMngCommand.CommID.Nothing;

            switch( commID & CommId.DataCommandMask )
            {
                case CommId.DataLoad:
                    retCommID = DataMngCommand.CommID.LoadData;
                    break;
                case CommId.DataSave:
                    retCommID = DataMngCommand.CommID.SaveData;
                    break;
                case CommId.DataErase:
                    retCommID = DataMngCommand.CommID.EraseData;
                    break;
            }
            return  retCommID;
        }

        /// <summary>
        /// Maps the graph bits: GraphLoad at 1 &lt;&lt; 12 = 4096 lies inside the mask 0xff
        /// &lt;&lt; 8 = 0xff00, so DataGraphDrawOut yields GraphLoad. A masked value with no case,
        /// such as two graph bits together, gives None.
        /// </summary>
        GraphMngCommand.CommID  convCoreComm2GraphComm( CommId  commID )
        {
            GraphMngCommand.CommID  retCommID = GraphMngCommand.CommID.None;

            switch( commID & CommId.GraphCommandMask )
            {
                case CommId.GraphLoad:
                    retCommID = GraphMngCommand.CommID.GraphLoad;
                    break;
                case CommId.GraphSave:
                    retCommID = GraphMngCommand.CommID.GraphSave;
                    break;
                case CommId.GraphReload:
                    retCommID = GraphMngCommand.CommID.GraphReload;
                    break;
                default:
                    break;
            }
            return  retCommID;
        }

        /// <summary>
        /// Maps the draw bits; the masked value must equal exactly one case, so several draw bits
        /// together, or a bit without a case such as ReflectDraw, give None.
        /// </summary>
        DrawMngCommand.CommID  convCoreComm2DrawComm( CommId  commID )
        {
            DrawMngCommand.CommID   retCommID = DrawMngCommand.CommID.None;

            switch( commID & CommId.DrawCommandMask )
            {
            case CommId.DrawOut:   retCommID = DrawMngCommand.CommID.DrawOut;  break;
            case CommId.DrawPoint: retCommID = DrawMngCommand.CommID.DrawPoint;    break;
            case CommId.DrawOther:  retCommID = DrawMngCommand.CommID.DrawOther;   break;
            case CommId.ClearOut:   retCommID = DrawMngCommand.CommID.ClearOut;    break;
            case CommId.ClearPoint: retCommID = DrawMngCommand.CommID.ClearPoint;  break;
            case CommId.ClearOther:  retCommID = DrawMngCommand.CommID.ClearOther;     break;
            case CommId.ReDrawOut: retCommID = DrawMngCommand.CommID.Redraw;   break;
            case CommId.ReDrawPoint: retCommID = DrawMngCommand.CommID.RedrawPoint;    break;
            }           
            return retCommID;
        }
    }
}

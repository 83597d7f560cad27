/*
 * Exercises GraphWeaverCore only through messages: a test creates a master MsgQueue, starts the
 * core's thread, posts Process commands that carry a GraphWeaverCoreCommand to core.receiveQueue,
 * and reads the answer from the master queue. Sheet builds the SheetInfo that every command
 * shares, and loaded vertices are read back from it. Each test stops the core in a finally block,
 * so a failed assertion does not leave its threads running.
 */
using System.Threading;
using Sakura.GW.AbstractLayer;
using Sakura.GW.Lib;
using Sakura.GW.Manager;
using Xunit;

namespace Tests
{
    /// <summary>
    /// GraphWeaverCore with its DataMng and GraphMng threads, answering a master queue.
    /// </summary>
    public class CoreTests
    {
        /// <summary>Sends the requests one after another and returns the answer to the last.</summary>
        static Message Run(SheetInfo sheet, params GraphWeaverCore.CommId[] commIds)
        {
            MsgQueue master = new MsgQueue("Master");
            GraphWeaverCore core = new GraphWeaverCore(master, null);
            core.startThread();
            try
            {
                Message msg = null;
                // Requests go strictly one at a time: the next is sent only after the answer to
                // the previous one has been read, and earlier answers are only checked to have
                // arrived.
                foreach (GraphWeaverCore.CommId commId in commIds)
                {
                    GraphWeaverCore.GraphWeaverCoreCommand command = new GraphWeaverCore.GraphWeaverCoreCommand(sheet, null);
                    command.commId = commId;
                    Assert.True(core.receiveQueue.sendMessage("Master", core.ID, Message.makeCommand(Message.CommandId.Process), ErrorID.NoError, command));
                    // The ten-second bound turns a core that never answers into a failed test
                    // instead of a hang.
                    Assert.True(master.getMsgEvent().WaitOne(10000));
                    Assert.True(master.receiveMessage(out msg));
                }
                return msg;
            }
            finally
            {
                core.stopThread();
            }
        }

        static SheetInfo Sheet(params string[] files)
        {
            SheetInfo sheet = new SheetInfo(null, "Output1");
            // The request's settings are copied into the sheet, one series per file.
            Charts.Request(GraphType.LineChart, "Output1", files).CopyTo(null, sheet);
            return sheet;
        }

        [Fact]
        public void DataAndGraphLoadOfTwoCsvSeriesBuildsOneVertexPerRow()
        {
            string dir = Charts.Folder();
            SheetInfo sheet = Sheet(Charts.Csv(dir, "a.csv", "1,10", "2,20", "3,30"),
                                    Charts.Csv(dir, "b.csv", "1,50", "2,40"));

            // Both stages are flags of one CommId, so a single request loads the CSV data and the
            // graph.
            Message msg = Run(sheet, GraphWeaverCore.CommId.DataLoad | GraphWeaverCore.CommId.GraphLoad);

            Assert.True(Message.isProcResponse(msg.MsgId, Message.CommandId.Process));
            Assert.True(Message.isSuccess(msg.MsgId));
            Assert.Equal(ErrorID.NoError, msg.eErrorID);
            // a.csv has three rows and b.csv two, hence three and two vertices.
            Assert.Equal(3, sheet.GetVertexList(0).Count);
            Assert.Equal(2, sheet.GetVertexList(1).Count);
        }

        [Fact]
        public void CsvFieldThatIsNotANumberFailsWithDataFormatError()
        {
            string dir = Charts.Folder();
            // The second row's y field, abc, is the one that cannot be read as a number.
            SheetInfo sheet = Sheet(Charts.Csv(dir, "bad.csv", "1,10", "2,abc"));

            Message msg = Run(sheet, GraphWeaverCore.CommId.DataLoad | GraphWeaverCore.CommId.GraphLoad);

            Assert.False(Message.isSuccess(msg.MsgId));
            Assert.Equal(ErrorID.DataFormatError, msg.eErrorID);
        }

        [Fact]
        public void ASecondRequestWhileOneRunsIsRefusedWithProcLimitOver()
        {
            string dir = Charts.Folder();
            SheetInfo sheet = Sheet(Charts.Csv(dir, "a.csv", "1,10"));
            MsgQueue master = new MsgQueue("Master");
            GraphWeaverCore core = new GraphWeaverCore(master, null);
            GraphWeaverCore.GraphWeaverCoreCommand command = new GraphWeaverCore.GraphWeaverCoreCommand(sheet, null);
            command.commId = GraphWeaverCore.CommId.DataLoad | GraphWeaverCore.CommId.GraphLoad;
            // Both requests are queued before the core starts, so the second arrives while the first runs.
            core.receiveQueue.sendMessage("Master", core.ID, Message.makeCommand(Message.CommandId.Process), ErrorID.NoError, command);
            core.receiveQueue.sendMessage("Master", core.ID, Message.makeCommand(Message.CommandId.Process), ErrorID.NoError, command);
            core.startThread();
            try
            {
                Message msg;
                // The refusal of the second request is answered first, while the first request is
                // still running; the first request's own success comes only afterwards.
                Assert.True(master.getMsgEvent().WaitOne(10000));
                Assert.True(master.receiveMessage(out msg));
                Assert.Equal(ErrorID.ProcLimitOver, msg.eErrorID);
                // receiveMessage is polled for up to ten seconds until the first request's answer
                // arrives.
                Assert.True(SpinWait.SpinUntil(() => master.receiveMessage(out msg), 10000));
                Assert.Equal(ErrorID.NoError, msg.eErrorID);
            }
            finally
            {
                core.stopThread();
            }
        }

        /// <summary>
        /// ClearOut cannot be sent on, as no draw worker is joined here; Abort alone names no stage.
        /// </summary>
        [Theory]
        [InlineData(GraphWeaverCore.CommId.ClearOut, ErrorID.InternalError)]
        [InlineData(GraphWeaverCore.CommId.Abort, ErrorID.NotSupportCommand)]
        public void ARequestRefusedAtOnceLeavesTheCoreFreeForTheNext(GraphWeaverCore.CommId first, ErrorID refused)
        {
            string dir = Charts.Folder();
            SheetInfo sheet = Sheet(Charts.Csv(dir, "a.csv", "1,10"));

            // Sent alone, the request is refused with its error; sent again ahead of a full load,
            // only the load's answer is checked, which shows the refusal left the core able to
            // take new work.
            Assert.Equal(refused, Run(sheet, first).eErrorID);
            Assert.Equal(ErrorID.NoError, Run(sheet, first, GraphWeaverCore.CommId.DataLoad | GraphWeaverCore.CommId.GraphLoad).eErrorID);
        }

        [Fact]
        public void AMessageWhosePayloadTextHasBracesIsDumped()
        {
            Message msg = new Message("Master", "GraphWeaverCore", Message.makeCommand(Message.CommandId.Process), ErrorID.NoError, "{x}");
            // The braces in the payload must come out as literal text at the end of the dump.
            Assert.EndsWith(", Payload = {x}", msg.ToString());
        }

        [Fact]
        public void StopThreadReturnsOnceTerminateReachesEveryThread()
        {
            GraphWeaverCore core = new GraphWeaverCore(new MsgQueue("Master"), null);
            // The returned Thread is kept so the test can check afterwards that the core's own
            // thread has ended.
            Thread thread = core.startThread();
            // As GraphWeaverMng does, the core is stopped only after it has started its workers.
            Assert.True(SpinWait.SpinUntil(() => core.status == ManagerStatus.Waiting, 10000));
            // stopThread runs on its own thread so that Join can bound it: a stop that never
            // returns fails the test instead of blocking it.
            Thread stopper = new Thread(core.stopThread);
            stopper.Start();
            Assert.True(stopper.Join(10000));
            Assert.False(thread.IsAlive);
            Assert.Equal(ManagerStatus.Terminated, core.status);
        }
    }
}

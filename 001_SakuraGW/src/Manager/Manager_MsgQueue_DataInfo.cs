/*
 * Builds messages and queues them, and takes them off the queue under the queue's SyncRoot lock;
 * DataInfo hands out its stored file name and path.
 */
using System;
using System.Collections;
using Sakura.GW.Lib;

namespace Sakura.GW.Manager
{
    public partial class MsgQueue
    {
        public bool sendMessage(string fromID, string toID, Message.MessageId id, ErrorID eError, object payload, out Message msg)
        {
            // msg is set before send runs, so the caller gets the built Message even when send
            // returns false.
            msg = new Message(fromID, toID, id, eError, payload);
            return send(msg);
        }
        /// <summary>
        /// 受信処理：Terminate を取り出したら終了イベントを立てる
        /// </summary>
        private bool receive(out Message msg)
        {
            lock (((ICollection)queue).SyncRoot)
            {
                if (queue.Count == 0)
                {
                    msg = null;
                    return false;
                }
                msg = queue.Dequeue();
            }
            // The stamp is taken after the lock is released, with local-time ticks of 100
            // nanoseconds.
            msg.RecvTicks = DateTime.Now.Ticks;
            if (Message.isProcCommand(msg.MsgId, Message.CommandId.Terminate))
            {
                events.SetTerminateEvent();
            }
            return true;
        }
    }
    public partial class DataInfo
    {
        /// <summary>
        /// ファイル名とファイルパスの取得
        /// </summary>
        public void getFile(out string name, out string path)
        {
            name = fileName;
            path = filePath;
        }
    }
}

/*
 * A base layer that derives from CommonMng. Its constructors only pass a class ID and message
 * queues through to the base. The start, stop and doProcess members are empty hooks that derived
 * layers override, and initialize adds nothing beyond the base result.
 */
using System;

using Sakura.GW.Manager;

namespace Sakura.GW.AbstractLayer
{
    /// <summary>
    /// The constructor that takes only a class ID passes a null master queue. The constructor that
    /// takes only a queue always uses the class ID "ALCommon".
    /// </summary>
    public class CommonLayer : Sakura.GW.Manager.CommonMng
    {
        //------------------------------------------------------------------------------------

        /// <summary>
        ///コンストラクタ
        /// </summary>
        /// <param name="classID">クラスID</param>
        public CommonLayer(String classID)
            : base(classID, null)
        {
        }

        //------------------------------------------------------------------------------------

        /// <summary>
       /// コンストラクタ
       /// </summary>
       /// <param name="masterQueue">上位層から引き渡されたMsgQueueインスタンス</param>
        public CommonLayer(Sakura.GW.Manager.MsgQueue masterQueue)
            : base("ALCommon", masterQueue)
        {
        }

        //------------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="classID">クラスID</param>
        /// <param name="masterQueue">上位層から引き渡されたMsgQueueインスタンス</param>
        /// <param name="loggingQueue">ロガーのキューインスタンス</param>
        public CommonLayer(String classID, Sakura.GW.Manager.MsgQueue masterQueue, Sakura.GW.Manager.MsgQueue loggingQueue)
            : base(classID, masterQueue, loggingQueue)
        {
        }
        //------------------------------------------------------------------------------------

        /// <summary>
        /// このクラスが必要とするインスタンスの生成を行います。
        /// </summary>
        /// <returns>処理成否</returns>
        protected override bool initialize()
        {
            // A failure in the base initialization stops here, and false is passed up unchanged.
            if (!base.initialize())
            {
                return false;
            }

            // This layer creates nothing of its own, so success depends only on the base.
            return true;
        }
        //------------------------------------------------------------------------------------

        /// <summary>
        /// 画面レイヤにスレッドスタートを通知する。
        /// </summary>
        public virtual void start()
        {
            // Does nothing at this level. Each derived layer decides what starting means.
            return;
        }
        //------------------------------------------------------------------------------------

        /// <summary>
        /// 画面レイヤにスレッドストップを通知する。
        /// </summary>
        public virtual void stop()
        {
            // Also empty here. Derived layers supply any stop handling.
            return;
        }
        //------------------------------------------------------------------------------------

        /// <summary>
        /// 各画面レイヤが実装する、メッセージ処理部。
        /// </summary>
        /// <param name="buffer">処理メッセージバッファ</param>
        protected internal override void doProcess(Message msg)
        {

        }
        //------------------------------------------------------------------------------------
   }
}

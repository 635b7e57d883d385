/*
 * Runs a list of commands one after another, each waiting for the previous one's completion event.
 * For each item, a handler is attached to the item's event on its sender, then the item's method
 * is invoked on that sender, and the handler moves on when the event fires. One result is recorded
 * per finished item, and the caller's callback gets them once the last item succeeds or any item
 * fails. All state is static and shared, so a new call clears the list and results of any group
 * still running.
 */
namespace LEDCardFunctions
{
    using System;
    using System.Collections.Generic;
    using LEDCommon;

    public static class GroupCmdHelper
    {
        private static readonly List<GroupCmdItemInfo> funList = new List<GroupCmdItemInfo>();
        private static int index = 0;
        private static List<CmdCommResult> itemResultList = new List<CmdCommResult>();

        private static LedCommunicationResultArgs itemResult;
        private static Action<IEnumerable<CmdCommResult>> onGroupCmdExcuteCompleted;

        public static void ExcuteGroupCmd(IEnumerable<GroupCmdItemInfo> cmdList, Action<IEnumerable<CmdCommResult>> groupCmdExcuteComplete)
        {
            onGroupCmdExcuteCompleted = groupCmdExcuteComplete;
            ResetFunList();
            funList.AddRange(cmdList);
            // With an empty list nothing is invoked, and the completion callback is never called.
            ExcuteFirstFunListItem();
        }

        private static void ExcuteFirstFunListItem()
        {
            index = 0;
            ExcuteNextFunListItem();
        }

        private static void ExcuteNextFunListItem()
        {
            if (index < funList.Count)
            {
                funList[index].EI.AddEventHandler(funList[index].Sender, new Action<LedCommunicationResultArgs>(OnFunListItemExcuteCompleted));
                funList[index].MI.Invoke(funList[index].Sender, funList[index].Param);
            }
        }

        private static void ResetFunList()
        {
            funList.Clear();
            itemResultList.Clear();
            index = 0;
        }

        private static void OnFunListExcuteCompleted()
        {
            // Passes a copy, so the next reset of the shared results list does not empty what the
            // caller received.
            onGroupCmdExcuteCompleted(new List<CmdCommResult>(itemResultList));
        }

        private static void OnFunListItemExcuteCompleted(LedCommunicationResultArgs obj)
        {
            LedCommunicationResultArgs parsedResult = obj;

            // A new delegate for the same static method compares equal, so this detaches the
            // handler added before the invoke; otherwise a later event from the same sender would
            // run this method again.
            funList[index].EI.RemoveEventHandler(funList[index].Sender, new Action<LedCommunicationResultArgs>(OnFunListItemExcuteCompleted));
            bool funSucceed = true;
            if (funList[index].EventProc != null)
            {
                parsedResult = funList[index].EventProc(obj);
                funSucceed = parsedResult.Result == LedCommunicationResult.Success;
            }
            itemResultList.Add(new CmdCommResult(funList[index].Cmd, parsedResult));
            // An item counts as succeeded only when both the raw result and, if an EventProc is
            // set, its processed result are Success; the processed result is the one stored.
            funSucceed = funSucceed && obj.Result == LedCommunicationResult.Success;
            if (funSucceed)
            {
                if ((++index) < funList.Count)
                {
                    ExcuteNextFunListItem();
                }
                else
                {
                    //上一条指令是最后一条，回调
                    OnFunListExcuteCompleted();
                }
            }
            else
            {
                //最后一条指令不是成功的，回调
                OnFunListExcuteCompleted();
            }
        }
    }
}

/*
 * Records undo snapshots of the shared MDB.DB data when the BackgroundWorker's completion event
 * fires. Initialize must supply the DtMainUI that holds the undo and redo stacks, and the
 * comparison delegate, before Run is first called, because the completion handler uses both. Run
 * ignores requests while the worker is busy, so overlapping requests collapse into one snapshot.
 * On completion, a pending CanClear empties the undo stack first, and then AddStack pushes a clone
 * of the current data, clears the redo stack and trims the oldest entry once the cap is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace NetworkDesignAutomation.UI
{
    /// <summary>
    /// This worker records snapshots of MDB.DB in DC.UndoStack when it completes, on the UI thread that
    /// owns the data and the stacks.
    /// </summary>
    public class SpBackupBW : BackgroundWorker
    {
        #region [필드 - DtMainUI DC]
        private DtMainUI DC;
        #endregion

        #region [속성 - CanClear (bool)]
        /// <summary>
        /// One-shot request to empty the undo stack on the next completion; the handler resets it
        /// afterwards, so each request applies once.
        /// </summary>
        public bool CanClear { get; set; }
        #endregion

        #region [필드 - CheckIsChangedData (Func)]
        /// <summary>
        /// Called with the newest undo entry and the current MDB.DB; when it returns true, AddStack
        /// pushes nothing.
        /// </summary>
        private Func<DBnetData, DBnetData, bool> CheckIsChangedData;
        #endregion

        #region [생성자 - SpBackupBW()]

        public SpBackupBW()
        {
            RunWorkerCompleted += new RunWorkerCompletedEventHandler(SpBackupBW_RunWorkerCompleted);
        }

        #endregion

        #region [메소드 - Initialize (void)]

        public void Initialize(DtMainUI DC, Func<DBnetData, DBnetData, bool> CheckIsChangedData)
        {
            this.DC = DC;
            this.CheckIsChangedData = CheckIsChangedData;
        }

        #endregion

        #region [메소드 - Run (void)]

        public void Run()
        {
            // A call made while a run is in progress is dropped rather than queued.
            if (IsBusy) return;
            RunWorkerAsync();
        }

        #endregion

        #region [이벤트 RunWorkerCompleted - SpBackupBW_RunWorkerCompleted]

        private void SpBackupBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The stack is cleared before AddStack, so after a clear the new snapshot becomes the
            // only entry and the comparison against an old entry is skipped.
            if (CanClear) DC.UndoStack.Clear();
            CanClear = false;
            AddStack();
        }


        #endregion

        #region [메소드 - AddStack(void)]

        protected void AddStack()
        {
            // 동일한 data인 경우 PASS

            if (DC.UndoStack.Count > 0 && CheckIsChangedData(DC.UndoStack.Last(), MDB.DB)) return;

            DC.UndoStack.Add(COM.MakeClone(MDB.DB));
            // A newly recorded state ends any redo path, so the redo stack is emptied.
            DC.RedoStack.Clear();

            // Only one entry is dropped per push, which keeps the count at STACK_MAX_CNT as long
            // as it never got above it.
            if (DC.UndoStack.Count > DC.STACK_MAX_CNT) DC.UndoStack.Remove(DC.UndoStack.First());
        }
        #endregion


    }
}

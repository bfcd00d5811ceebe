/*
 * Keeps undo and redo history as whole-database snapshots for grid tabs, and passes undo and redo
 * to the rich text box when the selected tab has one. AddStack starts a BackgroundWorker whose
 * completion handler clones ADB.DB onto UndoStack, unless the grid reports no change against the
 * last snapshot. Adding a snapshot clears RedoStack and drops the oldest entry past STACK_MAX_CNT.
 * Undo and redo first wait briefly for a pending snapshot, then move the top entry between the
 * stacks, replace ADB.DB with a clone and reinitialize the grid. The top of UndoStack is treated
 * as the current state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using CommonClass;
using NetworkDesignAutomation.CustomControl;
using NetworkDesignAutomation.Extensions;
using NetworkDesignAutomation.UI;
using NetworkDesignAutomation.Common;
using NetworkDesignAutomation.DataBase;

namespace NetworkDesignAutomation.AutoDeploy
{
    public class FcAdmainBackup
    {
        private ADmainData DC;
        /// <summary>
        /// Looked up again on each access, so it follows whichever tab is selected.
        /// </summary>
        private BsDataGridView activeDGV { get { return GetDGV(); } }

        /// <summary>
        /// A single worker: AddStack skips while it is busy, so a change made during a pending
        /// snapshot gets no separate entry.
        /// </summary>
        private BackgroundWorker backupBW = new BackgroundWorker();


        public FcAdmainBackup(ADmainData DC)
        {
            this.DC = DC;
            backupBW.DoWork += new DoWorkEventHandler(BackupBW_DoWork);
            backupBW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackupBW_RunWorkerCompleted);
        }

        public void ActionUnDo()
        {
            RichTextBox richDGV = DC.tabControl.SelectedTab.GetRichBox();
            if (richDGV != null)
            {
                if (richDGV.CanUndo) richDGV.Undo();
                return;
            }

            // Waits at most ten times 500 ms, about 5 s. DoEvents lets the completion handler run.
            // After that it continues even if the worker is still busy.
            for (int i = 0; i < 10; i++)
            {
                if (!backupBW.IsBusy) break;
                System.Threading.Thread.Sleep(500);
                Application.DoEvents();
            }

            // Requiring more than one entry keeps the bottom entry. The top entry moves to
            // RedoStack and a clone of the new top becomes ADB.DB.
            if (DC.UndoStack.Count > 1)
            {
                DC.RedoStack.Add(DC.UndoStack.Last());
                DC.UndoStack.Remove(DC.UndoStack.Last());
                ADB.DB = DC.UndoStack.Last().MakeClone();

                // ADB.DB has already been replaced when there is no grid; only the redraw is
                // skipped.
                if (activeDGV == null) return;
                activeDGV.SuspendLayout();
                activeDGV.Initialize();
                activeDGV.ResumeLayout();
            }
        }

        public void ActionReDo()
        {
            RichTextBox richDGV = DC.tabControl.SelectedTab.GetRichBox();
            if (richDGV != null)
            {
                if (richDGV.CanRedo) richDGV.Redo();
                return;
            }

            for (int i = 0; i < 10; i++)
            {
                if (!backupBW.IsBusy) break;
                System.Threading.Thread.Sleep(500);
                Application.DoEvents();
            }

            if (DC.RedoStack.Count > 0)
            {
                // The redo entry is cloned into ADB.DB and pushed back onto UndoStack, where it
                // becomes the top again.
                ADB.DB = DC.RedoStack.Last().MakeClone();
                DC.UndoStack.Add(DC.RedoStack.Last());
                DC.RedoStack.Remove(DC.RedoStack.Last());

                if (activeDGV == null) return;
                activeDGV.SuspendLayout();
                activeDGV.Initialize();
                activeDGV.ResumeLayout();
            }
        }

        /// <summary>
        /// No snapshot is taken when there is no grid or when the worker is still busy.
        /// </summary>
        public void AddStack()
        {
            if (activeDGV == null) return;
            if (backupBW.IsBusy) return;

            backupBW.RunWorkerAsync(activeDGV);
        }

        private void BackupBW_DoWork(object sender, DoWorkEventArgs e)
        {
            // The grid and the stacks belong to the UI thread, so the snapshot is taken in
            // RunWorkerCompleted.
            e.Result = e.Argument;
        }

        /// <summary>
        /// For a worker started on the WinForms UI thread, this handler runs on that thread. An
        /// error from DoWork is rethrown with its message and stack trace.
        /// </summary>
        private void BackupBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                throw new Exception("error=" + e.Error.Message + "\r\n stack=" + e.Error.StackTrace);
            }

            BsDataGridView dgv = (BsDataGridView)e.Result;
            // A snapshot is skipped when the grid reports it unchanged against the current top, so
            // an edit with no change adds no entry.
            if (DC.UndoStack.Count > 0 && dgv.CheckIsNotChangedData(DC.UndoStack.Last())) return;

            DC.UndoStack.Add(ADB.DB.MakeClone());
            DC.RedoStack.Clear();

            // For example, with STACK_MAX_CNT 20, the 21st entry causes the oldest one to be
            // removed.
            if (DC.UndoStack.Count > DC.STACK_MAX_CNT)
            {
                DC.UndoStack.Remove(DC.UndoStack.First());
            }
        }

        private BsDataGridView GetDGV()
        {
            return DC.tabControl.SelectedTab.Controls.GetDGV();
        }
    }
}

/*
 * Keeps undo and redo stacks of HistoryAction objects bounded by Depth. Recording pushes an action
 * onto the undo stack, attaches it to this service and empties the redo stack. Undo moves the top
 * action to the redo stack and Redo moves it back. Each move happens only when the action's method
 * did not throw and the target stack holds fewer than Depth entries; otherwise the action is
 * detached and dropped. While the service is disabled, nothing can be recorded, undone or redone,
 * though Clear still works.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Collections.Generic;

    public class HistoryService
    {
        public const int DefaultDepth = 1000;

        private Stack<HistoryAction> undoStack;
        private Stack<HistoryAction> redoStack;
        private int depth;
        private bool enabled;
        /// <summary>
        /// Non-null only while that action's Undo is running. It is exposed through
        /// RunningUndoAction, and redoingAction works the same way for Redo.
        /// </summary>
        private HistoryAction undoingAction;
        private HistoryAction redoingAction;

        public HistoryService()
        {
            this.enabled = true;
            this.depth = DefaultDepth;
            this.undoStack = new Stack<HistoryAction>();
            this.redoStack = new Stack<HistoryAction>();
        }

        public bool CanUndo
        {
            // Also asks the top action. If that action's CanUndo returns false, nothing beneath it
            // can be undone either.
            get { return this.enabled && this.undoStack.Count > 0 && this.undoStack.Peek().CanUndo(); }
        }

        public bool CanRedo
        {
            get { return this.enabled && this.redoStack.Count > 0 && this.redoStack.Peek().CanRedo(); }
        }

        public int Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                // Zero or negative values throw. An unchanged value does nothing, and a subclass
                // can veto a change in OnDepthChanging. Lowering the depth does not trim the
                // existing stacks.
                if (value <= 0)
                {
                    throw new ArgumentException("History depth should be positive number");
                }
                if (this.depth != value && this.OnDepthChanging(value))
                {
                    this.depth = value;
                    this.OnDepthChanged();
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;
                    this.OnEnabledChanged();
                }
            }
        }

        public HistoryAction RunningUndoAction
        {
            get { return this.undoingAction; }
        }

        public HistoryAction RunningRedoAction
        {
            get { return this.redoingAction; }
        }

        public bool RecordAction(HistoryAction action)
        {
            // When disabled, the action is neither attached nor pushed, and false is returned.
            if (!this.enabled)
            {
                return false;
            }
            return this.RecordActionCore(action);
        }

        public bool Undo()
        {
            if (!this.CanUndo)
            {
                return false;
            }
            return this.UndoCore();
        }

        public bool Redo()
        {
            if (!this.CanRedo)
            {
                return false;
            }
            return this.RedoCore();
        }

        public void Clear()
        {
            this.ClearStack(this.undoStack);
            this.ClearStack(this.redoStack);
        }

        protected virtual void ClearStack(Stack<HistoryAction> stack)
        {
            while (stack.Count > 0)
            {
                HistoryAction action = stack.Pop();
                this.DetachAction(action);
            }
        }

        protected virtual void OnDepthChanged()
        {
        }

        protected virtual bool OnDepthChanging(int newDepth)
        {
            return true;
        }

        protected virtual void OnEnabledChanged()
        {
        }

        protected virtual void DetachAction(HistoryAction action)
        {
            action.Detach();
        }

        protected virtual void AttachAction(HistoryAction action)
        {
            this.undoStack.Push(action);
            action.Attach(this);
        }

        protected virtual bool RecordActionCore(HistoryAction action)
        {
            // Only acts when the count already exceeds depth, so the stack can hold depth plus one
            // entries; the entry removed is the oldest one at the bottom.
            if (this.undoStack.Count > this.depth)
            {
                // ToArray lists the top first, so the last item is the oldest. Pushing indexes
                // Length-2 down to 0 rebuilds the stack without that item. Example: with stack
                // c,b,a (top c), items is {c,b,a}; pushing b and then c leaves top c over b, and a
                // is detached.
                HistoryAction[] items = this.undoStack.ToArray();
                this.undoStack.Clear();
                for (int i = items.Length - 2; i >= 0; i--)
                {
                    this.undoStack.Push(items[i]);
                }
                this.DetachAction(items[items.Length - 1]);
            }
            this.AttachAction(action);
            // A newly recorded action invalidates every redo step, so each one is popped and
            // detached.
            this.ClearStack(this.redoStack);
            return true;
        }

        protected virtual bool UndoCore()
        {
            // The action leaves the undo stack before it runs. The bool returned by action.Undo is
            // ignored, so only an exception marks the step as failed.
            HistoryAction action = this.undoStack.Pop();
            this.undoingAction = action;
            bool undone = false;
            try
            {
                action.Undo();
                undone = true;
            }
            catch (System.Exception)
            {

            }
            this.undoingAction = null;
            // A failed undo, or a full redo stack, detaches the action and loses it from both
            // stacks.
            if (undone && this.redoStack.Count < this.depth)
            {
                this.redoStack.Push(action);
            }
            else
            {
                this.DetachAction(action);
            }
            return undone;
        }

        protected virtual bool RedoCore()
        {
            // Mirrors UndoCore, moving the action from the redo stack to the undo stack.
            HistoryAction action = this.redoStack.Pop();
            this.redoingAction = action;
            bool redone = false;
            try
            {
                action.Redo();
                redone = true;
            }
            catch (System.Exception)
            {

            }
            this.redoingAction = null;
            if (redone && this.undoStack.Count < this.depth)
            {
                this.undoStack.Push(action);
            }
            else
            {
                this.DetachAction(action);
            }
            return redone;
        }
    }
}

// Stand-in for the VectorDraw CAD engine: vdUndoHistory, the undo record of a drawing. Every change
// made through the drawing's API is recorded just before it happens: a changed object as a
// snapshot of its state, an addition or removal as the step that reverses it. Records gather in
// groups; Undo reverses the last group, or the last record of the group still open.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    public class vdUndoHistory
    {
        /// <summary>
        /// A list of records, each an <see cref="Action"/> that reverses one change, a
        /// <see cref="StateRecord"/> or a nested group.
        /// </summary>
        private class Group
        {
            public readonly List<object> Entries = new List<object>();
        }

        private class StateRecord
        {
            public vdPrimary Target;
            public XElement State;
        }

        private readonly vdDocument document;
        private readonly List<Group> done = new List<Group>();
        private readonly List<Group> open = new List<Group>();
        private readonly Stack<bool> enabled = new Stack<bool>();
        private bool undoing;

        internal vdUndoHistory(vdDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// The number of steps that can be undone (closed groups).
        /// </summary>
        public int UndoStackLength
        {
            get { return done.Count; }
        }

        private bool Recording
        {
            get { return !undoing && (enabled.Count == 0 || enabled.Peek()); }
        }

        /// <summary>
        /// Forgets every recorded step. Groups still open stay open, empty.
        /// </summary>
        public void Clear()
        {
            done.Clear();
            foreach (Group group in open)
            {
                group.Entries.Clear();
            }
        }

        /// <summary>
        /// Switches recording on or off until the matching <see cref="PopEnable"/>.
        /// </summary>
        public void PushEnable(bool enable)
        {
            enabled.Push(enable);
        }

        public void PopEnable()
        {
            if (enabled.Count > 0)
            {
                enabled.Pop();
            }
        }

        /// <summary>
        /// Opens a group: what is recorded until <see cref="EndGroup"/> is undone as one step.
        /// Groups nest; an inner group is one step of the outer one. Returns the handle to close
        /// it with.
        /// </summary>
        public int BeginGroup()
        {
            open.Add(new Group());
            return open.Count;
        }

        /// <summary>
        /// Closes the group <paramref name="handle"/> (and any left open inside it). With
        /// <paramref name="discard"/> its changes are undone and it is dropped; otherwise it
        /// becomes one step, unless it recorded nothing.
        /// </summary>
        public void EndGroup(int handle, bool discard)
        {
            while (open.Count >= handle && open.Count > 0)
            {
                Group group = open[open.Count - 1];
                open.RemoveAt(open.Count - 1);
                if (discard)
                {
                    Reverse(group);
                }
                else if (group.Entries.Count > 0)
                {
                    Add(group);
                }
            }
        }

        /// <summary>
        /// Undoes the last step: inside an open group its last record, otherwise the last group.
        /// </summary>
        public void Undo()
        {
            if (open.Count > 0)
            {
                List<object> entries = open[open.Count - 1].Entries;
                if (entries.Count > 0)
                {
                    object entry = entries[entries.Count - 1];
                    entries.RemoveAt(entries.Count - 1);
                    Reverse(entry);
                }
            }
            else if (done.Count > 0)
            {
                Group group = done[done.Count - 1];
                done.RemoveAt(done.Count - 1);
                Reverse(group);
            }
            document.Invalidate();
        }

        private void Add(object entry)
        {
            if (open.Count > 0)
            {
                open[open.Count - 1].Entries.Add(entry);
            }
            else
            {
                Group group = entry as Group;
                if (group == null)
                {
                    group = new Group();
                    group.Entries.Add(entry);
                }
                done.Add(group);
            }
        }

        private void Reverse(object entry)
        {
            bool was = undoing;
            undoing = true;
            try
            {
                if (entry is Group group)
                {
                    for (int i = group.Entries.Count - 1; i >= 0; i--)
                    {
                        Reverse(group.Entries[i]);
                    }
                }
                else if (entry is StateRecord record)
                {
                    record.Target.Load(record.State);
                }
                else
                {
                    ((Action)entry)();
                }
            }
            finally
            {
                undoing = was;
            }
        }

        /// <summary>
        /// The last record where new records go, or null.
        /// </summary>
        private object LastEntry
        {
            get
            {
                if (open.Count > 0)
                {
                    List<object> entries = open[open.Count - 1].Entries;
                    return entries.Count > 0 ? entries[entries.Count - 1] : null;
                }
                return done.Count > 0 && done[done.Count - 1].Entries.Count == 1 ? done[done.Count - 1].Entries[0] : null;
            }
        }

        /// <summary>
        /// Records the state of an object about to change. A change right after another change of
        /// the same object adds nothing, as the first record already restores it.
        /// </summary>
        internal void RecordState(vdPrimary target)
        {
            if (Recording && !(LastEntry is StateRecord last && last.Target == target))
            {
                Add(new StateRecord { Target = target, State = target.Snapshot() });
            }
        }

        /// <summary>
        /// Records the step that reverses a change about to be made (an addition, a removal, a
        /// drawing setting).
        /// </summary>
        internal void RecordAction(Action reverse)
        {
            if (Recording)
            {
                Add(reverse);
            }
        }
    }
}

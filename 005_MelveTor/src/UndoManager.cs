/*
 * Keeps undoable commands in last-in, first-out order. PushCommand records a command,
 * PopRunCommand removes the newest and returns the result of its Undo, and PeekCommand returns the
 * newest without removing it.
 */
using System;
using System.Collections.Generic;
using MelveTor.Interfaces;

namespace MelveTor
{
    public class UndoManager
    {
        public int Capacity
        {
            get { return _Capacity; }
        }

        public int Count
        {
            get { return undoStack.Count; }
        }

        private int _Capacity;

        Stack<IUndoableCommand> undoStack;

        /// <summary>
        /// Capacity only sets the stack's starting size, and a negative value makes the Stack
        /// constructor throw.
        /// </summary>
        public UndoManager(int capacity)
        {
            _Capacity = capacity;
            undoStack = new Stack<IUndoableCommand>(capacity);
        }

        public void PushCommand(IUndoableCommand undoableCommand)
        {
            undoStack.Push(undoableCommand);
        }

        /// <summary>
        /// Pop and Peek throw InvalidOperationException on an empty stack, so check Count first.
        /// The command is removed even when Undo returns false.
        /// </summary>
        public Boolean PopRunCommand()
        {
            IUndoableCommand undoableCommand = undoStack.Pop();
            return undoableCommand.Undo();
        }

        public IUndoableCommand PeekCommand()
        {
            return undoStack.Peek();
        }
    }
}

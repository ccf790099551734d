/*
 * Watches a control's key-up events for a fixed sequence of keys and raises KeySequenceSatisfied
 * when the whole sequence has been typed in order. Entered keys build up in a list that is checked
 * position by position on each key, and a timer clears the list when no key arrives within Timeout
 * milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Timers;

namespace CalleDor.UserInterface
{
    public class KeySequenceHandler
    {
        private Control control;
        private Keys[] keySequence;
        private List<Keys> keysEntered = new List<Keys>();
        private System.Timers.Timer timer;

        /// <summary>
        /// Milliseconds of inactivity after which the keys typed so far are discarded. The setter
        /// also pushes the value to the running timer.
        /// </summary>
        private double _Timeout = 1000;
        public double Timeout
        {
            get { return _Timeout; }
            set { _Timeout = value; timer.Interval = value; }
        }

        public event EventHandler KeySequenceSatisfied;

        public KeySequenceHandler(Control control, Keys[] keySequence)
        {
            this.control = control;
            this.keySequence = keySequence;
            // The timer starts at construction, so a partial sequence expires Timeout ms after the
            // last key even before any key is pressed.
            timer = new System.Timers.Timer(Timeout);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Start();
            Form form = control as Form;

            // With KeyPreview on, the form sees key events from its child controls, so the
            // sequence is caught wherever focus is.
            if (form != null)
                form.KeyPreview = true;

            control.KeyUp += new KeyEventHandler(control_KeyUp);
        }

        void control_KeyUp(object sender, KeyEventArgs e)
        {
            AddKeyAndCheckSequence(e.KeyCode);
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            keysEntered.Clear();
        }

        /// <summary>
        /// Each new key is compared only with the sequence entry at its own position. A mismatch
        /// discards everything, including the new key. For example, with sequence A,B, typing A,A,B
        /// never completes: the second A clears the list, and B alone then mismatches position 0.
        /// </summary>
        private void AddKeyAndCheckSequence(Keys keyCode)
        {
            // The timer is stopped while the key is handled and restarted at the end, so the
            // timeout is counted from the most recent key.
            timer.Stop();
            keysEntered.Add(keyCode);

            if (keysEntered.Count <= keySequence.Length)
            {
                int currentPosition = keysEntered.Count - 1;
                if (keysEntered[currentPosition] == keySequence[currentPosition])
                {
                    if (keysEntered.Count == keySequence.Length)
                    {
                        // The list is cleared before the event is raised, so a new sequence starts
                        // from nothing even if a handler reacts to keys.
                        keysEntered.Clear();
                        OnKeySequenceSatisfied();
                    }
                }
                else
                    keysEntered.Clear();
            }

            timer.Start();
        }

        protected virtual void OnKeySequenceSatisfied()
        {
            // Sender is the watched control, not this handler.
            if (KeySequenceSatisfied != null)
                KeySequenceSatisfied(control, EventArgs.Empty);
        }
    }
}

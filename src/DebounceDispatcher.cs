using System;
using System.Threading;
using System.Timers;
using System.Windows.Threading;

namespace outlook2jira
{
    /// <summary>
    /// Class that provides Debounce and Throttle
    /// dispatcher operations. These methods can be used
    /// to buffer events and fire only the last event
    /// in a chain after a timeout occurs.
    /// 
    /// Debouncing is frequently used for
    /// keyboard entry, automated resizing operations
    /// or other scenarios where events after an operation
    /// is complete.
    /// 
    /// Throttling is an event that captures events over
    /// a fixed period. 
    /// </summary>
    internal class DebounceDispatcher
    {
        /// <summary>
        /// Debounce and Throttle share one timer, so a call to either cancels an action still
        /// pending from the other.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer;

        /// <summary>
        /// Debounces an event by resetting the event timeout
        /// every time the event is called. The action passed is
        /// fired only after the timeout interval is elapsed without
        /// another event being fired.
        /// 
        /// Additionally a dispatcher can be provided if the Action
        /// code requires access to a dispatcher object.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="action"></param>
        /// <param name="param"></param>
        /// <param name="priority"></param>
        /// <param name="disp"></param>
        public void Debounce(int interval, Action<object> action,
                             object param = null,
                             DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.ApplicationIdle,
                             Dispatcher disp = null)
        {
            // kill pending timer and pending ticks
            timer?.Stop();
            timer = null;

            // Without a dispatcher the calling thread's dispatcher is used, and the action runs
            // only if that thread pumps messages.
            if (disp == null)
                disp = Dispatcher.CurrentDispatcher;

            // timer is recreated for each event and effectively
            // resets the timeout. Action only fires after timeout has fully
            // elapsed without other events firing in between
            timer = new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(interval), priority, (s, e) =>
            {
                if (timer == null)
                    return;

                timer?.Stop();
                // Cleared before invoking, so the action runs once per arming and may itself arm a
                // new timer.
                timer = null;
                action.Invoke(param);
            }, disp);

            timer.Start();
        }

        /// <summary>
        /// This method throttles events by allowing only 1 event to fire for the given
        /// timeout period. Only the last event fired is handled - all others are ignored.
        /// Throttle fires events on the leading edge of the timeout.
        /// </summary>
        /// <param name="interval">Timeout in Milliseconds</param>
        /// <param name="action">Action<object> to fire when debounced event fires</object></param>
        /// <param name="param">Optional - Any object data you want to pass to the action operation</param>
        /// <param name="priority">Optional - Dispatcher Priority</param>
        /// <param name="disp">Optional - Dispatcher</param>
        public void Throttle(int interval, Action<object> action,
                             object param = null,
                             DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.ApplicationIdle,
                             Dispatcher disp = null)
        {
            // kill pending timer and pending ticks
            timer?.Stop();
            timer = null;

            if (disp == null)
                disp = Dispatcher.CurrentDispatcher;

            var curTime = DateTime.UtcNow;

            // if timeout is not up yet - adjust timeout to fire 
            // with potentially new Action parameters           
            // - otherwise a new period starts now
            if (curTime.Subtract(timerStarted).TotalMilliseconds < interval)
                interval -= (int)curTime.Subtract(timerStarted).TotalMilliseconds;
            else
                timerStarted = curTime;

            timer = new DispatcherTimer(TimeSpan.FromMilliseconds(interval), priority, (s, e) =>
            {
                if (timer == null)
                    return;

                timer?.Stop();
                timer = null;
                action.Invoke(param);
            }, disp);

            timer.Start();
        }

        /// <summary>
        /// Set a year back, so the first call always waits the full interval.
        /// </summary>
        private DateTime timerStarted { get; set; } = DateTime.UtcNow.AddYears(-1);
    }
}

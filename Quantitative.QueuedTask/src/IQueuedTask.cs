using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// A unit of work pushed into the task queue. The queue stores it with the binary formatter,
    /// so an implementing class must be [Serializable] and have a public parameterless
    /// constructor (TaskQueue.CreateTask).
    /// </summary>
    public interface IQueuedTask
    {
        /// <summary>
        /// Does the work; called by the queue service, or in place by a producer that does not
        /// queue. An exception marks the task file as failed (CancelSignalDetectedException as
        /// canceled).
        /// </summary>
        void Process();

        /// <summary>
        /// The actions a user can run on the task from the queue viewer while its processing is
        /// suspended; null or empty when there are none.
        /// </summary>
        IQueuedTaskAction[] Actions
        {
            get;
        }
    }

    /// <summary>
    /// An action offered in the queue viewer's Action menu for a suspended task.
    /// </summary>
    public interface IQueuedTaskAction
    {
        /// <summary>
        /// Text of the menu item.
        /// </summary>
        string DisplayName
        {
            get;
        }

        /// <summary>
        /// Runs the action; owner is the queue viewer.
        /// </summary>
        void Execute(System.Windows.Forms.IWin32Window owner);
    }

    /// <summary>
    /// Told when the processing of the tasks pushed with it is over. Stored with the tasks, so an
    /// implementing class must be [Serializable] and have a public parameterless constructor
    /// (it is created from QueuedTaskNotificationSetting.Type).
    /// </summary>
    public interface IQueuedTaskNotification
    {
        /// <summary>
        /// Called once after the last task of the file ran or one failed.
        /// </summary>
        /// <param name="tasks">The tasks pushed together.</param>
        /// <param name="exception">null when every task succeeded; otherwise the exception that stopped them.</param>
        void Notify(QueuedTasks tasks, Exception exception);
    }
}

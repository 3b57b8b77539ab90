/*
 * Exercises the queue service directly, the way the host uses it. A ServiceObject takes the queue
 * folder's lock, registers a RecordingSink for start and finish events, and starts processing
 * tasks pushed with TaskQueue.PushTasks. The assertions read each event as "start name status" or
 * "finish name status exception-type" (with "-" when there is no exception), one pair per task
 * file. Tests cover processing and notification, deleting, retrying, stopping and suspending,
 * failure and cancellation, unreadable files, a second lock, a missing server, and a task pushed
 * by a separately compiled program.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Threading;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Microsoft.CSharp;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.FileMessaging
{
    /// <summary>
    /// The queue service as the queue host drives it: ServiceObject, Lock, EventSink, UserStart.
    /// </summary>
    [Collection("TaskQueue")]
    public class QueueServiceTests : QueueTestBase
    {
        /// <summary>
        /// Locks first, registers the sink before UserStart so the first start event reaches it,
        /// then starts. The caller disposes the returned object.
        /// </summary>
        private ServiceObject StartLocal(RecordingSink sink)
        {
            ServiceObject so = new ServiceObject();
            so.Lock();
            so.EventSink(sink, true);
            so.UserStart();
            return so;
        }

        [Fact]
        public void PushedTask_IsProcessedByTheLocalService_WithStartAndFinishReported()
        {
            // Two tasks write to the same marker, so it reads "done;" twice. One notification
            // covers the whole file.
            TaskQueue.PushTasks("Report",
                new IQueuedTaskNotification[] { new MarkerNotification { File = Marker("notified") } },
                new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("a") }, new MarkerTask { MarkerFile = Marker("a") } });

            RecordingSink sink = new RecordingSink();
            using (ServiceObject so = StartLocal(sink))
            {
                WaitFor(() => sink.Count("finish") == 1, "the task to finish");
                Assert.True(so.IsRunning);
                // One start and one finish for the file, not one per task.
                Assert.Equal(new[] { "start Report Processing", "finish Report Done -" }, sink.Events);
                Assert.Equal("done;done;", File.ReadAllText(Marker("a")));
                Assert.Equal("Report:ok", File.ReadAllText(Marker("notified")));

                QueuedTaskInformation info = so.GetTaskInformation().Single();
                Assert.Equal(QueuedTaskStatus.Done, info.Status);
                Assert.Equal(Environment.UserName, info.Owner);
                // Creation, completion and the current time must come in that order.
                Assert.True(info.Creation <= info.Completion && info.Completion <= DateTime.Now);
            }
        }

        [Fact]
        public void DeleteTasks_RemovesWaitingTasks_ButKeepsTheOneBeingProcessed()
        {
            // BlockingTask keeps the service inside its Process until Release, so Busy stays
            // Processing.
            TaskQueue.PushTasks("Busy", null, new IQueuedTask[] { new BlockingTask() });
            TaskQueue.PushTasks("Next", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("next") } });

            RecordingSink sink = new RecordingSink();
            using (ServiceObject so = StartLocal(sink))
            {
                BlockingTask.WaitStarted();
                // Deleting every listed task throws and names the busy one. Next is still removed,
                // as the single remaining entry shows.
                QueuedTaskException ex = Assert.Throws<QueuedTaskException>(() => so.DeleteTasks(so.GetTaskInformation()));
                Assert.Contains("Busy", ex.Message);

                QueuedTaskInformation busy = so.GetTaskInformation().Single();
                Assert.Equal("Busy", busy.Name);
                Assert.Equal(QueuedTaskStatus.Processing, busy.Status);

                BlockingTask.Release();
                WaitFor(() => StatusOf(so.GetTaskInformation(), "Busy") == QueuedTaskStatus.Done, "the busy task to end");
                // the service lets the task go just after it writes its status
                WaitFor(() => { try { so.DeleteTasks(so.GetTaskInformation()); return true; } catch (QueuedTaskException) { return false; } }, "the delete");
                Assert.Empty(so.GetTaskInformation());
                // Deleting a task also removes its .status file.
                Assert.Empty(Directory.GetFiles(QueuedTaskConfiguration.QueueFolder, "*.status"));
            }
            // Next was deleted before the service reached it, so it never ran.
            Assert.False(File.Exists(Marker("next")));
        }

        [Fact]
        public void RetryTasks_ProcessesAFailedTaskAgain()
        {
            // The missing required file makes the first run fail with an IOException.
            TaskQueue.PushTasks("Flaky", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("f"), RequiredFile = Marker("input") } });

            RecordingSink sink = new RecordingSink();
            using (ServiceObject so = StartLocal(sink))
            {
                WaitFor(() => sink.Count("finish") == 1, "the first run");
                // Events[0] is the start; Events[1] is the first finish.
                Assert.Equal("finish Flaky Error IOException", sink.Events[1]);

                File.WriteAllText(Marker("input"), "");
                // The retry's start and finish become Events[2] and Events[3].
                so.RetryTasks(so.GetTaskInformation());
                WaitFor(() => sink.Count("finish") == 2, "the retry");
                Assert.Equal("finish Flaky Done -", sink.Events[3]);
                Assert.Equal("done;", File.ReadAllText(Marker("f")));
            }
        }

        [Fact]
        public void StopBetweenTasks_SuspendsTheFile_AndItsTaskActionsCanBeLoaded()
        {
            TaskQueue.PushTasks("Long", null, new IQueuedTask[]
            {
                new BlockingTask(),
                new MarkerTask { MarkerFile = Marker("second"), ActionFile = Marker("action") }
            });

            RecordingSink sink = new RecordingSink();
            using (ServiceObject so = StartLocal(sink))
            {
                BlockingTask.WaitStarted();
                // UserStop runs on its own thread because it waits for the running task. IsRunning
                // turning false shows the request arrived, Release then lets the blocked task
                // return, and Join bounds the wait at 20 s.
                Thread stopper = new Thread(so.UserStop);
                stopper.Start();
                WaitFor(() => !so.IsRunning, "the stop request");
                BlockingTask.Release();
                Assert.True(stopper.Join(20000));

                QueuedTaskInformation info = so.GetTaskInformation().Single();
                Assert.Equal(QueuedTaskStatus.Suspended, info.Status);
                // A suspended file has no completion time, so Completion stays DateTime.MinValue.
                Assert.Equal(DateTime.MinValue, info.Completion);
                Assert.False(File.Exists(Marker("second")));
                // One start and no finish: the stop suspended the file between its two tasks.
                Assert.Equal(1, sink.Count("start"));
                Assert.Equal(0, sink.Count("finish"));

                // A suspended file is not taken up again by a restart.
                so.UserStart();
                Thread.Sleep(1500);
                Assert.Equal(QueuedTaskStatus.Suspended, so.GetTaskInformation().Single().Status);

                // The task file is opened read-only through the path the service reports.
                using (FileStream stream = new FileStream(info.Path, FileMode.Open, FileAccess.Read))
                {
                    QueuedTasks tasks = TaskQueue.LoadTasks(stream);
                    Assert.Equal("Long", tasks.Name);
                    // Only the second task has an action. Executing it with null makes the marker
                    // read "none".
                    Assert.Null(tasks.Tasks[0].Actions);
                    tasks.Tasks[1].Actions.Single().Execute(null);
                }
                Assert.Equal("none", File.ReadAllText(Marker("action")));
            }
        }

        [Fact]
        public void FailedAndCanceledTasks_AreMarked_AndNotificationsToldTheError()
        {
            // The first task cancels, so the second never writes its marker.
            TaskQueue.PushTasks("Canceled",
                new IQueuedTaskNotification[] { new MarkerNotification { File = Marker("n1") } },
                new IQueuedTask[] { new MarkerTask { Cancel = true }, new MarkerTask { MarkerFile = Marker("after") } });
            TaskQueue.PushTasks("Failed",
                new IQueuedTaskNotification[] { new MarkerNotification { File = Marker("n2") } },
                new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("x"), RequiredFile = Marker("absent") } });

            RecordingSink sink = new RecordingSink();
            using (ServiceObject so = StartLocal(sink))
            {
                WaitFor(() => sink.Count("finish") == 2, "both files");
                // Cancellation comes through as a TargetInvocationException. Finishes sit at odd
                // indexes because each file yields a start and then a finish, in push order.
                Assert.Equal("finish Canceled Canceled TargetInvocationException", sink.Events[1]);
                Assert.Equal("finish Failed Error IOException", sink.Events[3]);
                Assert.False(File.Exists(Marker("after")));
                Assert.Equal("Canceled:TargetInvocationException", File.ReadAllText(Marker("n1")));
                Assert.Equal("Failed:IOException", File.ReadAllText(Marker("n2")));
            }
        }

        [Fact]
        public void UnreadableTaskFile_IsListedUnknown_FailsOnce_AndTheQueueGoesOn()
        {
            Directory.CreateDirectory(QueuedTaskConfiguration.QueueFolder);
            // The broken file's name sorts before the pushed file's, and it is the first entry
            // listed below.
            File.WriteAllText(Path.Combine(QueuedTaskConfiguration.QueueFolder, "000000000000000000000_broken.task"), "not a task file");
            TaskQueue.PushTasks("Good", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("good") } });

            RecordingSink sink = new RecordingSink();
            ServiceObject so = new ServiceObject();
            try
            {
                so.Lock();
                so.EventSink(sink, true);
                // The status is read before UserStart: an unreadable file is already listed as
                // Unknown.
                QueuedTaskInformation broken = so.GetTaskInformation().First();
                Assert.Equal(QueuedTaskStatus.Unknown, broken.Status);
                Assert.Equal("000000000000000000000_broken", broken.Name);

                so.UserStart();
                WaitFor(() => sink.Count("finish") == 2, "both files");
                Assert.StartsWith("finish 000000000000000000000_broken Unknown ", sink.Events[1]);
                Assert.Equal(QueuedTaskStatus.Done, StatusOf(so.GetTaskInformation(), "Good"));
                // After 1.5 s there are still only four events: the broken file is not taken up
                // again, and the queue still reached Good.
                Thread.Sleep(1500);
                Assert.Equal(4, sink.Events.Length);
            }
            finally
            {
                // Disposed in finally rather than a using, since the object is built before the
                // try.
                so.Dispose();
            }
        }

        [Fact]
        public void Lock_RefusesASecondService_AndSuspendsAFileLeftProcessing()
        {
            TaskQueue.PushTasks("Interrupted", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("i") } });
            string task = Directory.GetFiles(QueuedTaskConfiguration.QueueFolder, "*.task").Single();
            // The state a service leaves when its process ends while processing the file.
            File.WriteAllLines(Path.ChangeExtension(task, ".status"), new[] { "Processing", "0", "" });

            using (ServiceObject first = new ServiceObject())
            using (ServiceObject second = new ServiceObject())
            {
                // The first Lock wins; the second service's Lock throws while the first holds the
                // queue. The first's lock also turns the file left Processing into Suspended.
                first.Lock();
                Assert.Throws<QueuedTaskException>(() => second.Lock());
                Assert.Equal(QueuedTaskStatus.Suspended, first.GetTaskInformation().Single().Status);
            }
        }

        [Fact]
        public void ConnectToServer_WithoutServer_FailsOnTheFirstCall()
        {
            QueuedTaskConfiguration.ServerPort = FreeLoopbackPort();
            // ConnectToServer does not contact the port, so the failure shows only on the first
            // call.
            ServiceObject client = ServiceObject.ConnectToServer();
            Exception ex = Record.Exception(() => { bool running = client.IsRunning; });
            // Either exception type is accepted; the message shows what was thrown, or that
            // nothing was.
            Assert.True(ex is System.Net.Sockets.SocketException || ex is RemotingException, ex == null ? "no exception" : ex.ToString());
        }

        [Fact]
        public void TaskPushedByAnotherProgram_FromItsOwnFolder_IsProcessed()
        {
            // Another program with its own task type, in a folder of its own, pushes a task.
            string folder = Temp.Combine("producer");
            Directory.CreateDirectory(folder);
            string queueLibrary = typeof(IQueuedTask).Assembly.Location;
            // The queue library is copied beside Producer.exe so the producer loads it from its
            // own folder.
            File.Copy(queueLibrary, Path.Combine(folder, Path.GetFileName(queueLibrary)));
            CompilerParameters parameters = new CompilerParameters(new[] { queueLibrary, "System.Windows.Forms.dll" },
                Path.Combine(folder, "Producer.exe"));
            parameters.GenerateExecutable = true;
            // The producer defines its own serializable task type and pushes one task into the
            // queue folder given as its first argument.
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;" +
                "[System.Serializable] public class ProducerTask : IQueuedTask {" +
                " public string File; public void Process() { System.IO.File.WriteAllText(File, \"ran\"); }" +
                " public IQueuedTaskAction[] Actions { get { return null; } }" +
                " static void Main(string[] args) { QueuedTaskConfiguration.QueueFolder = args[0];" +
                " TaskQueue.PushTasks(\"Producer\", null, new IQueuedTask[] { new ProducerTask { File = args[1] } }); } }");
            Assert.Empty(results.Errors);
            // Runs the producer under mono with the queue folder and marker path as arguments,
            // allowing 20 s and requiring exit code 0.
            using (Process producer = Process.Start(new ProcessStartInfo("mono",
                "\"" + results.PathToAssembly + "\" \"" + QueuedTaskConfiguration.QueueFolder + "\" \"" + Marker("producer.txt") + "\"") { UseShellExecute = false }))
            {
                Assert.True(producer.WaitForExit(20000));
                Assert.Equal(0, producer.ExitCode);
            }

            RecordingSink sink = new RecordingSink();
            using (ServiceObject so = StartLocal(sink))
            {
                WaitFor(() => sink.Count("finish") == 1, "the task to finish");
                // The service processed a task whose type comes from another program's assembly,
                // and the task wrote "ran".
                Assert.Equal("finish Producer Done -", sink.Events[1]);
                Assert.Equal("ran", File.ReadAllText(Marker("producer.txt")));
            }
        }
    }
}

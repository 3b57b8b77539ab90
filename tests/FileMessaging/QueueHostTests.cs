/*
 * Runs the queue host program in-process on a background STA thread, then finds its main form and
 * application context by reflection once the context reports a connection. Tests drive the program
 * on that UI thread through the context's ISynchronizeInvoke, reading the viewer's virtual list
 * and clicking its menu and toolbar. The scenarios cover a local host that processes, stops and
 * restarts; a viewer that deletes, retries and runs a suspended task's action; a server publishing
 * its queue over remoting; and a client listing a server's queue. Tests end the host with the Exit
 * tool, and local ones wait until a fresh service can lock the queue again, since tests sharing
 * the TaskQueue collection run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.FileMessaging
{
    /// <summary>
    /// The queue host (FileMessagingPrc) started through its command line on a UI thread of its
    /// own, then driven through its viewer's tools as a user would.
    /// </summary>
    [Collection("TaskQueue")]
    public class QueueHostTests : QueueTestBase
    {
        /// <summary>
        /// One running instance of the program: its thread and application context.
        /// </summary>
        private sealed class Host
        {
            /// <summary>
            /// Runs cmd.Run until the program's message loop ends.
            /// </summary>
            public Thread Thread;
            public MainForm Form;
            public AppContextBase Context;
            /// <summary>
            /// Whatever cmd.Run threw. Start and Exit check it so a crash fails the test at once.
            /// </summary>
            public Exception Error;

            /// <summary>
            /// Invoke blocks until the delegate has run on the program's UI thread and hands back
            /// its result, which is cast to T.
            /// </summary>
            public T OnUi<T>(Func<T> f)
            {
                return (T)Context.ISynchronizeInvoke.Invoke(f, null);
            }

            public void OnUi(Action a)
            {
                Context.ISynchronizeInvoke.Invoke(a, null);
            }

            /// <summary>
            /// Exit as the tray menu asks for it. Only the first message loop of a process ends
            /// under Mono, so the callers check the program's cleanup rather than its thread.
            /// </summary>
            public void Exit()
            {
                Context.ExecuteTool(ToolId.Exit, null);
                Assert.Null(Error);
            }
        }

        private static Host Start(CommandLine cmd)
        {
            // The main forms of programs run before stay open (hidden) once their loop has ended.
            MainForm[] before = Application.OpenForms.OfType<MainForm>().ToArray();
            Host host = new Host();
            host.Thread = new Thread(() =>
            {
                try { cmd.Run(); }
                catch (Exception e) { host.Error = e; }
            });
            // STA is set before Start, as Windows Forms requires. A background thread does not
            // keep the test process alive if the program hangs.
            host.Thread.SetApartmentState(ApartmentState.STA);
            host.Thread.IsBackground = true;
            host.Thread.Start();

            // MainForm exposes its context only through this private field.
            FieldInfo contextField = typeof(MainForm).GetField("m_context", BindingFlags.NonPublic | BindingFlags.Instance);
            WaitFor(() =>
            {
                try
                {
                    foreach (MainForm form in Application.OpenForms.OfType<MainForm>().ToArray())
                    {
                        // Skips forms left over from earlier runs and forms already disposed.
                        if (form.IsDisposed || before.Contains(form))
                            continue;
                        AppContextBase context = (AppContextBase)contextField.GetValue(form);
                        // The form counts only once its context matches the requested mode (client
                        // or not) and is connected, so the host is ready for commands when Start
                        // returns.
                        if (context != null && context.IsClient == cmd.Client && context.Status == ConnectionStatus.Connected)
                        {
                            host.Context = context;
                            host.Form = form;
                            return true;
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // The collection changed while it was read; look again.
                }
                // A Run failure stops the wait immediately instead of running out the timeout.
                Assert.Null(host.Error);
                return false;
            }, "the program to connect");
            return host;
        }

        private static QueueListView ListOf(Form viewer)
        {
            // Single throws unless the viewer holds exactly one list.
            return viewer.Controls.OfType<QueueListView>().Single();
        }

        /// <summary>
        /// The rows of the viewer's list as "name status".
        /// </summary>
        private static string[] Rows(Host host, Form viewer)
        {
            return host.OnUi(() =>
            {
                QueueListView list = ListOf(viewer);
                // The list is virtual, so items are fetched by index up to VirtualListSize. The
                // name and the third column are joined, e.g. "First Done", and sorted so the
                // comparison ignores display order.
                return Enumerable.Range(0, list.VirtualListSize)
                    .Select(i => list.Items[i].Text + " " + list.Items[i].SubItems[2].Text)
                    .OrderBy(s => s).ToArray();
            });
        }

        private static void WaitForRows(Host host, Form viewer, params string[] rows)
        {
            // Kept outside the wait so the timeout message can report the rows last seen.
            string[] shown = null;
            try
            {
                WaitFor(() =>
                {
                    // Each poll forces a list refresh before reading, so the rows reflect the
                    // current queue files.
                    host.OnUi(() => ListOf(viewer).UpdateList());
                    shown = Rows(host, viewer);
                    return shown.SequenceEqual(rows.OrderBy(s => s));
                }, "the viewer to list " + String.Join(", ", rows));
            }
            catch (TimeoutException e)
            {
                throw new TimeoutException(e.Message + "; it lists " + String.Join(", ", shown ?? new string[0]));
            }
        }

        private static void Select(Host host, Form viewer, string name)
        {
            host.OnUi(() =>
            {
                QueueListView list = ListOf(viewer);
                // The selection is cleared first; every row whose text equals the name is then
                // selected.
                list.SelectedIndices.Clear();
                for (int i = 0; i < list.VirtualListSize; i++)
                {
                    if (list.Items[i].Text == name)
                        list.SelectedIndices.Add(i);
                }
            });
        }

        /// <summary>
        /// Clicks the viewer's toolbar button with the given tool id, once the viewer enables it.
        /// </summary>
        private static void ClickToolbar(Host host, Form viewer, ToolId id)
        {
            // Picks the strip whose exact type is ToolStrip, which excludes derived strips such as
            // the menu strip, and the item whose Tag string equals the tool id's name.
            ToolStripItem button = host.OnUi(() => viewer.Controls.OfType<ToolStrip>()
                .Single(t => t.GetType() == typeof(ToolStrip)).Items.Cast<ToolStripItem>()
                .Single(i => (i.Tag as string) == id.ToString()));
            WaitFor(() => host.OnUi(() => button.Enabled), id + " to be enabled");
            // Calls the protected OnItemClicked on the owning strip by reflection, so the strip's
            // ItemClicked handlers run as for a real click.
            host.OnUi(() => typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(button.Owner, new object[] { new ToolStripItemClickedEventArgs(button) }));
        }

        [Fact]
        public void Local_ProcessesPushedTasks_ListsThem_AndStopsAndStartsFromTheViewer()
        {
            Host host = Start(new CommandLine { Local = true });
            // The mouse enter that Mono's Windows Forms sends itself (WM_USER + 1) opens no viewer.
            host.OnUi(() => typeof(MainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(host.Form, new object[] { Message.Create(host.Form.Handle, 0x401, IntPtr.Zero, IntPtr.Zero) }));
            // The synthetic message must not have opened a viewer, so QueueViewer is still null
            // before the explicit OpenViewer.
            Assert.Null(host.Context.QueueViewer);
            Form viewer = host.Context.OpenViewer(null);

            // Pushed after the host is running, so the running service must pick up the task on
            // its own.
            TaskQueue.PushTasks("First", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("1") } });
            WaitForRows(host, viewer, "First Done");
            Assert.True(File.Exists(Marker("1")));

            ClickToolbar(host, viewer, ToolId.Service_Stop);
            // The context's CanStartService turning true shows the stop took effect before the
            // second push.
            WaitFor(() => host.Context.CanStartService, "the service to stop");
            TaskQueue.PushTasks("Second", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("2") } });
            // Gives a stopped service 1.5 s in which it must not take the new task; the row then
            // has to read Waiting.
            Thread.Sleep(1500);
            WaitForRows(host, viewer, "First Done", "Second Waiting");

            ClickToolbar(host, viewer, ToolId.Service_Start);
            WaitForRows(host, viewer, "First Done", "Second Done");

            host.Exit();
            // Waits so the next test in the collection does not find the queue still locked.
            WaitForQueueReleased();
        }

        /// <summary>
        /// Waits until the program's service has given up the queue folder.
        /// </summary>
        private static void WaitForQueueReleased()
        {
            WaitFor(() =>
            {
                // A new ServiceObject's Lock throws QueuedTaskException while another service
                // holds the queue. Each attempt's object is disposed by the using block.
                using (ServiceObject so = new ServiceObject())
                {
                    try { so.Lock(); return true; }
                    catch (QueuedTaskException) { return false; }
                }
            }, "the queue to be released");
        }

        [Fact]
        public void Viewer_DeletesRetriesAndRunsTheActionOfASuspendedTask()
        {
            TaskQueue.PushTasks("Suspended", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("s"), ActionFile = Marker("action") } });
            TaskQueue.PushTasks("Failed", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("f") } });
            TaskQueue.PushTasks("Unwanted", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("u") } });
            // The ordinal order of the .task file names is taken as the push order, so files[0]
            // belongs to Suspended and files[1] to Failed.
            string[] files = Directory.GetFiles(QueuedTaskConfiguration.QueueFolder, "*.task").OrderBy(f => f, StringComparer.Ordinal).ToArray();
            // Left processing by a host that ended, and failed before.
            File.WriteAllLines(Path.ChangeExtension(files[0], ".status"), new[] { "Processing", "0", "" });
            // An Error status carries the failure time, as DateTime.ToBinary text, and a message.
            File.WriteAllLines(Path.ChangeExtension(files[1], ".status"), new[] { "Error", DateTime.Now.ToBinary().ToString(), "failed" });

            // NoStart keeps the service from processing, so Unwanted stays Waiting until the Start
            // button is clicked.
            Host host = Start(new CommandLine { Local = true, NoStart = true });
            Form viewer = host.Context.OpenViewer(null);
            // A file left Processing is listed as Suspended once this host has the queue.
            WaitForRows(host, viewer, "Suspended Suspended", "Failed Error", "Unwanted Waiting");

            // Action menu of the one selected suspended task.
            Select(host, viewer, "Suspended");
            // The action menu is found by control name; it enables only once the selection reaches
            // the viewer, hence the wait.
            ToolStripMenuItem action = host.OnUi(() => (ToolStripMenuItem)viewer.MainMenuStrip.Items["m_menuAction"]);
            WaitFor(() => host.OnUi(() => action.Enabled), "the action menu to be enabled");
            host.OnUi(() => action.ShowDropDown());
            ToolStripItem item = host.OnUi(() => action.DropDownItems[0]);
            Assert.Equal("Write marker", item.Text);
            host.OnUi(() => item.PerformClick());
            // The action ran in the viewer's process, and the marker records "QueueViewer" as its
            // caller.
            Assert.Equal("QueueViewer", File.ReadAllText(Marker("action")));

            Select(host, viewer, "Unwanted");
            // Delete and retry go straight through the context with the list's selected tasks, not
            // through toolbar buttons.
            host.OnUi(() => host.Context.DeleteTasks(ListOf(viewer).GetSelectedTasks(), viewer));
            WaitForRows(host, viewer, "Suspended Suspended", "Failed Error");

            Select(host, viewer, "Failed");
            host.OnUi(() => host.Context.RetryTasks(ListOf(viewer).GetSelectedTasks(), viewer));
            WaitForRows(host, viewer, "Suspended Suspended", "Failed Waiting");
            ClickToolbar(host, viewer, ToolId.Service_Start);
            WaitForRows(host, viewer, "Suspended Suspended", "Failed Done");
            // After the start, neither the suspended task nor the deleted one has run.
            Assert.False(File.Exists(Marker("s")));
            Assert.False(File.Exists(Marker("u")));

            host.Exit();
            WaitForQueueReleased();
        }

        [Fact]
        public void Server_PublishesItsQueue_UntilItExits()
        {
            // A free port per test keeps the server from binding a port left in use.
            QueuedTaskConfiguration.ServerPort = FreeLoopbackPort();
            Host server = Start(new CommandLine { Server = true });
            TaskQueue.PushTasks("Shared", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("shared") } });

            // A remoting client of the server host; IsRunning shows the host's service was
            // started.
            ServiceObject client = ServiceObject.ConnectToServer();
            Assert.True(client.IsRunning);
            WaitFor(() => StatusOf(client.GetTaskInformation(), "Shared") == QueuedTaskStatus.Done, "the client to see the task done");

            server.Exit();
            // After the server exits, calls through the proxy must fail, which is taken as the
            // queue being withdrawn.
            WaitFor(() => Record.Exception(() => client.GetTaskInformation()) != null, "the server to disconnect");
        }

        [Fact]
        public void Client_ListsTheServersQueue_AndEndsWithItsViewer()
        {
            QueuedTaskConfiguration.ServerPort = FreeLoopbackPort();
            // Leases as the program sets them, looked at every 50 ms rather than 10 s.
            LifetimeServices.LeaseTime = TimeSpan.Zero;
            LifetimeServices.LeaseManagerPollTime = TimeSpan.FromMilliseconds(50);
            // The server here lives in the test process, so the program under test runs only as
            // the client.
            ServiceObject server = ServiceObject.CreateServer();
            try
            {
                server.Lock();
                TaskQueue.PushTasks("Shared", null, new IQueuedTask[] { new MarkerTask { MarkerFile = Marker("shared") } });
                Thread.Sleep(300); // the client connects after the lease manager's first polls

                Host client = Start(new CommandLine { Client = true });
                // A client host opens its viewer on its own; the viewer is read on the UI thread.
                Form viewer = client.OnUi(() => (Form)client.Context.QueueViewer);
                WaitForRows(client, viewer, "Shared Waiting");
                // While the server is stopped, the client's context reports that the service
                // cannot be started.
                Assert.False(client.Context.CanStartService);

                server.UserStart();
                // UserStart on the server is enough for the client's list to show the task done.
                WaitForRows(client, viewer, "Shared Done");

                client.OnUi(() => viewer.Close());
                // Closing the viewer ends the client, which clears QueueViewer.
                WaitFor(() => client.Context.QueueViewer == null, "the viewer to close");
                Assert.Null(client.Error);
            }
            finally
            {
                // Unpublishes and disposes the server even when an assertion fails, so later tests
                // start with no server object.
                System.Runtime.Remoting.RemotingServices.Disconnect(server);
                server.Dispose();
            }
        }
    }
}

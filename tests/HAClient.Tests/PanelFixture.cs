/*
 * Starts the program's tray context on its own STA thread and exposes the panel through HAUi,
 * which runs each read or action on that thread with Invoke and reaches private fields and
 * handlers by reflection. The fixture listens on the service and recovery pipes in place of the
 * service and queues each request type. A WinForms timer closes message boxes every 100 ms and
 * queues their text, so tests wait on the queues rather than block on dialogs. As a collection
 * fixture, one instance and one panel serve every test in the "Panel" collection, and Reset brings
 * the panel back to a known state before each.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using HAClientUi;
using HAUtility.DataDefinition;
using PipeLibrary;
using Xunit;

namespace HAClient.Tests
{
    /// <summary>
    /// The program as it starts: the tray context with its pipe handler and hidden panel on a UI
    /// thread. The test plays the HA client service on its pipes, answering registration and
    /// unregistration as the service does, and closes each message box, keeping its text.
    /// </summary>
    public class PanelFixture : IDisposable
    {
        /// <summary>
        /// Filled by pipe threads and by the UI-thread timer, and emptied by the test thread
        /// through Next.
        /// </summary>
        public readonly BlockingCollection<PIPE_CLIENT_MESSAGE_TYPE> ServiceRequests = new BlockingCollection<PIPE_CLIENT_MESSAGE_TYPE>();
        public readonly BlockingCollection<RECFILERECOVERY_PIPE_MESSAGE_TYPE> RecoveryRequests = new BlockingCollection<RECFILERECOVERY_PIPE_MESSAGE_TYPE>();
        public readonly BlockingCollection<string> MessageBoxes = new BlockingCollection<string>();
        /// <summary>
        /// The configuration file's text at start, written back by Reset and Dispose.
        /// </summary>
        public readonly string ConfigText;
        public HATrayContext Context;
        public HAUi Panel;

        /// <summary>
        /// Both pipes exist and the handlers are attached before the UI thread starts, so they are
        /// listening when HATrayContext's constructor asks for the service status.
        /// </summary>
        private readonly NiwPipe servicePipe = new NiwPipe(PIPE_NAME.HA_SERVICE_PIPE, false, 10);
        private readonly NiwPipe recoveryPipe = new NiwPipe(PIPE_NAME.HA_REC_FILE_RECOVERY_UI_TO_SERVICE_PIPE, false, 10);

        public PanelFixture()
        {
            ConfigText = File.ReadAllText(HAUtility.Configuration.ClientConfigurations.ConfigPath);
            servicePipe.OnReceive += OnServiceRequest;
            recoveryPipe.OnReceive += message => RecoveryRequests.Add(RECFILERECOVERY_MESSAGE.Deserialize(message).Type);

            // Lets the constructor return only after Context and Panel are assigned;
            // Application.Run then keeps the thread for the message loop.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Context = new HATrayContext();
                Panel = new HAUi(Context.Panel);
                // A Forms timer ticks on the UI thread, and the modal loop of an open message box
                // still dispatches its ticks, so a box shown from a handler gets closed.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += delegate { CloseMessageBoxes(); };
                closer.Start();
                ready.Set();
                Application.Run(Context);
            }) { IsBackground = true };
            // WinForms controls need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
        }

        private void CloseMessageBoxes()
        {
            // The matches are copied to an array first, because closing a form changes
            // Application.OpenForms during the loop.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
            {
                MessageBoxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        }

        private void OnServiceRequest(byte[] bytes)
        {
            // The queue records the type of every request, including the SERVICE_STATUS sent at
            // start, which Reset then discards.
            PIPE_CLIENT_MESSAGE request = (PIPE_CLIENT_MESSAGE)new BinaryFormatter().Deserialize(new MemoryStream(bytes));
            ServiceRequests.Add(request.Type);
            // Only registration and unregistration get an answer, ACTIVE and DISABLE; every other
            // request is just recorded.
            if (request.Type == PIPE_CLIENT_MESSAGE_TYPE.SERVICE_REGISTRATION)
            {
                SendStatus(HAClientState.ACTIVE);
            }
            else if (request.Type == PIPE_CLIENT_MESSAGE_TYPE.SERVICE_UNREGISTRATION)
            {
                SendStatus(HAClientState.DISABLE);
            }
        }

        public void SendStatus(HAClientState state)
        {
            // OldState is always DISABLE and WaitingState always ACTIVE, which is where the
            // panel's "Waiting DISABLE -> ACTIVE..." text comes from.
            SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_SERVICE_STATUS, new HAClientStatus { State = state, OldState = HAClientState.DISABLE, WaitingState = HAClientState.ACTIVE });
        }

        public void SendToPanel(PIPE_CLIENT_MESSAGE_TYPE type, object data)
        {
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, new PIPE_CLIENT_MESSAGE(type) { Data = data });
            // Fails the test if nothing listens on the panel's UI pipe.
            Assert.Equal(PipeErrCode.ERR_SUCCESS, NiwPipe.Send(PIPE_NAME.HA_UI_PIPE, ms.ToArray()));
        }

        public string NextMessageBox()
        {
            return Next(MessageBoxes);
        }

        public static T Next<T>(BlockingCollection<T> received)
        {
            T item;
            // Waits at most 5 seconds, then fails with "nothing received".
            Assert.True(received.TryTake(out item, 5000), "nothing received");
            return item;
        }

        /// <summary>
        /// Shows the panel, sets the status DISABLE through the service and the settings as saved
        /// at the start.
        /// </summary>
        public void Reset()
        {
            // The form belongs to the UI thread, so it is shown through Invoke.
            Panel.Ui(() => Panel.Form.Show());
            while (MessageBoxes.TryTake(out _)) { }
            while (ServiceRequests.TryTake(out _)) { }
            // Undoes whatever a previous test saved.
            File.WriteAllText(HAUtility.Configuration.ClientConfigurations.ConfigPath, ConfigText);
            SendStatus(HAClientState.DISABLE);
            // Later steps then start from DISABLE, where Apply and Register are enabled.
            Panel.WaitFor(() => Panel.Get<Label>("labelStatus").Text == "Disable");
            // Emptying the port box first makes the next wait prove that the reload, which runs
            // later through BeginInvoke, has really filled the controls from the restored file.
            Panel.Ui(() => Panel.Get<TextBox>("textBoxServerPort").Text = "");
            SendToPanel(PIPE_CLIENT_MESSAGE_TYPE.UPDATE_CONFIG_FILE, null);
            Panel.WaitFor(() => Panel.Get<TextBox>("textBoxServerPort").Text != "");
        }

        public void Dispose()
        {
            File.WriteAllText(HAUtility.Configuration.ClientConfigurations.ConfigPath, ConfigText);
        }
    }

    /// <summary>
    /// Reaches the panel's controls and handlers on its UI thread.
    /// </summary>
    public class HAUi
    {
        public readonly HAClientUi.HAClient Form;

        public HAUi(HAClientUi.HAClient form)
        {
            Form = form;
        }

        public T Ui<T>(Func<T> function)
        {
            // Invoke blocks until the delegate has run on the UI thread and passes its result
            // back.
            return (T)Form.Invoke(function);
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        public T Get<T>(string field)
        {
            // Only the field is read here, off the UI thread; callers then use the control inside
            // Ui.
            return (T)typeof(HAClientUi.HAClient).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            // Finds the method by name; a name that matches no method gives null and the call
            // fails with NullReferenceException.
            return Ui(() => typeof(HAClientUi.HAClient).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args));
        }

        public void Click(string handler)
        {
            // The form is passed as sender with EventArgs.Empty, as for a standard event handler.
            Call(handler, Form, EventArgs.Empty);
        }

        /// <summary>
        /// Selects the row of the grid and clicks the cell of the column, as a user does.
        /// </summary>
        public void ClickCell(int row, int column)
        {
            DataGridView grid = Get<DataGridView>("dataGridViewIPTable");
            Ui(() => { grid.ClearSelection(); grid.Rows[row].Selected = true; });
            // DataGridViewCellEventArgs takes the column first, then the row.
            Call("dataGridViewIPTable_CellContentClick", Form, new DataGridViewCellEventArgs(column, row));
        }

        public int FindRow(Func<DataGridViewRow, bool> match)
        {
            // First throws InvalidOperationException when no row matches.
            return Ui(() => Get<DataGridView>("dataGridViewIPTable").Rows.Cast<DataGridViewRow>().First(match).Index);
        }

        public string Cell(int row, int column)
        {
            // The grid indexer is [column, row]; Convert.ToString turns a null cell into "".
            return Ui(() => Convert.ToString(Get<DataGridView>("dataGridViewIPTable")[column, row].Value));
        }

        public void WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times, 100 ms apart (about 10 seconds), then asserts once more so a
            // timeout fails the test.
            for (int i = 0; i < 100 && !Ui(condition); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(Ui(condition));
        }
    }

    /// <summary>
    /// Ties PanelFixture to every class marked [Collection("Panel")], which then shares its one
    /// instance.
    /// </summary>
    [CollectionDefinition("Panel")]
    public class PanelCollection : ICollectionFixture<PanelFixture>
    {
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace D225.Tests
{
    /// <summary>
    /// Runs Form_Main on its own STA thread with its message loop, against device stand-ins on
    /// loopback, and drives it as a user does: controls are found by name and used through the
    /// UI thread, and each message box is read and answered.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public const string DefaultPassword = "123456";
        public readonly List<Device> Devices;
        public Form_Main Form;
        readonly Thread thread;

        static Ui()
        {
            // No X input method: the tests type no composed text, and Mono's input contexts,
            // shared by windows on several threads, can crash when one of them closes.
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
        }

        public Ui(params string[] addresses)
        {
            Devices = Device.Start(DefaultPassword, addresses.Length == 0 ? new[] { "127.0.0.1" } : addresses);
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Form = new Form_Main();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(20000), "the main window did not open");
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public T Do<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        /// <summary>
        /// Clicks without waiting, since the handler may show a modal box.
        /// </summary>
        public void Click(string button)
        {
            Click(Form, button);
        }

        /// <summary>
        /// Focuses the button and then clicks it, as a mouse click does: a text box loses its
        /// caret before the click's handler runs.
        /// </summary>
        public static void Click(Form form, string button)
        {
            Button control = (Button)form.Controls.Find(button, true).Single();
            // A form is disabled while a modal box of its thread is open; it takes clicks again
            // only once the box has gone.
            Wait(() => (bool)form.Invoke(new Func<bool>(() => control.CanSelect)) ? control : null, button + " enabled");
            form.BeginInvoke(new Action(() =>
            {
                control.Focus();
                control.PerformClick();
            }));
            Thread.Sleep(300);
        }

        public static void Set(Form form, string name, string text)
        {
            form.Invoke(new Action(() => form.Controls.Find(name, true).Single().Text = text));
        }

        public string Text(string name)
        {
            return Do(() => Get<Control>(name).Text);
        }

        public void Set(string name, string text)
        {
            Set(Form, name, text);
        }

        public void Select(string combo, int index)
        {
            Do(() => Get<ComboBox>(combo).SelectedIndex = index);
        }

        /// <summary>
        /// Raises KeyPress on a box as a typed key does and tells whether the key passed.
        /// </summary>
        public bool Key(string box, char key)
        {
            return Do(() =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                Invoke(Get<TextBox>(box), "OnKeyPress", e);
                return !e.Handled;
            });
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        public static T Wait<T>(Func<T> find, string what, int seconds = 15) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                T found = find();
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("no " + what);
        }

        public static List<Form> Forms(string typeName)
        {
            // Other threads open and close forms meanwhile, so a copy is taken until one succeeds.
            while (true)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToList().FindAll(f => f.GetType().Name == typeName);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Waits for a shown form of that type, other than those given.
        /// </summary>
        public static Form OpenForm(string typeName, List<Form> old = null)
        {
            Form form = Wait(() => Forms(typeName).LastOrDefault(f => f.Visible && (old == null || !old.Contains(f))), typeName);
            // A user takes a moment before answering a new window; Mono's forms on several
            // threads share one caret and can crash when it is used the instant a window opens.
            Thread.Sleep(300);
            return form;
        }

        /// <summary>
        /// Waits for the next message box, answers it with the given button and returns its text.
        /// </summary>
        public static string Message(string answer = "OK")
        {
            Form box = OpenForm("MessageBoxForm");
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            Button[] buttons = (Button[])box.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            Button button = buttons.First(b => b != null && b.Text == answer);
            box.Invoke(new Action(button.PerformClick));
            Wait(() => box.Visible ? null : box, "closed box");
            // The code that showed the box goes on a moment later.
            Thread.Sleep(300);
            return text;
        }

        public void Search()
        {
            Click("button_FE");
            DataGridView grid = Get<DataGridView>("dataGridView_Display");
            Thread.Sleep(1500);
            Wait(() => Do(() => grid.Rows.Count) >= Devices.Count ? grid : null, "search result");
        }

        /// <summary>
        /// Double-clicks the device's row and answers the password dialog.
        /// </summary>
        public void Login(string password = DefaultPassword, int row = 0)
        {
            DataGridView grid = Get<DataGridView>("dataGridView_Display");
            List<Form> old = Forms("Form_Password");
            Form.BeginInvoke(new Action(() => Invoke(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, row))));
            Form dialog = OpenForm("Form_Password", old);
            Set(dialog, "textBox_Password", password);
            Click(dialog, "button_OK");
        }

        /// <summary>
        /// Searches and logs in to the first device, which reads its settings.
        /// </summary>
        public void Connect()
        {
            Search();
            Login();
            Assert.Equal("Read the success!!!", Message());
        }

        public string Cell(int row, int column)
        {
            return Do(() => Convert.ToString(Get<DataGridView>("dataGridView_Display").Rows[row].Cells[column].Value));
        }

        public void Dispose()
        {
            try
            {
                if (Form.IsHandleCreated)
                {
                    Form.BeginInvoke(new Action(Form.Close));
                }
                // After a restart Mono's message loop may outlive the closed main window, so the
                // window is waited for, not its thread.
                Wait(() => Form.IsDisposed ? Form : null, "closed main window", 20);
            }
            finally
            {
                foreach (Device device in Devices)
                {
                    device.Dispose();
                }
                Form_Data.password_TF = false;
                Form_Data.iPEndPoint_Address = null;
                Form_Data.Password = null;
            }
        }
    }
}

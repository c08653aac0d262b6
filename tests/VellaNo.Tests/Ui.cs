using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using MySqlConnector;

using VellaNo.Business.Logic;
using VellaNo.Global;
using VellaNo.SolsaVo;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VellaNo.Tests
{
    /// <summary>
    /// Runs the program through Program.Main on a thread of its own, logged in as ravi, and lets
    /// the tests act on its windows on that thread. A modal dialog is handed to DialogAction when
    /// one is set, else closed; a message box's text is kept in Messages.
    /// </summary>
    /// <summary>
    /// The tests share one running program, which is closed when they are over.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramCollection>, IDisposable
    {
        public void Dispose()
        {
            Ui.Run(() => Ui.Main.Close());
        }
    }

    public static class Ui
    {
        private static mdipVellaNo main;

        public static readonly List<string> Messages = new List<string>();

        public static Action<Form> DialogAction;

        static Ui()
        {
            // The program's thread must not touch this class until its constructor is over.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                EventHandler started = null;
                started = (sender, e) =>
                {
                    Application.Idle -= started;
                    System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer { Interval = 100 };
                    dialogTimer.Tick += HandleDialogs;
                    dialogTimer.Start();
                    ready.Set();
                };
                Application.Idle += started;
                Program.Main(new[] { "ravi" });
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!ready.WaitOne(60000))
            {
                throw new TimeoutException("The main window did not open.");
            }
            main = (mdipVellaNo)Application.OpenForms["mdipVellaNo"];
        }

        public static mdipVellaNo Main
        {
            get { return main; }
        }

        public static void Run(Action action)
        {
            main.Invoke(action);
        }

        public static T Run<T>(Func<T> function)
        {
            return (T)main.Invoke(function);
        }

        /// <summary>
        /// Logs in another user, as the program does at its start.
        /// </summary>
        public static void Login(string userName)
        {
            Run(() => Assert.True(Program.Login(userName)));
        }

        /// <summary>
        /// Closes every window but the main one, loads the test database anew, logs ravi in
        /// again and forgets the messages.
        /// </summary>
        public static void Reset()
        {
            Run(() =>
            {
                foreach (Form child in main.MdiChildren)
                {
                    child.Close();
                }
                string database = new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["VellaNo"].ConnectionString).Database;
                BLLGlobalFunction.ExecuteQuery("DROP DATABASE " + database + "; CREATE DATABASE " + database + "; USE " + database + ";\n" + File.ReadAllText("VellaNo.sql"), GlobalRepository.Execute.ExecuteNonQuery, null);
                Program.Login("ravi");
            });
            Messages.Clear();
            DialogAction = null;
        }

        /// <summary>
        /// Chooses the menu item of a Setup row and returns the window that became active.
        /// </summary>
        public static Form Choose(string projectName, string title)
        {
            return Run(() =>
            {
                ToolStripMenuItem project = (ToolStripMenuItem)main.MainMenuStrip.Items[projectName];
                project.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == title).PerformClick();
                return main.ActiveMdiChild;
            });
        }

        public static T Control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string buttonName)
        {
            Run(() => Control<Button>(parent, buttonName).PerformClick());
        }

        /// <summary>
        /// Presses and releases keys (xdotool's names, modifiers first) on the target control, as
        /// the keyboard does.
        /// </summary>
        public static void Keys(Control target, params string[] keys)
        {
            System.Drawing.Point point = Run(() =>
            {
                target.FindForm().Activate();
                target.Focus();
                return target.PointToScreen(new System.Drawing.Point(5, 5));
            });
            string presses = string.Join(" ", keys.Select(key => "keydown " + key)) + " " + string.Join(" ", keys.Reverse().Select(key => "keyup " + key));
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", "mousemove " + point.X + " " + point.Y + " " + presses) { UseShellExecute = false }))
            {
                xdotool.WaitForExit();
            }
            Thread.Sleep(500);
            Run(() => Application.DoEvents());
        }

        public static object Scalar(string query, params object[] parameters)
        {
            return BLLGlobalFunction.ExecuteQuery(query, GlobalRepository.Execute.ExecuteScalar, parameters);
        }

        private static void HandleDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible).ToList())
            {
                FieldInfo messageText = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (messageText != null)
                {
                    Messages.Add((string)messageText.GetValue(form));
                    form.Close();
                }
                else if (DialogAction != null)
                {
                    Action<Form> action = DialogAction;
                    DialogAction = null;
                    action(form);
                }
                else
                {
                    Messages.Add(form.Text);
                    form.Close();
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeachersFriend.Controls;
using TeachersFriend.LicProxy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeachersFriend.Tests
{
    /// Drives the program's forms in tests: finds controls, clicks buttons and answers the modal
    /// dialogs that open while a test runs.
    internal sealed class UiDriver : IDisposable
    {
        private readonly Timer m_oTimer = new Timer();
        private readonly HashSet<Form> m_oSeen;
        private readonly Action<Form> m_oHandler;

        /// The handler gets each form that shows from now on, each time it shows.
        public UiDriver(Action<Form> handler)
        {
            m_oHandler = handler;
            m_oSeen = new HashSet<Form>(Application.OpenForms.Cast<Form>().Where(f => f.Visible));
            m_oTimer.Interval = 20;
            m_oTimer.Tick += delegate
            {
                Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
                m_oSeen.RemoveWhere(f => !open.Contains(f));
                foreach (Form f in open)
                {
                    if (m_oSeen.Add(f))
                    {
                        f.VisibleChanged += delegate { if (!f.Visible) m_oSeen.Remove(f); };
                        m_oHandler(f);
                    }
                }
            };
            m_oTimer.Start();
        }

        public void Dispose()
        {
            m_oTimer.Stop();
            m_oTimer.Dispose();
            ThrowHandlerError();
        }

        private static Exception s_oLastError;

        static UiDriver()
        {
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { s_oLastError = e.Exception; };
        }

        /// An exception that an event handler of the program threw is the test's failure.
        public static void ThrowHandlerError()
        {
            Exception e = s_oLastError;
            s_oLastError = null;
            if (e != null)
                throw new Exception("Handler failed: " + e, e);
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)LibraryTests.Find(parent, name);
        }

        public static void Click(Control parent, string name)
        {
            Button b = Get<Button>(parent, name);
            Assert.True(b.Enabled, name + " is disabled");
            b.PerformClick();
            Application.DoEvents();
            ThrowHandlerError();
        }

        public static frmWizzardBase ShowWizard(PropertyCollection c)
        {
            frmWizzardBase f = new frmWizzardBase();
            f.InitPageCollection(c, true);
            f.Show();
            Application.DoEvents();
            ThrowHandlerError();
            return f;
        }

        /// A main window as its load handler leaves it, with the menus and a licence proxy that
        /// has not yet checked; nothing here checks or passes the licence.
        public static frmFrame Frame()
        {
            frmFrame f = new frmFrame();
            Set(f, "m_oLicPool", new TMLicProxy());
            UIMainMenu menu = new UIMainMenu(f);
            menu.Form = f;
            Set(f, "m_oMainMenu", menu);
            return f;
        }

        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }
    }
}

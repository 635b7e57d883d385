/*
 * ProgramFixture: the running program, shared by the job tests. On first use it starts pellania as
 * Program.Main does (Main itself, on an STA thread that keeps Application.Run's message loop) with
 * the run-time files of the test output folder, and waits until the main window is shown.
 *
 *   ProgramFixture.Form                       the Form1 that Main created
 *   ProgramFixture.Run(f => ...)              runs on the UI thread and waits; an exception is rethrown
 *   ProgramFixture.Run<T>(f => value)         the same, returning a value
 *   ProgramFixture.Get<T>("treeView1")        a field or property of Form1 (private ones too)
 *   ProgramFixture.Call("AddSubtitleClick", null, EventArgs.Empty)   a method of Form1 (private ones too)
 *   ProgramFixture.GetOf<T>(obj, name), CallOn(obj, name, args...)   the same on another object
 *   ProgramFixture.StartMessages              what the modal windows said while the program started
 *   ProgramFixture.LastMessages               what the modal windows (handled ones too) said during the
 *                                             last Run
 *   ProgramFixture.OnDialog<FormX>(d => { ...; return DialogResult.OK; })
 *       hands the next modal window of type FormX, during the next Run, to the handler on the UI
 *       thread, and closes it with the result returned (None: left open). Handlers not used by the
 *       end of that Run are dropped.
 *
 * Every other modal window of the UI thread (MessageBox, dialog, a common file dialog's form) is
 * closed with DialogResult.Cancel once shown, by a timer on the UI thread; a MessageBox is recorded
 * by its message, another window by its caption. Get/Call marshal to the UI thread themselves.
 * Application.OpenForms is shared by all threads: a test that closes windows it finds there must skip
 * this program's ones (f.InvokeRequired from the test thread).
 * Paths: PathManager's folders are re-pointed from Application.StartupPath (the test host's folder)
 * to the test output folder, where the pellania reference copies res/ and dft6.pj. The config folder
 * is set up as the program's first start leaves it (config/dft6.pj and path.xml naming it), since
 * that first start copies the default project from Application.StartupPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using LEDCommon;
using LEDTools;
using pellania;

namespace Tests
{
    public static class ProgramFixture
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static readonly object sync = new object();
        static readonly List<string> messages = new List<string>();
        static readonly List<KeyValuePair<Type, Func<Form, DialogResult>>> handlers = new List<KeyValuePair<Type, Func<Form, DialogResult>>>();
        static readonly HashSet<Form> handled = new HashSet<Form>();
        static readonly ManualResetEventSlim shown = new ManualResetEventSlim();
        static Exception handlerError, startError;
        static Form1 form;
        static Thread ui;

        public static List<string> StartMessages { get; private set; }

        public static List<string> LastMessages
        {
            get { lock (sync) return messages.ToList(); }
        }

        public static Form1 Form
        {
            get { Start(); return form; }
        }

        public static void Run(Action<Form1> action)
        {
            Run<object>(f => { action(f); return null; });
        }

        public static T Run<T>(Func<Form1, T> func)
        {
            Start();
            lock (sync) messages.Clear();
            handlerError = null;
            // A shared dialog closed in an earlier Run is handed on again when shown again.
            OnUiThread(() => handled.RemoveWhere(f => !f.Visible));
            T result;
            try
            {
                result = OnUiThread(() => func(form));
            }
            finally
            {
                lock (sync) handlers.Clear();
            }
            if (handlerError != null) ExceptionDispatchInfo.Capture(handlerError).Throw();
            return result;
        }

        public static void OnDialog<TForm>(Func<TForm, DialogResult> handler) where TForm : Form
        {
            lock (sync) handlers.Add(new KeyValuePair<Type, Func<Form, DialogResult>>(typeof(TForm), f => handler((TForm)f)));
        }

        public static T Get<T>(string name)
        {
            return GetOf<T>(Form, name);
        }

        public static object Call(string name, params object[] args)
        {
            return CallOn(Form, name, args);
        }

        public static T GetOf<T>(object target, string name)
        {
            return OnUiThread(() =>
            {
                for (Type t = target.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo field = t.GetField(name, All | BindingFlags.DeclaredOnly);
                    if (field != null) return (T)field.GetValue(target);
                    PropertyInfo prop = t.GetProperty(name, All | BindingFlags.DeclaredOnly);
                    if (prop != null) return (T)prop.GetValue(target, null);
                }
                throw new MissingMemberException(target.GetType().Name, name);
            });
        }

        public static object CallOn(object target, string name, params object[] args)
        {
            args = args ?? new object[] { null };
            MethodInfo method = null;
            for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
            {
                method = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            }
            if (method == null) throw new MissingMethodException(target.GetType().Name, name);
            return OnUiThread(() =>
            {
                try { return method.Invoke(target, args); }
                catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
            });
        }

        static T OnUiThread<T>(Func<T> func)
        {
            if (form == null || !form.InvokeRequired) return func();
            T result = default(T);
            Exception error = null;
            form.Invoke((Action)(() =>
            {
                try { result = func(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        static void Start()
        {
            lock (sync)
            {
                if (ui != null)
                {
                    if (form == null) throw new InvalidOperationException("The program did not start", startError);
                    return;
                }
                string baseDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
                foreach (FieldInfo field in typeof(PathManager).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    field.SetValue(null, baseDir + ((string)field.GetValue(null)).Substring(Application.StartupPath.Length));
                }
                string config = Tools.GetConfigFileDir();
                if (Directory.Exists(config)) Directory.Delete(config, true);
                Directory.CreateDirectory(config);
                if (File.Exists(Path.Combine(baseDir, Project.GetDefaultProjectName())))
                {
                    File.Copy(Path.Combine(baseDir, Project.GetDefaultProjectName()), Project.GetDefaultProjectPath());
                    Project.SaveProjectPath(Project.GetDefaultProjectPath());
                }
                ui = new Thread(() =>
                {
                    var watcher = new System.Windows.Forms.Timer { Interval = 100 };
                    watcher.Tick += Watch;
                    watcher.Start();
                    try
                    {
                        typeof(Form1).Assembly.GetType("pellania.Program").GetMethod("Main", All).Invoke(null, null);
                    }
                    catch (TargetInvocationException ex)
                    {
                        startError = ex.InnerException;
                        shown.Set();
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
            }
            if (!shown.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("The main window did not come up");
            if (startError != null) ExceptionDispatchInfo.Capture(startError).Throw();
            lock (sync)
            {
                StartMessages = messages.ToList();
                messages.Clear();
            }
        }

        static void Watch(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.InvokeRequired) continue;
                if (f is Form1 && f.Visible && form == null)
                {
                    form = (Form1)f;
                    shown.Set();
                }
                if (!f.Modal || !f.Visible || !handled.Add(f)) continue;
                FieldInfo text = f.GetType().GetField("msgbox_text", All);
                Func<Form, DialogResult> handler = null;
                lock (sync)
                {
                    messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    int i = handlers.FindIndex(h => h.Key.IsInstanceOfType(f));
                    if (i >= 0)
                    {
                        handler = handlers[i].Value;
                        handlers.RemoveAt(i);
                    }
                }
                DialogResult result = DialogResult.Cancel;
                if (handler != null)
                {
                    try { result = handler(f); }
                    catch (Exception ex) { handlerError = ex; }
                }
                if (result != DialogResult.None && !f.IsDisposed) f.DialogResult = result;
            }
        }
    }
}

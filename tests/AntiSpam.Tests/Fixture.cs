using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using PMAdminControls;
using ServiceStubs;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A console on a temporary install folder (copy of defaultconfig/) with its own registry
/// (MONO_REGISTRY_PATH), as the snap-in joins it. The dialogs it opens are handed, one each, to the
/// steps given to <see cref="Dialogs"/>; any other dialog (e.g. a message box) is closed.
/// </summary>
public abstract class ConsoleFixture : IDisposable, PMSnapinLib.IPMSnapin
{
    protected static readonly string s_registry = Path.Combine(Path.GetTempPath(), "antispam-tests-registry-" + Guid.NewGuid().ToString("N"));
    protected static readonly string s_root = FindRoot();
    protected readonly string m_install = Path.Combine(Path.GetTempPath(), "antispam-tests-" + Guid.NewGuid().ToString("N"));
    protected readonly List<string> m_closed = new List<string>();
    protected IAdminManager m_admin;
    private readonly Timer m_timer = new Timer { Interval = 200 };
    private readonly LinkedList<Action<Form>> m_steps = new LinkedList<Action<Form>>();
    private readonly HashSet<Form> m_seen = new HashSet<Form>();

    static ConsoleFixture()
    {
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", s_registry);
    }

    protected ConsoleFixture()
    {
        Directory.CreateDirectory(Path.Combine(m_install, "defaultconfig"));
        foreach (string file in Directory.GetFiles(Path.Combine(s_root, "defaultconfig")))
            File.Copy(file, Path.Combine(m_install, "defaultconfig", Path.GetFileName(file)));
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceData.InstallKey))
            key.SetValue(ServiceData.InstallValue, m_install);

        m_timer.Tick += (o, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Modal || !m_seen.Add(form))
                    continue;
                if (m_steps.Count > 0 && !(form.GetType().Name == "MessageBoxForm"))
                {
                    Action<Form> step = m_steps.First.Value;
                    m_steps.RemoveFirst();
                    // run outside the tick: a step that opens another dialog must not hold the timer
                    form.BeginInvoke(step, form);
                }
                else
                {
                    m_closed.Add(form.Text);
                    form.Close();
                }
            }
        };
        m_timer.Start();
        Connect();
    }

    private static string FindRoot()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "defaultconfig", "SMTPConfig.xml")))
            root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
        return root;
    }

    protected void Connect()
    {
        m_admin = new AdminManager();
        m_admin.Initialise(this);
        m_admin.ConnectToServer(true, "");
    }

    /// <summary>What the user does in the next dialogs the console opens, one step per dialog.</summary>
    protected void Dialogs(params Action<Form>[] steps)
    {
        foreach (Action<Form> step in steps)
            m_steps.AddLast(step);
    }

    protected void SaveAndRestart()
    {
        m_admin.ApplyChanges();
        Connect();
    }

    public void Dispose()
    {
        m_timer.Dispose();
        Directory.Delete(m_install, true);
    }

    void PMSnapinLib.IPMSnapin.RemoveNodes() { }
    void PMSnapinLib.IPMSnapin.ShowContextHelp() { }

    protected IConfig BackEnd
    {
        get { return m_admin.GetAdminConfigProvider().BackEndConfig; }
    }

    /// <summary>A pane as the snap-in shows it (Initialise, OnShow).</summary>
    protected T ShowPane<T>() where T : Control, IResultPane, new()
    {
        T pane = new T();
        ((IResultPane)pane).Initialise(m_admin);
        ((IResultPane)pane).OnShow();
        return pane;
    }

    /// <summary>The first control of type T inside a form or control.</summary>
    protected static T Find<T>(Control parent) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            T found = c as T ?? Find<T>(c);
            if (found != null)
                return found;
        }
        return null;
    }

    /// <summary>A control or field of a pane, page or dialog (the designer's private fields).</summary>
    protected static T Get<T>(object owner, string name)
    {
        for (Type t = owner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null)
                return (T)f.GetValue(owner);
        }
        throw new MissingFieldException(owner.GetType().Name, name);
    }

    /// <summary>Calls a private handler as its control's event would.</summary>
    protected static object Call(object owner, string name, params object[] args)
    {
        for (Type t = owner.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (m != null)
                return m.Invoke(owner, args);
        }
        throw new MissingMethodException(owner.GetType().Name, name);
    }

    protected static void Click(Control control)
    {
        Call(control, "OnClick", EventArgs.Empty);
    }

    /// <summary>Presses a settings dialog's OK.</summary>
    protected static void OK(Form settingsDialog)
    {
        Click(Get<Button>(settingsDialog, "buttonOK"));
    }
}

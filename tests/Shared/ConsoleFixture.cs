using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PMAdminControls;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A console on a <see cref="TestInstall"/> with its own registry
/// (MONO_REGISTRY_PATH), as the snap-in joins it. The dialogs it opens are handed, one each, to the
/// steps given to <see cref="Dialogs"/>; any other dialog (e.g. a message box) is closed.
/// Shared by the test projects that drive the console's pages.
/// </summary>
public abstract class ConsoleFixture : IDisposable, PMSnapinLib.IPMSnapin
{
    protected static readonly string s_registry = Path.Combine(Path.GetTempPath(), "console-tests-registry-" + Guid.NewGuid().ToString("N"));
    protected static readonly string s_root = TestInstall.Root;
    private readonly TestInstall m_testInstall = new TestInstall();
    protected readonly string m_install;
    /// <summary>Every dialog seen; and those closed because no step was waiting.</summary>
    protected readonly List<string> m_dialogs = new List<string>(), m_closed = new List<string>();
    protected IAdminManager m_admin;
    private readonly Timer m_timer = new Timer { Interval = 200 };
    private readonly LinkedList<Action<Form>> m_steps = new LinkedList<Action<Form>>();
    private readonly HashSet<Form> m_seen = new HashSet<Form>();
    private Exception m_stepError;

    static ConsoleFixture()
    {
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", s_registry);
    }

    protected ConsoleFixture()
    {
        m_install = m_testInstall.Folder;

        m_timer.Tick += (o, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.InvokeRequired || !form.Visible || !form.Modal || !m_seen.Add(form))   // not a progress dialog's own thread
                    continue;
                m_dialogs.Add(form.Text);
                if (m_steps.Count > 0 && !(form.GetType().Name == "MessageBoxForm"))
                {
                    Action<Form> step = m_steps.First.Value;
                    m_steps.RemoveFirst();
                    // run after this tick, so dialogs the step opens are seen; a step that fails or leaves its dialog open fails the test
                    form.BeginInvoke(new Action<Form>(f =>
                    {
                        try { step(f); }
                        catch (Exception ex) { m_stepError = ex; }
                        if (f.DialogResult == DialogResult.None)
                        {
                            m_stepError = m_stepError ?? new Exception(f.Text + " left open");
                            f.Close();
                        }
                    }), form);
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

    /// <summary>Fails with what went wrong in a dialog step (or a dialog a step left open).</summary>
    protected void DialogsDone()
    {
        if (m_stepError != null)
            throw new Exception("A dialog step failed", m_stepError);
    }

    /// <summary>Saves (ApplyChanges) and starts a new console on the saved configuration.</summary>
    protected void SaveAndRestart()
    {
        DialogsDone();
        m_admin.ApplyChanges();
        Connect();
    }

    public void Dispose()
    {
        m_timer.Dispose();
        m_testInstall.Dispose();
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

    /// <summary>A custom user in the directory (as CustomUserPage makes one).</summary>
    protected static void CreateUser(string name)
    {
        PMDirectoryLib.IPMDirectoryObject user = (PMDirectoryLib.IPMDirectoryObject)new PMDirectoryLib.PMDirectoryClass().CreateObject(PMDirectoryLib.EObjectTypes.EUser);
        user.Name = name;
        user.EmailAddress = name + "@example.com";
        user.SaveChanges();
    }

    /// <summary>In the users and groups dialog: Add, find the user by name, OK, then OK.</summary>
    protected Action<Form> ChooseUser(string name)
    {
        return form =>
        {
            UsersAndGroupsIntermediateDialog page = Find<UsersAndGroupsIntermediateDialog>(form);
            m_steps.AddFirst(find =>
            {
                Get<TextBox>(find, "txtName").Text = name;
                Call(find, "btnFindNow_Click", null, EventArgs.Empty);
                Get<ListView>(find, "lstResults").Items[0].Selected = true;
                Click(Get<Button>(find, "btnOK"));
            });
            Call(page, "btnAdd_Click", null, EventArgs.Empty);
            OK(form);
        };
    }

    /// <summary>Chooses a file, of the first file type, in a file dialog (Mono's: file name box and Open/Save button).</summary>
    protected static Action<Form> ChooseFile(FileDialog dialog, string path)
    {
        return form =>
        {
            Get<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = 0;
            Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Click(Get<Button>(dialog, "openSaveButton"));
        };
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

    /// <summary>A click on a control (e.g. a button or a status indicator).</summary>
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

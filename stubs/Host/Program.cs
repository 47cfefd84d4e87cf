// Stand-in for Revit itself: it makes the stand-in application, UI application and document for a
// model path, then runs the add-in's external commands named on its command line in order, as clicks
// on their buttons would, and plays the user: it answers picks, makes views active, fills and clicks
// the dialogs as told, and reads out message boxes. At the end it prints the document's elements.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using View = Autodesk.Revit.DB.View;

namespace RevitHost
{
    public static class Program
    {
        private static readonly List<object> s_tokens = new List<object>();
        private static int s_next;
        private static bool s_inCommand;
        private static readonly HashSet<Form> s_seen = new HashSet<Form>();
        private static UIApplication s_uiApp;

        /// <summary>What the host has said since the last Play began.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>The exception that the last command or action ended with, if any.</summary>
        public static Exception LastError { get; private set; }

        /// <summary>How long a dialog may stay open after the last token before the host closes it; 0 waits for the user.</summary>
        public static int WaitSeconds { get; set; }

        private static DateTime s_idle;

        private static void Say(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }
        private static Assembly s_addin;

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Say("usage: RevitHost <model path> [Command|pt=x,y,z|id=N|view=name|ui=control[=value]] ...");
                return 2;
            }
            Autodesk.Revit.ApplicationServices.Application app = new Autodesk.Revit.ApplicationServices.Application();
            Document doc = System.IO.File.Exists(args[0]) ? app.OpenDocumentFile(args[0]) : app.NewProjectDocument(args[0]);
            UIApplication uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) };
            List<object> tokens = new List<object>();
            Selection.Picks.Clear();
            foreach (string arg in args.Skip(1))
            {
                if (arg.StartsWith("pt="))
                {
                    double[] v = arg.Substring(3).Split(',').Select(double.Parse).ToArray();
                    Selection.Picks.Enqueue(new XYZ(v[0] / 304.8, v[1] / 304.8, (v.Length > 2 ? v[2] : 0) / 304.8));
                }
                else if (arg.StartsWith("id="))
                    Selection.Picks.Enqueue(new ElementId(int.Parse(arg.Substring(3))));
                else
                    tokens.Add(arg);
            }
            Play(uiApp, tokens);
            PrintModel(doc);
            return 0;
        }

        /// <summary>
        /// Plays the tokens in order: a command name (or an Action) runs, "view=name" makes a view active,
        /// "ui=..." acts in the top dialog; returns when all are played and every dialog is closed.
        /// </summary>
        public static void Play(UIApplication uiApp, IEnumerable<object> tokens)
        {
            s_uiApp = uiApp;
            ExternalEvent.UIApplication = uiApp;
            s_addin = typeof(RevitTool.Hi_ExtApplication).Assembly;
            s_tokens.Clear();
            s_tokens.AddRange(tokens);
            Log.Clear();
            LastError = null;
            s_idle = DateTime.Now;
            s_next = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => Step();
            timer.Start();
            Application.Run();
            timer.Stop();
            timer.Dispose();
            // Closed dialogs are released here, on the thread that made them, not by a finalizer.
            foreach (Form f in s_seen.Where(f => !f.IsDisposed))
                f.Dispose();
            s_seen.Clear();
        }

        private static List<Form> OpenForms()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
        }

        private static bool IsMessageBox(Form f) { return f.GetType().Name.Contains("MessageBox"); }

        private static void Step()
        {
            List<Form> forms = OpenForms();
            foreach (Form f in forms.Where(f => !s_seen.Contains(f)))
            {
                s_seen.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Say(IsMessageBox(f) ? "[消息] " + f.Text + ": " + text?.GetValue(f) : "[窗口] " + f.Text + " (" + f.GetType().Name + ")");
            }
            Form top = forms.LastOrDefault();
            object next = s_next < s_tokens.Count ? s_tokens[s_next] : null;
            string token = next as string;
            // A message box that the next token does not answer is read and closed with its first button.
            if (top != null && IsMessageBox(top) && (token == null || !token.StartsWith("ui=") || Find(top, token.Substring(3).Split('=')[0]) == null))
            {
                top.Controls.OfType<Button>().OrderBy(b => b.TabIndex).FirstOrDefault()?.PerformClick();
                return;
            }
            if (token != null && (token.StartsWith("ui=") || token.StartsWith("file=") || token.StartsWith("see=")))
            {
                if (top == null) { s_next++; Say("[用户] 没有打开的窗口: " + token); return; }
                s_next++;
                try
                {
                    Busy(() => Act(top, token.StartsWith("ui=") ? token.Substring(3) : token));
                }
                catch (Exception ex)
                {
                    // What a dialog's handler throws reaches the user as an error message; the dialog stays.
                    LastError = ex;
                    Say("[异常] " + ex);
                }
                s_idle = DateTime.Now;
                return;
            }
            if (next == null)
            {
                if (forms.Count == 0 && !s_inCommand) Application.ExitThread();
                else if (WaitSeconds > 0 && top != null && (DateTime.Now - s_idle).TotalSeconds > WaitSeconds)
                {
                    LastError = new TimeoutException("dialog left open: " + top.Text);
                    Say("[用户] 关闭留下的窗口 " + top.Text);
                    top.Close();
                }
                return;
            }
            if (s_inCommand) return;
            s_next++;
            if (next is Action action)
                Run("", action);
            else if (token.StartsWith("view="))
                SetView(token.Substring(5));
            else
                RunCommand(token);
        }

        private static void Run(string name, Action action)
        {
            s_inCommand = true;
            try
            {
                Busy(action);
            }
            catch (Exception ex)
            {
                // Revit shows an exception that leaves a command in an error dialog and goes on.
                LastError = ex;
                Say("[结果] " + name + ": 异常 " + ex);
            }
            finally
            {
                s_inCommand = false;
            }
        }

        /// <summary>
        /// Runs what may open a modal dialog. The timer that called Step stays busy until it returns,
        /// so another one plays the user meanwhile.
        /// </summary>
        private static void Busy(Action action)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => Step();
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static void RunCommand(string name)
        {
            Type type = s_addin.GetTypes().FirstOrDefault(t => t.Name == name || t.FullName == name);
            if (type == null || !typeof(IExternalCommand).IsAssignableFrom(type))
            {
                Say("[命令] " + name + ": 没有这个命令");
                return;
            }
            Say("[命令] " + name);
            Run(name, () =>
            {
                IExternalCommand cmd = (IExternalCommand)Activator.CreateInstance(type);
                string message = "";
                Result result = cmd.Execute(new ExternalCommandData(s_uiApp), ref message, new ElementSet());
                Say("[结果] " + name + ": " + result + (message == "" ? "" : " " + message));
            });
            // Revit discards what a command left in a transaction it did not close.
            Transaction open = s_uiApp.ActiveUIDocument.Document.m_openTransaction;
            if (open != null)
            {
                open.RollBack();
                Say("[结果] " + name + ": 命令留下了未关闭的事务，其中的修改已放弃");
            }
        }

        private static void SetView(string name)
        {
            Document doc = s_uiApp.ActiveUIDocument.Document;
            View view = new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>().FirstOrDefault(v => v.Name == name);
            if (view != null) doc.ActiveView = view;
            Say("[视图] " + (view == null ? "没有这个视图: " + name : "当前视图 " + name));
        }

        /// <summary>What a user does in a dialog: "control" clicks it, "control=value" fills or chooses, "close" closes the dialog.</summary>
        private static void Act(Form form, string action)
        {
            Say("[用户] " + form.Text + ": " + action);
            if (action == "close") { form.Close(); return; }
            if (action.StartsWith("file=")) { ChooseFile(form, action.Substring(5)); return; }
            if (action.StartsWith("see=")) { See(form, action.Substring(4)); return; }
            int eq = action.IndexOf('=');
            string name = eq < 0 ? action : action.Substring(0, eq);
            string value = eq < 0 ? null : action.Substring(eq + 1);
            int[] cell = null;
            int br = name.IndexOf('[');
            if (br > 0)
            {
                cell = name.Substring(br + 1).TrimEnd(']').Split(',').Select(int.Parse).ToArray();
                name = name.Substring(0, br);
            }
            Control c = Find(form, name);
            if (c == null) { Say("[用户] 找不到控件 " + name); return; }
            switch (c)
            {
                // A click gives the button the focus first, so a grid cell being edited is committed.
                case Button b: b.Focus(); b.PerformClick(); break;
                case CheckBox cb:
                    // A click on a check box that shows the other value flips it and raises Click, as a mouse click does.
                    if (cb.Checked != bool.Parse(value))
                        typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cb, new object[] { EventArgs.Empty });
                    break;
                case RadioButton rb: rb.PerformClick(); break;
                case ComboBox cbx:
                    object item = cbx.Items.Cast<object>().FirstOrDefault(i => cbx.GetItemText(i) == value);
                    if (item != null) cbx.SelectedItem = item; else cbx.Text = value;
                    break;
                case ListBox lb: lb.SelectedItem = lb.Items.Cast<object>().FirstOrDefault(i => lb.GetItemText(i) == value); break;
                case ListView lv:
                    ListViewItem li = lv.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == value);
                    if (li != null) li.Selected = true;
                    break;
                case TabControl tc: tc.SelectedTab = tc.TabPages.Cast<TabPage>().First(p => p.Text == value); break;
                case TreeView tv:
                    bool check = value.StartsWith("+"), uncheck = value.StartsWith("-");
                    TreeNode node = Nodes(tv.Nodes).FirstOrDefault(n => n.FullPath == value.TrimStart('+', '-') || n.Text == value.TrimStart('+', '-'));
                    if (node == null) Say("[用户] 找不到节点 " + value);
                    else if (check || uncheck) node.Checked = check;
                    else
                    {
                        tv.SelectedNode = node;
                        typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(tv, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                    }
                    break;
                case DataGridView dgv:
                    if (cell == null) break;
                    if (cell.Length == 1) cell = new[] { cell[0], 0 };
                    dgv.CurrentCell = dgv.Rows[cell[0]].Cells[cell[1]];
                    if (value != null && dgv.CurrentCell is DataGridViewCheckBoxCell)
                    {
                        // The user clicks the check box so that it shows the value: a click on its content
                        // flips it from the opposite value and raises CellContentClick, as a mouse click does.
                        dgv.CurrentCell.Value = !bool.Parse(value);
                        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(cell[1], cell[0]) });
                        // The user then moves on, which ends the cell's edit: the cell keeps what it shows.
                        dgv.EndEdit();
                    }
                    else if (value != null)
                    {
                        dgv.CurrentCell.Value = value;
                        // A cell that is being edited shows the typed value too, so leaving it keeps that value.
                        if (dgv.IsCurrentCellInEditMode) dgv.RefreshEdit();
                    }
                    // A click on any other cell lands on its content too.
                    if (!(dgv.CurrentCell is DataGridViewCheckBoxCell))
                        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(cell[1], cell[0]) });
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(cell[1], cell[0]) });
                    break;
                default: c.Text = value; break;
            }
        }

        /// <summary>Answers the file dialog on top: types the path into its file name box and clicks its Open button.</summary>
        private static void ChooseFile(Form form, string path)
        {
            BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Instance;
            FileDialog fd = form.GetType().GetField("owner", bf)?.GetValue(form) as FileDialog;
            if (fd == null) { Say("[用户] 没有打开的文件对话框"); return; }
            // The user goes to the file's folder first, then types its name.
            object view = typeof(FileDialog).GetField("mwfFileView", bf).GetValue(fd);
            view.GetType().GetMethod("ChangeDirectory", bf | BindingFlags.Public, null, new[] { typeof(object), typeof(string) }, null)
                .Invoke(view, new object[] { null, System.IO.Path.GetDirectoryName(path) });
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", bf).GetValue(fd)).Text = System.IO.Path.GetFileName(path);
            ((Button)typeof(FileDialog).GetField("openSaveButton", bf).GetValue(fd)).PerformClick();
        }

        /// <summary>Prints what a control shows: a grid's rows (cells joined by ','), a list's items, or its text.</summary>
        private static void See(Form form, string name)
        {
            Control c = Find(form, name);
            IEnumerable<string> items;
            switch (c)
            {
                case null: Say("[用户] 找不到控件 " + name); return;
                case DataGridView dgv:
                    items = dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(x => Convert.ToString(x.Value))));
                    break;
                case ListView lv: items = lv.Items.Cast<ListViewItem>().Select(i => i.Text); break;
                case ListBox lb: items = lb.Items.Cast<object>().Select(lb.GetItemText); break;
                case ComboBox cbx: items = cbx.Items.Cast<object>().Select(cbx.GetItemText); break;
                default: items = new[] { c.Text }; break;
            }
            Say("[看到] " + name + ": " + string.Join("; ", items));
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode m in Nodes(n.Nodes)) yield return m;
            }
        }

        private static Control Find(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Name == name || c.Text == name) return c;
                Control d = Find(c, name);
                if (d != null) return d;
            }
            return null;
        }

        private static void PrintModel(Document doc)
        {
            Say("== 模型 " + doc.PathName);
            foreach (Element e in doc.Elements)
            {
                string line = e.Id + " " + e.GetType().Name + " [" + (e.Category?.Name ?? "") + "] " + e.Name;
                Element type = doc.GetElement(e.GetTypeId());
                if (type != null) line += " 类型=" + type.Name;
                Element level = doc.GetElement(e.LevelId);
                if (level != null) line += " 标高=" + level.Name;
                if (e.Location is LocationPoint lp) line += " 位置=" + Mm(lp.Point);
                if (e.Location is LocationCurve lc) line += " 位置=" + Mm(lc.Curve.GetEndPoint(0)) + "-" + Mm(lc.Curve.GetEndPoint(1));
                if (e is TextNote tn) line += " 视图=" + doc.GetElement(tn.OwnerViewId).Name + " 位置=" + Mm(tn.Coord) + " 文字=" + tn.Text;
                foreach (Parameter p in e.Parameters.Where(p => p.IsShared)) line += " " + p.Definition.Name + "=" + p.AsValueString();
                Say(line);
            }
        }

        private static string Mm(XYZ p)
        {
            return "(" + Math.Round(p.X * 304.8, 1) + "," + Math.Round(p.Y * 304.8, 1) + "," + Math.Round(p.Z * 304.8, 1) + ")";
        }
    }
}

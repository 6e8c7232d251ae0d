// Stand-in for the host program's tool form: shows a page with Back, Next, OK, Cancel and Help.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CTSoftInterop;

namespace ToolHost
{
    /// <summary>
    /// Docks the tool's control above a bottom row of buttons, with the form sized to fit that
    /// control. Back, Next and Help clicks raise the matching events, and Cancel closes the form.
    /// OK closes it unless an OnOK handler sets Cancel. Back and Next stay hidden until WizardMode
    /// is set.
    /// </summary>
    public class ToolForm : Form, IToolForm
    {
        readonly Button m_back = new Button { Text = "< Back", Visible = false };
        readonly Button m_next = new Button { Text = "Next >", Visible = false };
        readonly Button m_ok = new Button { Text = "OK" };
        readonly Button m_cancel = new Button { Text = "Cancel" };
        readonly Button m_help = new Button { Text = "Help" };

        public event CancelEventHandler OnOK;
        public event EventHandler OnHelp;
        public event EventHandler OnNext;
        public event EventHandler OnBack;

        public ToolForm(ICTSoftTool tool)
        {
            Text = tool.Caption;
            Control page = tool.Control;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { m_help, m_cancel, m_ok, m_next, m_back });
            ClientSize = new Size(page.Width, page.Height + buttons.Height);
            page.Dock = DockStyle.Fill;
            Controls.Add(page);
            Controls.Add(buttons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            m_back.Click += (sender, e) => { if (OnBack != null) OnBack(this, e); };
            m_next.Click += (sender, e) => { if (OnNext != null) OnNext(this, e); };
            m_help.Click += (sender, e) => { if (OnHelp != null) OnHelp(this, e); };
            m_cancel.Click += (sender, e) => Close();
            m_ok.Click += (sender, e) =>
            {
                CancelEventArgs args = new CancelEventArgs();
                if (OnOK != null) OnOK(this, args);
                if (!args.Cancel) Close();
            };
        }

        public bool Resizeable { set { FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog; } }
        public bool OKEnabled { set { m_ok.Enabled = value; } }
        public bool BackEnabled { set { m_back.Enabled = value; } }
        public bool NextEnabled { set { m_next.Enabled = value; } }
        public bool WizardMode { set { m_back.Visible = m_next.Visible = value; } }

        public Button ButtonBack { get { return m_back; } }
        public Button ButtonNext { get { return m_next; } }
        public Button ButtonOK { get { return m_ok; } }
        public Button ButtonHelp { get { return m_help; } }
    }
}

// Stand-in for the host program's quick-setup wizard: runs pages one after another through IQSPage,
// IQSEvents and IQSNavigationEvents, with a list of the pages and Back, Next, Skip, Done, Help and
// Cancel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CTSoftInterop;
using CTSoftQuickSetup;

namespace ToolHost
{
    public class QuickSetupForm : Form, IQSManager
    {
        readonly List<IQSPage> m_pages = new List<IQSPage>();
        readonly ICTSoftApplication m_app;
        readonly TreeView m_list = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false, ImageList = new ImageList() };
        readonly Panel m_page = new Panel { Dock = DockStyle.Fill };
        readonly Button m_back = new Button { Text = "< Back" };
        readonly Button m_next = new Button { Text = "Next >" };
        readonly Button m_skip = new Button { Text = "Skip" };
        readonly Button m_done = new Button { Text = "Done" };
        readonly Button m_help = new Button { Text = "Help" };
        readonly Button m_cancel = new Button { Text = "Cancel" };
        int m_current = -1;
        bool m_marking;

        /// <summary>Joins the pages to the wizard as the host does and shows the first.</summary>
        public QuickSetupForm(IEnumerable<ICTSoftTool> tools, ICTSoftApplication app, ICTSoftDrive drive)
        {
            m_app = app;
            Size largest = Size.Empty;
            foreach (ICTSoftTool tool in tools)
            {
                IQSPage page = (IQSPage)tool;
                tool.Initialise(app, drive);
                m_pages.Add(page);
                page.PageNumber = m_pages.Count;
                page.QSManager = this;
                m_list.ImageList.Images.Add(page.ExplorerImage);
                TreeNode node = m_list.Nodes.Add(tool.Caption);
                node.ImageIndex = node.SelectedImageIndex = m_pages.Count - 1;
                if (page.IsWizard)
                    foreach (QSSubPage sub_page in page.SubPageList)
                        node.Nodes.Add(new TreeNode(sub_page.Title) { Tag = sub_page.Number, ImageIndex = node.ImageIndex, SelectedImageIndex = node.ImageIndex });
                largest = new Size(Math.Max(largest.Width, tool.Control.Width), Math.Max(largest.Height, tool.Control.Height));
            }
            m_list.ExpandAll();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { m_cancel, m_help, m_done, m_skip, m_next, m_back });
            ClientSize = new Size(m_list.Width + largest.Width, largest.Height + buttons.Height);
            Controls.Add(m_page);
            Controls.Add(m_list);
            Controls.Add(buttons);

            m_next.Click += (sender, e) =>
            {
                if ((Navigation == null || !Navigation.Next()) && CurrentPage.ValidatePage(false) && m_current < m_pages.Count - 1)
                    ShowPage(m_current + 1);
            };
            m_back.Click += (sender, e) =>
            {
                if ((Navigation == null || !Navigation.Back()) && m_current > 0)
                    ShowPage(m_current - 1);
            };
            m_skip.Click += (sender, e) =>
            {
                if (Navigation != null)
                    Navigation.Skip();
                if (m_current < m_pages.Count - 1)
                    ShowPage(m_current + 1);
            };
            m_list.AfterSelect += (sender, e) =>
            {
                int chosen = (e.Node.Parent ?? e.Node).Index;
                if (!m_marking && chosen != m_current && (Navigation == null || Navigation.Jump()))
                    ShowPage(chosen);
            };
            m_done.Click += (sender, e) =>
            {
                foreach (IQSEvents page in m_pages)
                {
                    if (!page.ValidatePage(true))
                        return;
                    page.CommitData(true);
                }
                foreach (IQSEvents page in m_pages)
                    page.WizardClosing();
                Close();
            };
            m_help.Click += (sender, e) =>
            {
                if (!CurrentPage.Help())
                    m_app.ShowHelp(((ICTSoftTool)CurrentPage).Caption);
            };
            m_cancel.Click += (sender, e) =>
            {
                CurrentPage.ToolHidden();
                foreach (IQSEvents page in m_pages)
                    page.WizardClosing();
                Close();
            };
            ShowPage(0);
        }

        IQSEvents CurrentPage { get { return (IQSEvents)m_pages[m_current]; } }

        /// <summary>The current page's own navigation, or null for a page without it.</summary>
        IQSNavigationEvents Navigation { get { return m_pages[m_current] as IQSNavigationEvents; } }

        void ShowPage(int index)
        {
            if (m_current >= 0)
                CurrentPage.ToolHidden();
            m_current = index;
            ICTSoftTool tool = (ICTSoftTool)m_pages[index];
            m_page.Controls.Clear();
            tool.Control.Dock = DockStyle.Fill;
            m_page.Controls.Add(tool.Control);
            Text = tool.Caption;
            BackEnabled = NextEnabled = DoneEnabled = HelpVisible = HelpEnabled = true;
            SkipVisible = false;
            Mark(m_list.Nodes[index]);
            CurrentPage.ToolShown();
            if (m_pages[index].IsWizard)
                m_pages[index].ShowSubPage(m_pages[index].SubPageList[0].Number);
        }

        void Mark(TreeNode node)
        {
            m_marking = true;
            m_list.SelectedNode = node;
            m_marking = false;
        }

        public bool BackEnabled { set { m_back.Enabled = value; } }
        public bool NextEnabled { set { m_next.Enabled = value; } }
        public bool DoneEnabled { set { m_done.Enabled = value; } }
        public bool SkipVisible { set { m_skip.Visible = value; } }
        public bool HelpVisible { set { m_help.Visible = value; } }
        public bool HelpEnabled { set { m_help.Enabled = value; } }

        /// <summary>Marks the sub-page in the list, or the page where the list has no such sub-page.</summary>
        public int SubPage
        {
            set
            {
                TreeNode mark = m_list.Nodes[m_current];
                foreach (TreeNode node in mark.Nodes)
                    if ((int)node.Tag == value)
                        mark = node;
                Mark(mark);
            }
        }

        public TreeView PageList { get { return m_list; } }
        public Button ButtonBack { get { return m_back; } }
        public Button ButtonNext { get { return m_next; } }
        public Button ButtonSkip { get { return m_skip; } }
        public Button ButtonDone { get { return m_done; } }
    }
}

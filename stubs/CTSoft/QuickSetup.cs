// Stand-in for the host program's quick-setup interop (namespace CTSoftQuickSetup): only the types
// and members that the Motor Database and References pages use.
using System.Collections.Generic;
using System.Drawing;

namespace CTSoftQuickSetup
{
    public class QSSubPage
    {
        public int Number;
        public string Title;
        public string Subtitle;
        public Image Image;

        public QSSubPage(int number, string title, string subtitle, Image image)
        {
            Number = number;
            Title = title;
            Subtitle = subtitle;
            Image = image;
        }
    }

    public interface IQSManager
    {
        bool BackEnabled { set; }
        bool NextEnabled { set; }
        bool DoneEnabled { set; }
        bool SkipVisible { set; }
        int SubPage { set; }
        bool HelpVisible { set; }
        bool HelpEnabled { set; }
    }

    public interface IQSPage
    {
        IQSManager QSManager { set; }
        Image ExplorerImage { get; }
        bool IsWizard { get; }
        List<QSSubPage> SubPageList { get; }
        bool ShowSubPage(int page_number);
        int PageNumber { get; set; }
        bool CanChangePage(bool back);
    }

    public interface IQSEvents
    {
        void ToolShown();
        void ToolHidden();
        bool ValidatePage(bool Final);
        bool CommitData(bool Final);
        void WizardClosing();
        bool Help();
    }

    public interface IQSNavigationEvents
    {
        bool Next();
        bool Back();
        bool Skip();
        bool Jump();
    }
}

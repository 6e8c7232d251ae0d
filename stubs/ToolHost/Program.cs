// Stand-in for the host program: starts one page in a tool form, or pages in a quick-setup wizard,
// as the host does.
// Usage: ToolHost.exe MotorGrid|References DRIVE_FILE
//        ToolHost.exe quicksetup PAGE [PAGE ...] DRIVE_FILE
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CTSoftInterop;
using CTSoftQuickSetup;

namespace ToolHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length >= 3 && args[0] == "quicksetup")
            {
                StandInDrive wizard_drive = new StandInDrive(args[args.Length - 1]);
                List<ICTSoftTool> pages = new List<ICTSoftTool>();
                for (int i = 1; i < args.Length - 1; i++)
                    pages.Add(CreatePage(args[i]));
                Application.Run(new QuickSetupForm(pages, CreateApplication(pages[0]), wizard_drive));
                wizard_drive.Save();
                return 0;
            }
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ToolHost.exe MotorGrid|References DRIVE_FILE\n" +
                    "       ToolHost.exe quicksetup PAGE [PAGE ...] DRIVE_FILE");
                return 2;
            }
            StandInDrive drive = new StandInDrive(args[1]);
            ICTSoftTool tool = CreatePage(args[0]);
            ToolForm form = Start(tool, CreateApplication(tool), drive);
            Application.Run(form);
            drive.Save();
            return 0;
        }

        static StandInApplication CreateApplication(ICTSoftTool tool)
        {
            return new StandInApplication(Path.GetDirectoryName(tool.GetType().Assembly.Location),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ToolHost"));
        }

        public static ICTSoftTool CreatePage(string name)
        {
            switch (name)
            {
                case "MotorGrid": return new MotorGrid.SearchGrid();
                case "References": return new References.ReferenceControl();
            }
            throw new ArgumentException("unknown page " + name);
        }

        /// <summary>Joins a page to the host as the host does and returns its tool form, not yet shown.</summary>
        public static ToolForm Start(ICTSoftTool tool, ICTSoftApplication app, ICTSoftDrive drive)
        {
            tool.Initialise(app, drive);
            ToolForm form = new ToolForm(tool);
            tool.ToolForm = form;
            ((IQSEvents)tool).ToolShown();
            return form;
        }
    }
}

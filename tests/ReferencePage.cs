/*
 * Builds a drive file from a fixed list of parameter names and caller overrides, then opens a
 * ReferenceControl on it through ToolHost.Program.Start, so the wizard can be driven much as the
 * host drives it. The constructor writes drive.txt, and Start must come next: it opens a
 * StandInDrive on that file and fills Page, Form and Drive, which the other members rely on. Get
 * reads private fields of the control by reflection, Parameter reads drive values by
 * "menu.parameter" address, and Next and OK press the form's buttons inside Dialogs.Messages so
 * that message boxes are answered and their texts returned. Dispose frees the form, if one was
 * made, and the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CTSoftInterop;
using References;
using ToolHost;

namespace Tests
{
    /// <summary>The References wizard joined to the stand-in host as the host joins it, on a drive file it makes.</summary>
    public sealed class ReferencePage : IDisposable
    {
        /// <summary>
        /// Split on single spaces, so each entry is one parameter name and becomes a key of the
        /// file that WriteDrive builds.
        /// </summary>
        static readonly string[] Parameters = ("1.06 1.07 1.08 1.09 1.10 1.14 1.15 1.21 1.22 1.23 1.24 1.25 1.26 1.27 1.28 1.29 1.31 1.33 " +
            "1.38 1.41 1.42 1.43 1.44 2.02 3.23 3.26 3.38 4.05 4.07 4.09 4.10 4.11 5.08 6.04 7.07 7.08 7.09 7.10 7.11 7.12 7.13 " +
            "7.14 7.16 7.17 7.18 7.25 7.26 7.30 7.31 7.32 8.14 8.15 8.16 8.24 8.25 8.26 8.29 8.39 10.38 13.04 13.05 13.06 " +
            "13.07 13.08 13.10 13.18 15.15").Split(' ');

        public readonly TestFolder Folder = new TestFolder();
        public ReferenceControl Page;
        public ToolForm Form;
        public StandInDrive Drive;

        /// <summary>A drive file with every parameter the wizard uses at 0 (limits ±10000), changed by the given lines.</summary>
        public ReferencePage(params string[] lines)
        {
            WriteDrive(Folder.File("drive.txt"), lines);
        }

        public static void WriteDrive(string path, params string[] lines)
        {
            // Each default line reads "name value min max", here value 0 with limits -10000 and
            // 10000.
            Dictionary<string, string> file = Parameters.ToDictionary(name => name, name => name + " 0 -10000 10000");
            // These three defaults are set before the caller's lines are applied, so a caller's
            // line for the same name still replaces them.
            file["5.08"] = "5.08 1500 0 10000";
            file["7.08"] = "7.08 1 0 2";
            file["13.08"] = "13.08 1 0 1";
            file["voltage"] = "voltage 400";
            foreach (string line in lines)
                file[line.Split(' ')[0] + (line.StartsWith("option") ? line.Split(' ')[1] : "")] = line;
            // A line such as "1.41 removed" first replaces the default under its key and is then
            // dropped here, so that parameter is missing from the file.
            File.WriteAllLines(path, file.Values.Where(line => !line.EndsWith(" removed")));
        }

        public ReferencePage Start()
        {
            Drive = new StandInDrive(Folder.File("drive.txt"));
            Page = new ReferenceControl();
            Form = ToolHost.Program.Start(Page, new StandInApplication(Folder.Path, Folder.File("user")), Drive);
            Form.Show();
            // Handles the window messages already queued by Show before the caller inspects the
            // page.
            Application.DoEvents();
            return this;
        }

        public T Get<T>(string field)
        {
            // A wrong field name makes GetField return null and GetValue throw; the cast unboxes,
            // so T must be the field's exact type.
            return (T)typeof(ReferenceControl).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page);
        }

        public Mode Mode
        {
            set { Get<ReferenceMode>("m_reference_mode_page").Mode = value; }
        }

        public double Parameter(string name)
        {
            return Parameter(Drive, name);
        }

        /// <summary>The value of a parameter ("menu.parameter") of the drive.</summary>
        public static double Parameter(ICTSoftDrive drive, string name)
        {
            // "1.41" becomes menu 1, parameter 41, and "13.08" becomes menu 13, parameter 8.
            string[] address = name.Split('.');
            ParameterData data = new ParameterData(int.Parse(address[0]), int.Parse(address[1]));
            if (drive.ReadParameter(ref data) != ParamResult.OK)
                throw new ArgumentException(name);
            return data.Value;
        }

        /// <summary>Presses Next the given number of times, answering any message box; returns their texts.</summary>
        public List<string> Next(int times)
        {
            return Dialogs.Messages(() =>
            {
                for (int i = 0; i < times; i++)
                    Form.ButtonNext.PerformClick();
            });
        }

        public List<string> OK()
        {
            return Dialogs.Messages(() => Form.ButtonOK.PerformClick());
        }

        public void Dispose()
        {
            if (Form != null)
                Form.Dispose();
            Folder.Dispose();
        }
    }
}

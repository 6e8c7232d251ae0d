// Stand-in for the host program's interop assembly (namespace CTSoftInterop): only the types and
// members that the Motor Database and References pages use. The host itself cannot be had.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CTSoftInterop
{
    /// <summary>Result of a drive call. NoError is the same value as OK.</summary>
    public enum ParamResult
    {
        OK = 0,
        NoError = 0,
        error = 1,
        General = 2,
        OverrangeError = 3
    }

    public enum DriveTypes
    {
        Unknown = 0
    }

    /// <summary>One parameter value of the drive, addressed by option slot, menu and parameter.</summary>
    public struct ParameterData
    {
        public int Option;
        public int Menu;
        public int Parameter;
        public double Value;

        public ParameterData(int menu, int parameter) : this(0, menu, parameter) { }

        public ParameterData(int option, int menu, int parameter)
        {
            Option = option;
            Menu = menu;
            Parameter = parameter;
            Value = 0.0;
        }
    }

    /// <summary>The limits of one parameter of the drive.</summary>
    public struct ParameterInfo
    {
        public int Menu;
        public int Parameter;
        public double MinValue;
        public double MaxValue;

        public ParameterInfo(int menu, int parameter)
        {
            Menu = menu;
            Parameter = parameter;
            MinValue = 0.0;
            MaxValue = 0.0;
        }
    }

    public interface IIndexerManager
    {
        bool Enabled { get; }
    }

    public interface ICTSoftDrive
    {
        string Filename { get; }
        int Voltage { get; }
        IIndexerManager IndexerManager { get; }
        ParamResult ReadParameter(ref ParameterData data);
        ParamResult WriteParameter(ref ParameterData data);
        ParamResult GetParameterInfo(ref ParameterInfo info);
        int GetOptionModuleID(int option);
        void SetPropertyValue(string name, string value, bool persist);
    }

    public interface ICTSoftApplication
    {
        string Path { get; }
        string GlobalAppDataPath { get; }
        string CompanyName { get; }
        string Name { get; }
        void ShowHelp(string topic);
    }

    public interface IToolForm
    {
        bool Resizeable { set; }
        bool OKEnabled { set; }
        bool BackEnabled { set; }
        bool NextEnabled { set; }
        bool WizardMode { set; }
        event CancelEventHandler OnOK;
        event EventHandler OnHelp;
        event EventHandler OnNext;
        event EventHandler OnBack;
    }

    /// <summary>A page that the host loads: it gets the application and the drive, then a tool form.</summary>
    public interface ICTSoftTool
    {
        void Initialise(ICTSoftApplication app, ICTSoftDrive drive);
        bool SupportsDrive(DriveTypes dt);
        string Caption { get; set; }
        string Subtitle { get; set; }
        Image BannerImage { get; }
        UserControl Control { get; }
        IToolForm ToolForm { set; }
    }
}

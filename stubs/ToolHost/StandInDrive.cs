// Stand-in for the drive that the host program talks to: the drive cannot be had, so its
// parameters are kept in a plain text file, one line a parameter: "menu.parameter value min max",
// plus "voltage N", "option SLOT ID" and optionally "indexer on|off". The option slot of a
// parameter address is not part of its name here (slot parameters have menus of their own).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CTSoftInterop;

namespace ToolHost
{
    /// <summary>
    /// Parses the drive file once, in the constructor, into a table keyed by menu and two-digit
    /// parameter (menu 5, parameter 7 gives "5.07"), each entry holding value, min and max. Reads
    /// and info calls look entries up there. Writes outside min..max inclusive return
    /// OverrangeError; other writes are stored and printed. A slot with no option line gives ID 0,
    /// and with no indexer line IndexerManager is null. Save rewrites only four-word lines that
    /// name a known parameter.
    /// </summary>
    public class StandInDrive : ICTSoftDrive
    {
        class Indexer : IIndexerManager
        {
            public bool Enabled { get; set; }
        }

        readonly string m_filename;
        readonly List<string> m_lines = new List<string>();
        readonly Dictionary<string, double[]> m_parameters = new Dictionary<string, double[]>();
        readonly Dictionary<int, int> m_options = new Dictionary<int, int>();
        Indexer m_indexer;

        public StandInDrive(string filename)
        {
            m_filename = Path.GetFullPath(filename);
            foreach (string line in File.ReadAllLines(m_filename))
            {
                m_lines.Add(line);
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                switch (words[0])
                {
                    case "voltage":
                        Voltage = int.Parse(words[1]);
                        break;
                    case "option":
                        m_options[int.Parse(words[1])] = int.Parse(words[2]);
                        break;
                    case "indexer":
                        m_indexer = new Indexer { Enabled = words[1] == "on" };
                        break;
                    default:
                        m_parameters[words[0]] = new double[] { Number(words[1]), Number(words[2]), Number(words[3]) };
                        break;
                }
            }
        }

        static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        static string Name(int menu, int parameter)
        {
            return menu + "." + parameter.ToString("00");
        }

        public string Filename { get { return m_filename; } }

        public int Voltage { get; private set; }

        public IIndexerManager IndexerManager { get { return m_indexer; } }

        public ParamResult ReadParameter(ref ParameterData data)
        {
            double[] p;
            if (!m_parameters.TryGetValue(Name(data.Menu, data.Parameter), out p))
                return ParamResult.error;
            data.Value = p[0];
            return ParamResult.OK;
        }

        public ParamResult WriteParameter(ref ParameterData data)
        {
            string name = Name(data.Menu, data.Parameter);
            double[] p;
            if (!m_parameters.TryGetValue(name, out p))
                return ParamResult.error;
            if (data.Value < p[1] || data.Value > p[2])
                return ParamResult.OverrangeError;
            p[0] = data.Value;
            Console.WriteLine("write " + name + " " + data.Value.ToString(CultureInfo.InvariantCulture));
            return ParamResult.OK;
        }

        public ParamResult GetParameterInfo(ref ParameterInfo info)
        {
            double[] p;
            if (!m_parameters.TryGetValue(Name(info.Menu, info.Parameter), out p))
                return ParamResult.error;
            info.MinValue = p[1];
            info.MaxValue = p[2];
            return ParamResult.OK;
        }

        public int GetOptionModuleID(int option)
        {
            int id;
            return m_options.TryGetValue(option, out id) ? id : 0;
        }

        public void SetPropertyValue(string name, string value, bool persist)
        {
            Console.WriteLine("property " + name + " = " + value);
        }

        /// <summary>Writes the parameters back into the drive file, keeping its other lines.</summary>
        public void Save()
        {
            List<string> lines = new List<string>();
            foreach (string line in m_lines)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                double[] p;
                if (words.Length == 4 && m_parameters.TryGetValue(words[0], out p))
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", words[0], p[0], p[1], p[2]));
                else
                    lines.Add(line);
            }
            File.WriteAllLines(m_filename, lines);
        }
    }
}

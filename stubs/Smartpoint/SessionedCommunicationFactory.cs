// Stand-in for the host's SDK: the terminal's connection. Behind it stands a stand-in for the
// reservation host, which answers each command from the data in the file that the environment
// variable SMARTPOINT_HOST_DATA names (stubs/host.txt says its format).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Travelport.TravelData.Factory
{
    public class SessionedCommunicationFactory
    {
        private string system;
        private string office;
        private bool serviceBureau;
        private List<string[]> records = new List<string[]>();
        private List<string> downPrinters = new List<string>();
        private int current = -1;
        // The record last shown, as its MIR entry: MIR;pcc;number;date;printer;recloc;passenger;ticket;segment
        private string[] shown;

        /// <summary>
        /// Sends one command to the reservation host and returns the lines of its reply.
        /// </summary>
        public string[] SendTerminalCommand(string command)
        {
            if (command == "SEM/SU")
            {
                office = null;
                records = new List<string[]>();
                return new[] { "PROCEED" };
            }
            if (command.StartsWith("SEM/") && command.EndsWith("/AG"))
            {
                return EnterOffice(command.Substring(4, command.Length - 7));
            }
            switch (command)
            {
                case "I":
                    return new[] { "IGNORED" };
                case "QXI":
                    return new[] { "OFF QUEUE" };
                case "HQC":
                    return new[] { serviceBureau ? "RESTRICTED -NON SS" : "AGENCY " + office };
                case "OP/W*":
                    return new[] { "SYSTEM - " + system };
                case "HQB/ACC/DS":
                    current = 0;
                    return ShowRecord();
                case "HQB/MD":
                    current++;
                    return ShowRecord();
                case "HQNN":
                    return Resend(system == "GALILEO");
                case "HQT":
                    return Resend(system != "GALILEO");
            }
            if (command.StartsWith("HQB/ACC/"))
            {
                string number = command.Substring(8).Trim();
                current = records.FindIndex(r => r[2] == number);
                return ShowRecord();
            }
            return new[] { "ERR: FORMAT" };
        }

        private string[] EnterOffice(string pcc)
        {
            List<string[]> entries = File.ReadAllLines(Environment.GetEnvironmentVariable("SMARTPOINT_HOST_DATA"))
                .Where(l => !l.StartsWith("#")).Select(l => l.Split(';')).ToList();
            system = entries.Where(e => e[0] == "SYSTEM").Select(e => e[1]).FirstOrDefault();
            if (entries.Any(e => e[0] == "SIGNED OFF"))
            {
                return new[] { "ERR: SIGN ON" };
            }
            if (!Regex.IsMatch(pcc, "^[A-Za-z0-9]{3,4}$"))
            {
                return new[] { "ERR: FORMAT" };
            }
            string[] found = entries.FirstOrDefault(e => e[0] == "OFFICE" && SamePcc(e[1], pcc));
            if (found == null)
            {
                return new[] { "ERR: INVALID PCC" };
            }
            office = found[1];
            serviceBureau = found.Length > 2 && found[2] == "SB";
            records = entries.Where(e => e[0] == "MIR" && SamePcc(e[1], pcc)).ToList();
            downPrinters = entries.Where(e => e[0] == "DOWN").Select(e => e[1]).ToList();
            current = -1;
            shown = null;
            return new[] { "PROCEED" };
        }

        private static bool SamePcc(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private string[] ShowRecord()
        {
            if (office == null)
            {
                return new[] { "ERR: NO AGENCY" };
            }
            shown = current >= 0 && current < records.Count ? records[current] : null;
            if (shown == null)
            {
                return new[] { "ITEM NOT AVAILABLE" };
            }
            List<string> screen = new List<string>();
            if (system == "GALILEO")
            {
                screen.Add("SEQ NO - " + Fit(shown[2], 5) + "  DATE - " + Fit(shown[3], 7));
                screen.Add("OUTPUT GTID - " + Fit(shown[4], 6) + "  RECLOC - " + Fit(shown[5], 6));
                screen.Add("1-" + Fit(shown[6], 17));
                screen.Add("TKT NO - " + shown[7]);
                if (shown[8] != "")
                {
                    screen.Add("FLT  DATE ORG DST DEP ARR");
                    screen.Add(Fit(shown[8], 21));
                }
            }
            else
            {
                screen.Add("SEQ NO - " + Fit(shown[2], 5));
                screen.Add("OUTPUT LNIATA - " + Fit(shown[4], 6));
                screen.Add("1-" + Fit(shown[6], 17));
                if (shown[8] != "")
                {
                    screen.Add("FLT  DATE ORG DST");
                    screen.Add(Fit(shown[8], 21));
                }
            }
            screen.Add(">");
            return screen.ToArray();
        }

        /// <summary>
        /// Pads a field with spaces, or cuts it, to the width that the screen gives it.
        /// </summary>
        private static string Fit(string field, int width)
        {
            return field.PadRight(width).Substring(0, width);
        }

        private string[] Resend(bool commandOfThisSystem)
        {
            if (!commandOfThisSystem)
            {
                return new[] { "ERR: FORMAT" };
            }
            if (shown == null)
            {
                return new[] { "ITEM NOT AVAILABLE" };
            }
            return new[] { downPrinters.Contains(shown[4]) ? "PRINTER NOT AVAILABLE" : "TRANSMISSION INITIATED" };
        }
    }
}

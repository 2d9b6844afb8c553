using System;

namespace SELTEVIA.Hsms.Logs
{
    /// <summary>
    /// Where one of the driver's rolling logs goes and how long it is kept.
    /// </summary>
    [Serializable]
    public class LogParameters
    {
        public LogParameters()
        {
            Name = string.Empty;
            Path = "Log";
            BackupDays = 30;
            Enabled = true;
        }

        public string Name { get; set; }
        public string Path { get; set; }
        public int BackupDays { get; set; }
        public bool Enabled { get; set; }
    }
}

/*
 * Appends timestamped text lines to a log file in a Log folder under the application's startup
 * directory. setlogfile opens the file, and addLog opens one on demand, named from the current
 * time, if none is open. m_ok records whether a stream is open; Closefs resets it. With debug off,
 * setlogfile does nothing, so no file gets opened.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace VELLAVO.Class
{
    public class TLog
    {
        #region "Initial"
        private string logpath = @"\Log";

        private string logfilename;
        private FileStream fs;
        private StreamWriter sw;

        private bool m_ok = false;
        private bool m_debug = true;

        public TLog()
        {
            // Turns the relative "\Log" into a folder beside the executable and creates it before
            // any file is opened there.
            logpath = Application.StartupPath + logpath;
            if (!Directory.Exists(logpath))
                Directory.CreateDirectory(logpath);
        }

        ~TLog()
        {
            Closefs();
        }

        public bool debug
        {
            get { return m_debug; }
            set { m_debug = value; }
        }
        #endregion

        #region "File"
        /// <summary>
        /// Builds the file name from hour, minute and millisecond only; for example, 09:05 and 7 ms
        /// gives "Log0905007.log". There is no date or seconds, so the same name can recur.
        /// </summary>
        private string GetLogPath()
        {
            return logpath + @"\Log" +
                string.Format("{0,2:00}", DateTime.Now.Hour) +
                string.Format("{0,2:00}", DateTime.Now.Minute) +
                string.Format("{0,3:000}", DateTime.Now.Millisecond)
                +
                ".log";
        }

        public void setlogfile(string filename)
        {
            // Debug off only prevents opening a file: a stream that is already open stays open and
            // addLog keeps writing to it.
            if (!m_debug) return;

            try
            {
                if (filename.Trim() != "")
                    logfilename = filename;
                else
                    logfilename = GetLogPath();

                Closefs();
                // OpenOrCreate keeps any existing content of a reused name; addLog seeks to the
                // end before each write, so new lines append.
                fs = new FileStream(logfilename, FileMode.OpenOrCreate);
                sw = new StreamWriter(fs);

                m_ok = true;
            }
            catch
            {
                m_ok = false;
            }
        }

        public void addLog(string msg)
        {
            // Opens a file on demand with a time-based name; if opening fails or debug is off,
            // m_ok stays false and the message is dropped.
            if (!m_ok) setlogfile("");
            if (!m_ok) return;
            fs.Seek(0, SeekOrigin.End);

            try
            {
                msg = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString() + ":" + msg;
                sw.WriteLine(msg);
                sw.Flush();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes each byte as unpadded lowercase hex; for example, 10 becomes " a" and 255 becomes
        /// " ff".
        /// </summary>
        public void addLogBuf(Byte[] buf)
        {
            string s = "";
            for (int i = 0; i < buf.Length; i++)
            {
                s += " " + Convert.ToString(buf[i], 16);
            }
            addLog(s);
        }

        /// <summary>
        /// Logs only the first datalen bytes, as two-digit uppercase hex such as "0A", under an
        /// HHmmssfff stamp; the extra "\r\n" leaves a blank line after each entry.
        /// </summary>
        public void addLog(string msg, Byte[] buf, int datalen)
        {
            if (!m_ok) setlogfile("");
            if (!m_ok) return;
            fs.Seek(0, SeekOrigin.End);

            try
            {
                string ss = string.Empty;
                for (int i = 0; i < datalen; i++)
                    ss += buf[i].ToString("X2") + " ";

                string nstr = string.Format("{0,2:00}", DateTime.Now.Hour) +
                    string.Format("{0,2:00}", DateTime.Now.Minute) +
                    string.Format("{0,2:00}", DateTime.Now.Second) +
                    string.Format("{0,3:000}", DateTime.Now.Millisecond);

                sw.WriteLine(nstr + ":" + msg + " " + ss + "\r\n");
                sw.Flush();
            }
            catch
            {
            }
        }

        public void Closefs()
        {
            // Only closes when m_ok is set; because setlogfile("") then builds a new time-based
            // name, the next addLog after this opens a fresh file.
            if (m_ok) fs.Close();
            m_ok = false;
        }
        #endregion
    }
}

/*
 * Wraps each device behind a native handle from QuanotraLs2Dll and keeps a list of such devices.
 * The devicesitem constructor registers a machine id with _AddDevice and keeps the handle. Its
 * methods store connection settings and forward each upload, download, backup, clear and connect
 * call to the matching native function with that handle, most of them marking the item dtoUseing
 * first. open passes the settings and three callbacks to _Config; Connection then parses a
 * comma-separated status string into DeviceInfo. devices builds its items from a DataSet and finds
 * them by handle or machine id, so callbacks can update error, progress and final status; Ping
 * reuses a single item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace VELLAVO.Class
{
    public class devicesitem
    {
        /// <summary>
        /// Filled by Connection from the device's status string. Assign does not copy it.
        /// </summary>
        private MachineItem deviceinfo = new MachineItem();

        /// <summary>
        /// These are defaults only. The constructor does not set them, so Adddevice and Ping assign
        /// them after construction.
        /// </summary>
        private string machineid = "0";
        private string host = "";
        private int port = 5002;
        private int baudrate = 115200;
        private string comname = "com1";
        /// <summary>
        /// errorid, position and max are written through their properties by devices.SetError and
        /// SetProgress. status is written by the transfer wrappers, by open and by Setstatus.
        /// </summary>
        private int errorid = 0;
        private int position = 0;
        private int max = 0;
        private devicestatusoption status = devicestatusoption.dtoNULL;
        private deviceoption mode = deviceoption.doUDP;
        /// <summary>
        /// Native handle returned by _AddDevice. Every native call below passes it, and
        /// devices.IndexOf(uint) matches callbacks against it.
        /// </summary>
        private uint ihandle = 0;
        private uint id = 0;
        private string transactfile1 = "";
        private string transactfile2 = "";
        private string transactfile3 = "";
        /// <summary>
        /// Carried with the item and copied by Assign. Ping sets the command to COPRING and the
        /// three files to empty strings.
        /// </summary>
        private QuanotraLs2Dll.tcmdname command;
        private string caption = "";
        private int labelindex = 0;

        //实例化设备
        public devicesitem(string machineid)
        {
            // Registers the id with the native side and keeps the handle. The machineid field
            // still holds its default "0" until MachineId is set.
            ihandle = QuanotraLs2Dll._AddDevice(machineid);
        }

        public int LabelIndex
        {
            get { return labelindex; }
            set { labelindex = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Copies settings, command, files, label index and caption from e. It resets error,
        /// progress and status to their starting values. It keeps this item's own handle, id and
        /// DeviceInfo, so the copy still uses its own native registration.
        /// </summary>
        public void Assign(devicesitem e)
        {
            this.machineid = e.MachineId;
            this.host = e.Host;
            this.port = e.Port;
            this.baudrate = e.BaudRate;
            this.comname = e.CommName;
            this.errorid = 0;
            this.position = 0;
            this.max = 0;
            this.status = devicestatusoption.dtoNULL;
            this.mode = e.Mode;
            this.command = e.Command;
            this.transactfile1 = e.Transactfile1;
            this.transactfile2 = e.Transactfile2;
            this.transactfile3 = e.Transactfile3;
            this.labelindex = e.LabelIndex;
            this.caption = e.Caption;
        }

        public MachineItem DeviceInfo
        {
            get { return deviceinfo; }
        }

        /// <summary>
        /// id is separate from the native handle; Assign does not copy it.
        /// </summary>
        public uint ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Most wrappers below follow one pattern: mark the item dtoUseing, call the matching
        /// native function with the handle and file, and return its bool. The status stays
        /// dtoUseing until something such as devices.Setstatus sets OK or Fail.
        /// </summary>
        public bool UploadSystem(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadSystem(ihandle, filename);
        }

        public bool UploadCustomBarcode(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadCustomBarcode(ihandle, filename);
        }

        public bool UploadIngredients(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadIngredients(ihandle, filename);
        }

        public bool UploadHotkey(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadHotkey(ihandle, filename);
        }

        public bool UploadTextmessage(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadTextmessage(ihandle, filename);
        }

        public bool UploadSalemessage(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadSalemessage(ihandle, filename);
        }

        public bool UploadTaretbl(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadTaretbl(ihandle, filename);
        }

        public bool UploadTraceability(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadTraceability(ihandle, filename);
        }

        public bool UploadOrigin(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadOrigin(ihandle, filename);
        }

        public bool UploadCuttinghall(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadCuttinghall(ihandle, filename);
        }

        public bool UploadSlaughterHouse(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadSlaughterHouse(ihandle, filename);
        }

        public bool UploadCountry(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadCountry(ihandle, filename);
        }

        public bool UploadGroup(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadGroup(ihandle, filename);
        }

        public bool UploadDepartment(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadDepartment(ihandle, filename);
        }

        public bool UploadDiscount(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadDiscount(ihandle, filename);
        }

        public bool UploadPLUData(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadPLUData(ihandle, filename);
        }

        public bool UploadNutrition(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadNutrition(ihandle, filename);
        }

        public bool UploadNutritionInfo(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadNutritionInfo(ihandle, filename);
        }

        /// <summary>
        /// Uses _LP1_SCALE_UPLOAD, following the same busy-then-call pattern as the other uploads.
        /// </summary>
        public bool LP1_UploadScale(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._LP1_SCALE_UPLOAD(ihandle, filename);
        }

        public bool UploadLabAd(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadLabAd(ihandle, filename);
        }

        public bool UploadHead(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadHead(ihandle, filename);
        }

        public bool UploadFoot(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._UploadFoot(ihandle, filename);
        }

        /// <summary>
        /// D_DownCheckScale selects the check call. Any other cmd value runs the normal download
        /// with the same file.
        /// </summary>
        public bool DownloadLP1Config(string filename, QuanotraLs2Dll.tcmdname cmd)
        {
            status = devicestatusoption.dtoUseing;
            if (cmd == QuanotraLs2Dll.tcmdname.D_DownCheckScale)
            {
                return QuanotraLs2Dll._LP1_SCALE_CHECK(ihandle, filename);
            }
            else
            {
                return QuanotraLs2Dll._LP1_SCALE_DOWNLOAD(ihandle, filename);
            }
        }

        public bool DownloadChinaTrace(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._Download_Ch_Trace(ihandle, filename);
        }


        public bool DownloadChinaBusent(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._Download_Ch_Busent(ihandle, filename);
        }

        public bool DownloadChinaMarket(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._Download_Ch_Market(ihandle, filename);
        }

        /// <summary>
        /// Builds a text file with a fixed header followed by the image bytes in Base64, gzips it,
        /// and sends the .gz through Download(cmd, …). Returns false when the source file is
        /// missing or when the compression branch is skipped.
        /// </summary>
        public bool DownLoadPicture(string filename, QuanotraLs2Dll.tcmdname cmd, string picid, string piccaption)
        {
            status = devicestatusoption.dtoUseing;
                //转换文件
                string strContent = "";
                //读文件
                if (File.Exists(filename))
                {
                    // The bitmap is opened only to read its size and is disposed at once, before
                    // the file is opened again for reading below.
                    Bitmap bitmap = new Bitmap(filename);
                    string strWidth = bitmap.Width.ToString();
                    string strHeight = bitmap.Height.ToString();
                    bitmap.Dispose();

                    // Header fields are written as Default-encoding text, padded with zero bytes
                    // to a minimum width: id 4, caption 32, width 2, height 2. For picid "7",
                    // width 640 and height 9, this gives "7" plus 3 zeros, the caption, "640" with
                    // no padding, then "9" plus 1 zero. Longer values are appended whole.
                    byte[] bytId = Encoding.Default.GetBytes(picid);
                    strContent = strContent + Encoding.Default.GetString(bytId, 0, bytId.Length);
                    if (bytId.Length < 4)
                    {
                        byte[] padding = new byte[4 - bytId.Length];
                        strContent =  strContent + Encoding.Default.GetString(padding, 0, 4 - bytId.Length);
                    }
                    byte[] bytIdCaption = Encoding.Default.GetBytes(piccaption);
                    strContent = strContent + Encoding.Default.GetString(bytIdCaption, 0, bytIdCaption.Length);
                    if (bytIdCaption.Length < 32)
                    {
                        byte[] padding = new byte[32 - bytIdCaption.Length];
                        strContent =  strContent + Encoding.Default.GetString(padding, 0, 32 - bytIdCaption.Length);
                    }
                    byte[] bytWidth = Encoding.Default.GetBytes(strWidth);
                    strContent = strContent + Encoding.Default.GetString(bytWidth, 0, bytWidth.Length);
                    if (bytWidth.Length < 2)
                    {
                        byte[] padding = new byte[2 - bytWidth.Length];
                        strContent =  strContent + Encoding.Default.GetString(padding, 0, 2 - bytWidth.Length);
                    }
                    byte[] bytHeight = Encoding.Default.GetBytes(strHeight);
                    strContent = strContent + Encoding.Default.GetString(bytHeight, 0, bytHeight.Length);
                    if (bytHeight.Length < 2)
                    {
                        byte[] padding = new byte[2 - bytHeight.Length];
                        strContent =  strContent + Encoding.Default.GetString(padding, 0, 2 - bytHeight.Length);
                    }

                    // A fixed run of 216 zero bytes closes the header before the image data.
                    byte[] Reserved = new byte[216];
                    strContent = strContent + Encoding.Default.GetString(Reserved, 0, 216);

                    FileStream fs = new FileStream(filename, FileMode.Open,FileAccess.Read);
                    Int32 flen;
                    
                    try
                    {
                        // The whole image is read into a buffer the size of the file and appended
                        // as Base64 text after the header.
                        flen = (int)fs.Length;
                        
                        byte[] bb = new byte[flen];
                        fs.Read(bb, 0, flen);
                        strContent = strContent + Convert.ToBase64String(bb, 0, flen).Trim();
                    }
                    finally
                    {
                        if (fs != null) fs.Dispose();
                    }
                    //写PIC文件
                    string[] splitPic = piccaption.Split('.');
                    // The temporary name is the caption up to its first '.', placed in
                    // picture\data under the executable's folder, so "logo.bmp" becomes
                    // …\picture\data\logo. FileMode.Create replaces any earlier file with that
                    // name.
                    string tempPicFileName = Application.StartupPath + "\\picture\\data\\" + splitPic[0];
                    using (FileStream fsWrite = new FileStream(tempPicFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        using (StreamWriter wr = new StreamWriter(fsWrite, Encoding.Default))
                        {
                            // WriteLine adds a line break after the Base64 text, so it is part of
                            // the file that gets compressed.
                            wr.WriteLine(strContent);
                                
                        }
                    }
                    // 压缩PIC为GZ 文件
                    FileInfo fileToCompress = new FileInfo(tempPicFileName);
                    using (FileStream originalFileStream = fileToCompress.OpenRead())
                    {
                        // Compression runs only if the temporary file is not hidden and its
                        // extension is not .gz. Otherwise the method falls through to return
                        // false.
                        if ((File.GetAttributes(fileToCompress.FullName) & FileAttributes.Hidden) != FileAttributes.Hidden & fileToCompress.Extension != ".gz")
                        {
                            using (FileStream compressedFileStream = File.Create(fileToCompress.FullName + ".gz"))
                            {
                                using (System.IO.Compression.GZipStream compressionStream = new System.IO.Compression.GZipStream(compressedFileStream, System.IO.Compression.CompressionMode.Compress))
                                {
                                    // filename is reused to hold the .gz path that is sent to the
                                    // device.
                                    filename = fileToCompress.FullName + ".gz";
                                    originalFileStream.CopyTo(compressionStream);
                                    // Closing the GZip stream before Download writes the final
                                    // gzip data and closes the underlying file, so the file passed
                                    // on is a complete .gz.
                                    compressionStream.Close();
                                    return Download(cmd, filename);
                                }
                            }
                        }
                    }
                return false; 
                }
                else return false;
        }


        /// <summary>
        /// Sends filename with the given command code. DownLoadPicture also routes its compressed
        /// file through here.
        /// </summary>
        public bool Download(QuanotraLs2Dll.tcmdname cmd, string filename)
        {
            status = devicestatusoption.dtoUseing;
            if (QuanotraLs2Dll._Download(ihandle, cmd, filename) == true)
            {
                return true;
            }
            else
                return false;
        }

        public bool BackUp(string filename)
        {
            status = devicestatusoption.dtoUseing;
            if (QuanotraLs2Dll._BackUp(ihandle, filename) == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// index is passed to the native call unchanged, together with the file.
        /// </summary>
        public bool DownloadLabelFormat(int index, string filename)
        {
            status = devicestatusoption.dtoUseing;
            if (QuanotraLs2Dll._DownloadLabelFormat(ihandle, index, filename) == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This and the next two label-map calls differ only in which native function they reach
        /// with the same index and file.
        /// </summary>
        public bool DownloadLabelBakMap(int index, string filename)
        {
            status = devicestatusoption.dtoUseing;
            if (QuanotraLs2Dll._DownloadLabelBakMap(ihandle, index, filename) == true)
                return true;
            else
                return false;
        }

        public bool DownloadLabelBakMapData(int index, string filename)
        {
            status = devicestatusoption.dtoUseing;
            if (QuanotraLs2Dll._DownloadLabelBakMapData(ihandle, index, filename) == true)
                return true;
            else
                return false;
        }

        public bool UploadLabelBakMapData(int index, string filename)
        {
            status = devicestatusoption.dtoUseing;
            if (QuanotraLs2Dll._UploadLabelBakMapData(ihandle, index, filename) == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the native result as a managed string read from an ANSI C string pointer, and
        /// marks the item busy like the other transfers.
        /// </summary>
        public string UploadLabelMap()
        {
            status = devicestatusoption.dtoUseing;
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(QuanotraLs2Dll._UploadLabelMap(ihandle));
        }

        public bool DownloadAdvertising(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadAdvertising(ihandle, filename);
        }

        public bool DownloadSystem(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadSystem(ihandle, filename);
        }

        public bool DownloadCustomBarcode(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadCustomBarcode(ihandle, filename);
        }

        public bool DownloadIngredients(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadIngredients(ihandle, filename);
        }

        public bool DownloadHotkey(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadHotkey(ihandle, filename);
        }

        public bool DownloadTextmessage(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadTextmessage(ihandle, filename);
        }

        public bool DownloadSalemessage(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadSalemessage(ihandle, filename);
        }

        public bool DownloadTaretbl(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadTaretbl(ihandle, filename);
        }

        public bool DownloadTraceability(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadTraceability(ihandle, filename);
        }

        public bool DownloadOrigin(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadOrigin(ihandle, filename);
        }

        public bool DownloadCuttinghall(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadCuttinghall(ihandle, filename);
        }

        public bool DownloadSlaughterHouse(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadSlaughterHouse(ihandle, filename);
        }

        public bool DownloadCountry(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadCountry(ihandle, filename);
        }

        public bool DownloadLabelAd(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadLabelAd(ihandle, filename);
        }

        public bool DownloadHead(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadHead(ihandle, filename);
        }

        public bool DownloadFoot(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadFoot(ihandle, filename);
        }

        public bool DownloadGroup(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadGroup(ihandle, filename);
        }

        public bool DownloadDepartment(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadDepartment(ihandle, filename);
        }
        
        public bool DownloadDiscount(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadDiscount(ihandle, filename);
        }

        public bool DownloadWeightUnit(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadWeightUnit(ihandle, filename);
        }

        public bool DownloadPLUData(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadPLUData(ihandle, filename);
        }

        /// <summary>
        /// The native call receives the Image folder under the executable's directory, with a
        /// trailing backslash.
        /// </summary>
        public bool DownloadImageDir(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadImageDir(ihandle, System.Windows.Forms.Application.StartupPath + "\\Image\\");
        }


        public bool DownloadNutritionInfo(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadNutritionInfo(ihandle, filename);
        }

        public bool DownloadNutrition(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadNutrition(ihandle, filename);
        }
        public bool Downloadprogramme(string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._Downloadprogramme(ihandle, filename);
        }

        /// <summary>
        /// Forwards three file paths in one native call, in the order totalfile, itemfile, payfile.
        /// </summary>
        public bool UploadAccount(string totalfile, string itemfile, string payfile)
        {
            status = devicestatusoption.dtoUseing;
            if (QuanotraLs2Dll._UploadAccount(ihandle, totalfile, itemfile, payfile))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The clear calls take no file. They mark the item busy and return the native result.
        /// </summary>
        public bool ClearPLUData()
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._ClearPLUData(ihandle);
        }

        public bool ClearMessageData()
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._ClearMessageData(ihandle);
        }

        public bool DownloadFont(QuanotraLs2Dll.tcmdname cmd, string filename)
        {
            status = devicestatusoption.dtoUseing;
            return QuanotraLs2Dll._DownloadFont(ihandle, cmd, filename);
        }

        //取消
        public void Cancel()
        {
            // Unlike the other calls, this one leaves status unchanged.
            QuanotraLs2Dll._Cancel(ihandle);
        }

        //连接电子秤
        public bool Connection()
        {
            // On success it queries _GetStatusInfo and parses the result. On failure it returns
            // false and leaves the status at dtoUseing.
            status = devicestatusoption.dtoUseing;
            if (QuanotraLs2Dll._Connection(ihandle))
            {
                string statusinfo = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(QuanotraLs2Dll._GetStatusInfo(ihandle));
                string[] s;
                // Five commas are appended so that s[0] to s[5] always exist even when fewer
                // fields arrive. For example, "A,B,C" splits into eight parts, with s[3] to s[7]
                // empty.
                s = (statusinfo + ",,,,,").Split(',');
                int temperpos = 0;
                int countrytype = 0;
                try
                {
                    // A missing or non-numeric field makes Convert.ToInt32 throw, and the catch
                    // turns it into 0. For "A,B,C", s[5] is "", so temperpos becomes 0.
                    temperpos = Convert.ToInt32(s[5], 10);
                }
                catch
                {
                    temperpos = 0;
                }
                try
                {
                    countrytype = Convert.ToInt32(s[3], 10);
                }
                catch
                {
                    countrytype = 0;
                }
                // Fields 0, 1, 2 and 4 are passed as strings; fields 3 and 5 are passed as the
                // parsed numbers.
                deviceinfo.Machineexecute(s[0], s[1], s[2], countrytype, s[4], temperpos, temperpos, deviceoption.doUDP, "");

                return true;
            }
            else
                return false;
        }

        //通过IP地址/com与设备连接
        public void open(bkOnprogress bkprogress, bkOnerror bkerror, bkOncomplete bkcomplete)
        {
            // Resets the status and hands the stored settings and the three callbacks to _Config
            // for this handle. Ping calls this with null callbacks just before Connection.
            status = devicestatusoption.dtoNULL;
            QuanotraLs2Dll._Config(ihandle, host, comname, machineid, baudrate, (int)mode, bkprogress, bkerror, bkcomplete);
        }

        public string CommName
        {
            get { return comname; }
            set { comname = value; }
        }

        public int BaudRate
        {
            get { return baudrate; }
            set { baudrate = value; }
        }


        public string MachineId
        {
            get { return machineid; }
            set { machineid = value; }
        }


        public string Host
        {
            get { return host; }
            set { host = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public int ErrorId
        {
            get { return errorid; }
            set { errorid = value; }
        }

        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        public int Max
        {
            get { return max; }
            set { max = value; }
        }

        /// <summary>
        /// The public setter lets devices.Setstatus move the item to OK or Fail.
        /// </summary>
        public devicestatusoption Status
        {
            get { return status; }
            set { status = value; }
        }
        
        /// <summary>
        /// Read-only, because the handle is fixed at construction.
        /// </summary>
        public uint Handle
        {
            get { return ihandle; }            
        }
        
        public deviceoption Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public string Transactfile1
        {
            get { return transactfile1; }
            set { transactfile1 = value; }
        }

        public string Transactfile2
        {
            get { return transactfile2; }
            set { transactfile2 = value; }
        }

        public string Transactfile3
        {
            get { return transactfile3; }
            set { transactfile3 = value; }
        }

        public QuanotraLs2Dll.tcmdname Command
        {
            get { return command; }
            set { command = value; }
        }

        /// <summary>
        /// Asks the native side whether this machine id is known; the check uses machineid, not the
        /// handle.
        /// </summary>
        public bool IsUse
        { 
            get { return QuanotraLs2Dll._IndexOf(machineid);}
        }
    }

    /// <summary>
    /// A list of devicesitem objects with lookups by native handle, by machine id and by a busy COM
    /// port.
    /// </summary>
    public class devices : List<devicesitem>
    {
        /// <summary>
        /// A single item kept for Ping and reused on every call, so one native registration serves
        /// all pings.
        /// </summary>
        private devicesitem newitem = new devicesitem("1234");

        /// <summary>
        /// Counts the items still marked dtoUseing, that is, items that started a call and have not
        /// yet been set to OK or Fail.
        /// </summary>
        public int UseCnt
        {
            get { 
                int cnt=0;
                for (int i=0;i<this.Count;i++)
                {
                    if (this[i].Status == devicestatusoption.dtoUseing)
                    { cnt = cnt + 1; }
                }
                return cnt;
            }
        }

        /// <summary>
        /// SetError, SetProgress and Setstatus take the handle reported to them, update the
        /// matching item and return it. They return null and change nothing when no listed item has
        /// that handle, as with the Ping item, which Ping does not add to the list.
        /// </summary>
        public devicesitem SetError(uint handle, int errid)
        {
            devicesitem item = this.IndexOf(handle);
            if (item != null)
                item.ErrorId = errid;
            return item;
        }

        public devicesitem SetProgress(uint handle, int position, int max)
        {
            devicesitem item = this.IndexOf(handle);
            if (item != null)
            {
                item.Position = position;
                item.Max = max;
            }
            return item;
        }

        /// <summary>
        /// true maps to dtoOK and false to dtoFail, ending the dtoUseing state set by the wrappers.
        /// </summary>
        public devicesitem Setstatus(uint handle, bool b)
        {
            devicesitem item = this.IndexOf(handle);
            if (item != null)
            {
                if (b)
                {
                    item.Status = devicestatusoption.dtoOK;
                }
                else
                {
                    item.Status = devicestatusoption.dtoFail;
                }
            }
            return item;
        }

        /// <summary>
        /// Each call constructs a new devicesitem, which registers machineid with the native side
        /// and gets a fresh handle. The settings are copied in afterwards.
        /// </summary>
        public void Adddevice(string machineid, string host, int port, int baudrate, string commname, deviceoption mode)
        {
            Class.devicesitem item = new Class.devicesitem(machineid);
            item.MachineId = machineid;
            item.Host = host;
            item.Port = port;
            item.BaudRate = baudrate;
            item.CommName = commname;
            item.Mode = mode;
            this.Add(item);
        }

        /// <summary>
        /// Linear scan that returns the first item with that handle.
        /// </summary>
        public devicesitem IndexOf(uint handle)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Handle == handle)
                { 
                    return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// True only when a dtoUseing item already uses that COM name. An idle item on the same
        /// port gives false.
        /// </summary>
        public bool IndexOfPortName(string portname)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Status == devicestatusoption.dtoUseing && this[i].CommName == portname)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Both sides are trimmed, so " 12 " matches "12". The first match is returned.
        /// </summary>
        public devicesitem IndexOf(string mc)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].MachineId.Trim() == mc.Trim())
                {
                    return this[i];
                }
            }
            return null;
        }


        /// <summary>
        /// Overwrites every setting of the shared item, opens it without callbacks and connects. On
        /// success it returns that same shared instance, so a later Ping changes what an earlier
        /// caller holds. The port is always 5002 and the machine id "1234".
        /// </summary>
        public devicesitem Ping(string host, string portname, int baudrate, deviceoption mode)
        {
            newitem.MachineId = "1234";
            newitem.Host = host;
            newitem.Port = 5002;
            newitem.BaudRate = baudrate;
            newitem.CommName = portname;
            newitem.Status = devicestatusoption.dtoNULL;
            newitem.Mode = mode;
            newitem.Command = QuanotraLs2Dll.tcmdname.COPRING;
            newitem.Transactfile1 = "";
            newitem.Transactfile2 = "";
            newitem.Transactfile3 = "";
            newitem.LabelIndex = 0;
            // The caption is looked up in Pub.systemstringdefine1 with the text "Ping...".
            newitem.Caption = Pub.systemstringdefine1.IndexOf("Ping...");
            newitem.open(null, null, null);
            if (newitem.Connection())
                return newitem;
            else
                return null;
        }

        /// <summary>
        /// Replaces the whole list with one item per row of the first table. Port and baudrate are
        /// parsed as base 10, and non-numeric text throws.
        /// </summary>
        public void loadDevice(System.Data.DataSet ds)
        {
            this.Clear();
            for (int r = 0; r < ds.Tables[0].Rows.Count; r++)
            {
                System.Data.DataRow dr = ds.Tables[0].Rows[r];

                string machineid = dr["machineid"].ToString();
                string host = dr["host"].ToString();
                int port = Convert.ToInt32(dr["port"].ToString(), 10);
                int baudrate = Convert.ToInt32(dr["baudrate"].ToString(), 10);
                string comname = dr["comname"].ToString();
                VELLAVO.Class.deviceoption m = VELLAVO.Class.deviceoption.doUDP;
                // Mode is compared in upper case, so "com" or "Com" selects doCOM. Any value other
                // than COM or UDP keeps the doUDP default.
                switch (dr["Mode"].ToString().ToUpper())
                {
                    case "COM":
                        m = VELLAVO.Class.deviceoption.doCOM;
                        break;
                    case "UDP":
                        m = VELLAVO.Class.deviceoption.doUDP;
                        break;
                }

                this.Adddevice(machineid, host, port, baudrate, comname, m);
            }
        }
    }
}

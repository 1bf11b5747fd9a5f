/*
 * Declares the P/Invoke entry points of a native library, together with the command codes it
 * accepts. A caller gets a UInt32 handle from _AddDevice for a machine id, binds link settings and
 * progress, error and completion callbacks to that handle through _Config, and then passes the
 * handle to the download, upload, clear and backup functions, each of which answers with a bool.
 * Some functions, such as _Multithread, _Detectenable and _ExportFileToXls, take no handle at all.
 * Every string crosses as ANSI because each import sets CharSet.Ansi.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VELLAVO.Class
{
    public class QuanotraLs2Dll
    {
        /// <summary>
        /// Every import resolves against this bare file name, so the DLL is located through the
        /// process's normal DLL search path when one of these functions is first called.
        /// </summary>
        private const string dllname = "QuanotraVELLAVO.dll";

        /// <summary>
        /// The two members take the implicit values 0 and 1; _Config receives its mode as a plain
        /// Int32, so passing a member there needs an explicit cast.
        /// </summary>
        public enum TCommunicationsMode
        {
            cmUDP,
            cmCOM
        }

        /// <summary>
        /// Only the numeric values reach native code, through the cmd parameters of _Download and
        /// _DownloadFont, because an enum marshals as its underlying int. The members from downPlu
        /// to COPRING have no explicit values and are numbered 0 to 55 in declaration order, so
        /// inserting or reordering one there shifts every later code.
        /// </summary>
        public enum tcmdname
        {
            downPlu, //=0
            downDiscount,//=1
            downDepart,//=2
            downGroup,//=3
            downCountry,//=4
            downSlaughterHouse,//=5
            downCuttinghall,//=6
            downOrigin,//=7
            downTraceability,//=8
            downTaretbl,//=9
            downSalemessage,//=10
            downTextmessage,//=11
            downHotkey,//=12
            downIngredients,//=13
            downCustomBarcode,//=14
            downSystemflag,//=15
            downNutrition,//=16
            ClearPLUData,//=17
            ClearMessageData,//=18
            downNutritionInfo, //=19
            D_DOWNLOADWEIGHTUNIT,//=20
            D_downloadAdvertising,//=21
            downLabAd,//=22
            downHead,//=23
            downFoot,//=24
            down_Ch_Busent,//=25
            down_Ch_Market,//=26
            down_Ch_Trace,//=27
            U_UploadLabAd,//=28
            U_UploadHead,//=29
            U_UploadFoot,//=30
            U_UploadSystem,//=31
            U_UploadCustomBarcode,//=32
            U_UploadIngredients,//=33
            U_UploadHotkey,//=34
            U_UploadTextmessage,//=35
            U_UploadSalemessage,//=36
            U_UploadTaretbl,//=37
            U_UploadTraceability,//=38
            U_UploadOrigin,//=39
            U_UploadCuttinghall,//=40
            U_UploadSlaughterHouse,//=41
            U_UploadCountry,//=42
            U_UploadGroup,//=43
            U_UploadDepartment,//=44
            U_UploadDiscount,//=45
            U_UploadPLUData,//=46
            U_UploadNutrition,//=47
            U_UploadNutritionInfo,//=48
            D_downloadLabelFormat,//=49
            D_downloadLabelBakMap,//=50
            D_downloadLabelBakMapData,//=51
            U_uploadLabelBakMapData,//=52
            U_UploadAccount,//=53
            C_BACKUP, //=54
            COPRING, //=55

            /// <summary>
            /// From here on, values are written in hex and the trailing comments give them in
            /// decimal; for example, 0x9901 = 0x99*256 + 1 = 39169. The block has gaps: it jumps
            /// from 0x9913 to 0x991A, from 0x991F to 0x9921 and from 0x9928 to 0x992A, and no
            /// member holds the skipped values.
            /// </summary>
            D_Font8x16 = 0x9901, //=39169
            D_Font8X24 = 0x9902,//=39170
            D_Font16x32 = 0x9903,//=39171
            D_ChinFont24x24 = 0x9904,//=39172
            D_ChinFont16x16 = 0x9905,//=39173
            D_Font24x16 = 0x9906,//=39174
            D_Font24x24 = 0x9907,//=39175
            D_Font16x24 = 0x9908,//=39176
            D_Font24x32 = 0x9909,//=39177
            D_Font12H36 = 0x990A,//=39178
            D_Font24x36All = 0x990B,//=39179
            D_NPYTBL = 0x990C,//=39180
            D_TWZYTBL = 0x990D,//=39181
            D_LcdLogo = 0x990E,//=39182
            D_Font12x24 = 0x990F,//=39183
            D_Font24x72 = 0x9910,//=39184
            D_Font8H16 = 0x9911,//=39185
            D_Font12H24 = 0x9912,//=39186
            D_Font8H24 = 0x9913,//=39187
            D_Font12L12 = 0x991A,//=39194
            D_Font12L8_1 = 0x991B,//=39195
            D_Font12L8_2 = 0x991C,//=39196
            D_Font5L5 = 0x991D,//=39197
            D_FontMAP = 0x991E,//=39198
            D_FontALL = 0x991F,//=39199
            D_Font8x16_Serif = 0x9921,//=39201
            D_Font8x24_Serif = 0x9922,//=39202
            D_Font16x32_Serif = 0x9923,//=39203
            D_Font16x32_Ex = 0x9924,//=39204
            D_Font24x16_Ex = 0x9925,//=39205
            D_Font16x24_Ex = 0x9926,//=39206
            D_Font24x32_Ex = 0x9927,//=39207
            D_Font12x24_Serif = 0x9928,//=39208
            D_Font8x16_BOLD = 0x992A,//=39210
            D_Font8X24_BOLD = 0x992B,//=39211
            D_Font16x32_BOLD = 0x992C,//=39212
            D_Font12x24_BOLD = 0x992D,//=39213
            D_Font24x16_BOLD = 0x992E,//=39214
            D_Font24x24_BOLD = 0x992F,//=39215
            HECR_D_ChinFont14x16 = 0x9930,//=39216
            HECR_D_Font7x16_Serif = 0x9931,//=39217
            D_Font24x72_BOLD = 0x9932,//=39218	
            /// <summary>
            /// Fixed at 0xFF = 255, which lies above the 0–55 block and below the 0x100 block, so
            /// it collides with neither.
            /// </summary>
            D_downloadprogramme = 0xFF, //=255

            /// <summary>
            /// These keep explicit values as well; D_DownPicture at 0x984E sits below the 0x9901
            /// block, so member order here does not follow numeric order.
            /// </summary>
            DU_NULL = 0x100,
            U_UploadScale = 0x101,
            D_DownCheckScale = 0x102,
            D_DownScale = 0x103,
            D_DownPicture = 0x984E,
        }

        /// <summary>
        /// Registers a device under its machine id and returns the UInt32 handle that every
        /// per-device call below takes as its first argument.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern UInt32 _AddDevice(string machineid);

        /// <summary>
        /// Takes a callback but no handle. The delegate passed in must stay referenced from managed
        /// code for as long as native code may call it; otherwise the garbage collector can reclaim
        /// it while the native side still holds its pointer.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern void _DeviceConfig(bkOnDevice bkondevice);

        /// <summary>
        /// Binds one handle to its link settings and three callbacks in a single call: both host
        /// and commname are passed, along with baudrate and mode. The progress, error and
        /// completion delegates must be kept alive in the same way as the one given to
        /// _DeviceConfig.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern void _Config(UInt32 handle,
            string host,
            string commname,
            string machineid,
            Int32 baudrate,
            Int32 mode,
            bkOnprogress bko,
            bkOnerror bkerror,
            bkOncomplete bkcomplete);

        // DOWNLOAD 功能
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Download(
            UInt32 handle,
            tcmdname cmd,
            string filename);

        /// <summary>
        /// Default P/Invoke marshalling sends this bool as a 4-byte Win32 BOOL, and every bool
        /// result in this class is read back the same way, with any nonzero value meaning true.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Multithread(
            bool mode);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Cancel(
            UInt32 handle);

        /// <summary>
        /// Takes the machine id string rather than a handle and returns only a bool, unlike
        /// ErrDefines.IndexOf, which returns a caption.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _IndexOf(
            string machineid);

        // VELLAVO 功能

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Downloadprogramme(
            UInt32 handle,
            string filename);

        /// <summary>
        /// Names three separate files in one call (totalfile, itemfile, payfile) instead of the
        /// single path the other upload functions take; tcmdname lists U_UploadAccount as 53.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadAccount(
            UInt32 handle,
            string totalfile,
            string itemfile,
            string payfile);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Connection(
            UInt32 handle);

        /// <summary>
        /// Like _Multithread, it takes no handle, so its switch is not tied to any registered
        /// device.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Detectenable(
            bool t);

        /// <summary>
        /// Has the same (handle, path) shape as the download calls; tcmdname also holds a C_BACKUP
        /// member with value 54.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _BackUp(UInt32 handle,
            string filename);

        #region "LP2 Download"
        /// <summary>
        /// The four label-map functions add an int index between the handle and the path; tcmdname
        /// numbers them D_downloadLabelFormat 49, D_downloadLabelBakMap 50,
        /// D_downloadLabelBakMapData 51 and U_uploadLabelBakMapData 52.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadLabelFormat(UInt32 handle,
            int index,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadLabelBakMap(UInt32 handle,
            int index,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadLabelBakMapData(UInt32 handle,
            int index,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadLabelBakMapData(UInt32 handle,
            int index,
            string filename);

        /// <summary>
        /// Returns a raw native pointer rather than a marshalled string or array, so the caller
        /// must copy the data out with Marshal methods; this declaration says nothing about who
        /// frees that memory or how long it stays valid.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern IntPtr _UploadLabelMap(
            UInt32 handle);
        #endregion

        #region "Download"
        /// <summary>
        /// Each function in this region pairs one table with one file: it takes the handle from
        /// _AddDevice and a path, and returns whatever bool the native function reports.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadSystem(
           UInt32 handle,
           string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadCustomBarcode(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadIngredients(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadHotkey(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadTextmessage(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadSalemessage(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadTaretbl(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadTraceability(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadOrigin(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadCuttinghall(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadSlaughterHouse(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadCountry(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadGroup(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadDepartment(
            UInt32 handle,
            string filename);

        /// <summary>
        /// tcmdname lists this table as D_DOWNLOADWEIGHTUNIT (20); the upload region has no
        /// weight-unit counterpart.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadWeightUnit(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadDiscount(
            UInt32 handle,
            string filename);


        /// <summary>
        /// tcmdname gives this table two codes: downPlu (0) for download and U_UploadPLUData (46)
        /// for upload, matching _DownloadPLUData and _UploadPLUData.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadPLUData(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadNutrition(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadNutritionInfo(
            UInt32 handle,
            string filename);


        /// <summary>
        /// Corresponds to D_downloadAdvertising (21), which is a separate code from downLabAd (22)
        /// used for _DownloadLabelAd.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadAdvertising(
            UInt32 handle,
            string filename);

        /// <summary>
        /// Takes a directory name rather than a single file, unlike the other functions in this
        /// region.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadImageDir(
            UInt32 handle,
            string DirName);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadLabelAd(
            UInt32 handle,
            string filename);


        /// <summary>
        /// Head and foot each have a download code (downHead 23, downFoot 24) and an upload code
        /// (U_UploadHead 29, U_UploadFoot 30).
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadHead(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadFoot(
            UInt32 handle,
            string filename);
        #endregion

        #region "Clear"
        /// <summary>
        /// The two clear functions take only a handle and no file; tcmdname holds ClearPLUData (17)
        /// and ClearMessageData (18).
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _ClearPLUData(
            UInt32 handle);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _ClearMessageData(
             UInt32 handle);
        #endregion


        /// <summary>
        /// Unlike the per-table functions, this one also takes a tcmdname code; the enum's 0x99xx
        /// block, from 0x9901 to 0x9932, is made up mostly of font-named members.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _DownloadFont(
            UInt32 handle,
            tcmdname cmd,
            string filename);

        /// <summary>
        /// The four _Ch_ functions keep the (handle, path) shape; tcmdname numbers down_Ch_Busent,
        /// down_Ch_Market and down_Ch_Trace as 25, 26 and 27.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Download_Ch_Origin(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Download_Ch_Trace(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Download_Ch_Market(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _Download_Ch_Busent(
            UInt32 handle,
            string filename);

        /// <summary>
        /// Like _UploadLabelMap, it returns a raw IntPtr, so reading the status means copying from
        /// native memory on the caller's side.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern IntPtr _GetStatusInfo(
            UInt32 handle);

        #region "Upload"
        /// <summary>
        /// Mirrors most of the download region in name and signature, with a handle and a path
        /// each; weight unit and advertising have no upload function here.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadSystem(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadCustomBarcode(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadIngredients(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadHotkey(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadTextmessage(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadSalemessage(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadTaretbl(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadTraceability(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadOrigin(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadCuttinghall(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadSlaughterHouse(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadCountry(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadGroup(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadDepartment(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadDiscount(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadPLUData(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadNutrition(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadNutritionInfo(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadImageDir(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadLabAd(
            UInt32 handle,
            string filename);


        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadHead(
            UInt32 handle,
            string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _UploadFoot(
            UInt32 handle,
            string filename);
        #endregion

        /// <summary>
        /// These three scale functions sit outside the regions; tcmdname gives U_UploadScale,
        /// D_DownCheckScale and D_DownScale the fixed values 0x101, 0x102 and 0x103.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _LP1_SCALE_UPLOAD(
           UInt32 handle,
           string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _LP1_SCALE_CHECK(
           UInt32 handle,
           string filename);

        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _LP1_SCALE_DOWNLOAD(
           UInt32 handle,
           string filename);

        /// <summary>
        /// Takes only a path and no handle argument.
        /// </summary>
        [DllImport(dllname, CharSet = CharSet.Ansi)]
        public static extern bool _ExportFileToXls(string filename);
    }
}

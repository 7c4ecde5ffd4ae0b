/*
 * Holds the album tool's process-wide state and helpers in static members. InitSkin runs once at
 * startup. It turns colors from a skin ini file into application brush resources, builds site
 * addresses from app.ini, and loads proxy settings from temp.ini, decrypting the stored password.
 * CreateWebClient later turns those proxy values into a WebProxy. The material folders come lazily
 * from app.ini, and AppGuidDic is stored there as "key|value" lines. ToColor turns hex ARGB text
 * into a Color, and IISDataItem parses one pipe-separated record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Net;
using System.Management;
using System.Windows.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Net.NetworkInformation;

namespace Drabenex.Course.CoursePictureAlbum
{
    // 用户自定义的类型
    public static class AppUtil
    {
        /// <summary>
        /// Updated by MaterialMainWindow each time it switches between maximized and normal size.
        /// </summary>
        public static double AppWidth;//程序窗体宽度
        public static double AppHeight;//程序窗体高度

        /// <summary>
        /// Set in App.OnStartup: true when the command-line width exceeds the height, and also true
        /// when no arguments are given.
        /// </summary>
        public static bool IsHorizontal = false;
        /// <summary>
        /// Kept as the raw text split from the command line; App.OnStartup converts them to
        /// integers only to compare them.
        /// </summary>
        public static string PageWidth = "";
        public static string PageHeight = "";
        public static string ToolName = "Professional";

        /// <summary>
        /// Filled from GuidDic.info by LoadGuidDic and written back by SaveGuidDic; keys must be
        /// unique because loading uses Add.
        /// </summary>
        public static Dictionary<string, string> AppGuidDic = new Dictionary<string, string>();
        public static string _Owner = "";

        public static string _AppRemoteServe = "";
        public static string AppRemoteServe;

        private static string _PicUrl;
        public static string PicUrl
        {
            get { return AppUtil._PicUrl; }
            set { AppUtil._PicUrl = value; }
        }
        private static string _WwwUrl;
        public static string WwwUrl
        {
            get { return AppUtil._WwwUrl; }
            set { AppUtil._WwwUrl = value; }
        }

        /// <summary>
        /// Declared above the folder fields further down, so it is already set when their
        /// initializers read AppoobImagePath during type initialization.
        /// </summary>
        public static string AppIniPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Ke\\app.ini";
        public static string _AppoobImagePath = "";

        public static string ConfigFileAddress
        {
            get
            {
                string fileAddress = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Ke\\";
                return fileAddress;
            }
        }

        /// <summary>
        /// Reads the skin file two directory levels above the application base directory. Each
        /// color is stored as a SolidColorBrush under a resource key that often differs from its
        /// ini key, so XAML must use the resource name. ToColor throws for text that is not
        /// hexadecimal, including an empty string.
        /// </summary>
        public static void InitSkin()
        {
            DirectoryInfo binDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            string path = binDir.Parent.Parent.FullName + "\\skin\\default.ini";
            IniReader iniFile = new IniReader(path);

            string DefaultColor1 = iniFile.IniReadValue("Button", "DefaultColor1");
            System.Windows.Application.Current.Resources["DefaultColor1"] = new SolidColorBrush(ToColor(DefaultColor1));
            string DefaultColor2 = iniFile.IniReadValue("Button", "DefaultColor2");
            System.Windows.Application.Current.Resources["DefaultColor2"] = new SolidColorBrush(ToColor(DefaultColor2));

            string FrameColor = iniFile.IniReadValue("MainForm", "FrameColor");
            System.Windows.Application.Current.Resources["FrameColor"] = new SolidColorBrush(ToColor(FrameColor));
            string TopBGColor = iniFile.IniReadValue("MainForm", "TopBGColor");
            System.Windows.Application.Current.Resources["TopBGColor"] = new SolidColorBrush(ToColor(TopBGColor));

            // The same Button/SupportColor1 entry feeds both TopXXColor1 and XXBackColor1.
            string TopXXColor1 = iniFile.IniReadValue("Button", "SupportColor1");
            System.Windows.Application.Current.Resources["TopXXColor1"] = new SolidColorBrush(ToColor(TopXXColor1));
            string TopXXColor2 = iniFile.IniReadValue("TopTab", "FontColor");
            System.Windows.Application.Current.Resources["TopXXColor2"] = new SolidColorBrush(ToColor(TopXXColor2));
            string LeftXXBackColor1 = iniFile.IniReadValue("Button", "SupportColor1");
            System.Windows.Application.Current.Resources["XXBackColor1"] = new SolidColorBrush(ToColor(LeftXXBackColor1));

            string BGColor = iniFile.IniReadValue("ScrollBar", "BGColor");
            System.Windows.Application.Current.Resources["BGColor"] = new SolidColorBrush(ToColor(BGColor));
            string FrontColor1 = iniFile.IniReadValue("ScrollBar", "FrontColor1");
            System.Windows.Application.Current.Resources["FrontColor1"] = new SolidColorBrush(ToColor(FrontColor1));
            string FrontColor2 = iniFile.IniReadValue("ScrollBar", "FrontColor2");
            System.Windows.Application.Current.Resources["FrontColor2"] = new SolidColorBrush(ToColor(FrontColor2));
            string PBBGColor = iniFile.IniReadValue("ProgressBar", "BGColor");
            System.Windows.Application.Current.Resources["PBBGColor"] = new SolidColorBrush(ToColor(PBBGColor));
            string PBFrontColor1 = iniFile.IniReadValue("ProgressBar", "FixColor");
            System.Windows.Application.Current.Resources["PBFrontColor1"] = new SolidColorBrush(ToColor(PBFrontColor1));
            string PBFrontColor2 = iniFile.IniReadValue("ProgressBar", "ProgressColor");
            System.Windows.Application.Current.Resources["PBFrontColor2"] = new SolidColorBrush(ToColor(PBFrontColor2));
            string www = "www";
            string pic = "pic";
            string appapi = "api";

            string path1 = ConfigFileAddress + "\\app.ini";
            IniReader remoteServeini = new IniReader(path1);

            WwwUrl = www + remoteServeini.IniReadValue("RemoteServe", "PublicSite");
            PicUrl = pic + remoteServeini.IniReadValue("RemoteServe", "PublicSite");
            AppRemoteServe = appapi + remoteServeini.IniReadValue("RemoteServe", "PublicSite");

            string path2 = ConfigFileAddress + "\\temp.ini";
            IniReader proxyini = new IniReader(path2);
            // Fills the properties read by CreateProxy; the password is read first and then
            // replaced by its decrypted form.
            ProxyHost = proxyini.IniReadValue("Proxy", "ProxyHost");
            ProxyUserName = proxyini.IniReadValue("Proxy", "ProxyUserName");
            ProxyPassword = proxyini.IniReadValue("Proxy", "ProxyPassword");
            ProxyPassword = Decrypt(ProxyPassword);
            ProxyPort = proxyini.IniReadValue("Proxy", "ProxyPort");
            ProxyDomain = proxyini.IniReadValue("Proxy", "ProxyDomain");
        }

        /// <summary>
        /// Undoes AES encryption of Base64 text. Rfc2898DeriveBytes over the fixed password and
        /// salt yields the key and then the IV from one byte stream, so the two GetBytes calls must
        /// stay in this order. For AES the first legal sizes give a 32-byte key and a 16-byte IV.
        /// Null or empty input returns an empty string. Text that is not Base64 throws
        /// FormatException, and bad ciphertext throws when the stream is closed.
        /// </summary>
        public static string Decrypt(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }
            string salt = "saltValue";
            string pwd = "pwdValue";
            byte[] encryptedBytes = Convert.FromBase64String(input);
            byte[] saltBytes = System.Text.Encoding.UTF8.GetBytes(salt);
            AesManaged aes = new AesManaged();
            Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(pwd, saltBytes);
            aes.BlockSize = aes.LegalBlockSizes[0].MaxSize;
            aes.KeySize = aes.LegalKeySizes[0].MaxSize;
            aes.Key = rfc.GetBytes(aes.KeySize / 8);
            aes.IV = rfc.GetBytes(aes.BlockSize / 8);
            ICryptoTransform transform = aes.CreateDecryptor();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            cryptoStream.Write(encryptedBytes, 0, encryptedBytes.Length);
            cryptoStream.Close();
            byte[] decryptBytes = memoryStream.ToArray();
            return System.Text.Encoding.UTF8.GetString(decryptBytes, 0, decryptBytes.Length);
        }

        /// <summary>
        /// Without a ProxyHost, CreateProxy returns null, and a null Proxy makes the WebClient
        /// connect directly.
        /// </summary>
        public static WebClient CreateWebClient()
        {
            return new WebClient()
            {
                Proxy = CreateProxy()
            };
        }

        // 创建代理服务器
        private static WebProxy CreateProxy()
        {
            if (string.IsNullOrEmpty(ProxyHost))
            {
                return null;
            }
            WebProxy proxy = new WebProxy("http://" + ProxyHost + ":" + ProxyPort);
            NetworkCredential cre = new NetworkCredential(ProxyUserName, ProxyPassword, ProxyDomain);
            proxy.Credentials = cre;
            return proxy;
        }

        public static string ProxyHost { set; get; }

        public static string ProxyUserName { set; get; }

        public static string ProxyPassword { set; get; }

        public static string ProxyPort { set; get; }

        public static string ProxyDomain { set; get; }

        /// <summary>
        /// Replaces GuidDic.info in the AppoobImagePath folder with one "key|value" line per entry.
        /// When the dictionary is empty nothing is written and any existing file stays as it is.
        /// </summary>
        public static void SaveGuidDic()
        {
            if (AppGuidDic.Count > 0)
            {
                string path = AppoobImagePath + "GuidDic.info";

                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                string[] strarray = new string[AppGuidDic.Count];

                List<string> keys = AppGuidDic.Keys.ToList<string>();
                for (int i = 0; i < keys.Count; i++)
                {
                    strarray[i] = keys[i] + "|" + AppGuidDic[keys[i]];
                }

                System.IO.File.WriteAllLines(path, strarray);
            }
        }

        /// <summary>
        /// Only the first two pipe-separated parts of a line are used, and a line without a pipe
        /// throws IndexOutOfRangeException. A key already present, including one from an earlier
        /// call, throws ArgumentException.
        /// </summary>
        public static void LoadGuidDic()
        {
            string path = AppoobImagePath + "GuidDic.info";

            if (!File.Exists(path))
            {
                return;
            }

            string[] strarray = File.ReadAllLines(path);

            foreach (var item in strarray)
            {
                string[] substrarry = item.Split('|');
                AppGuidDic.Add(substrarry[0], substrarry[1]);
            }
        }

        public static MaterialMainWindow MaterialMainWindow { get; set; }
        public static MeterialImageWebControl MeterialImageWebControl { get; set; }

        /// <summary>
        /// Reads cms/owner from app.ini on every access, with no caching.
        /// </summary>
        public static string Owner
        {
            get
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Ke\\app.ini";
                IniReader iniFile = new IniReader(path);
                AppUtil._Owner = iniFile.IniReadValue("cms", "owner");
                return AppUtil._Owner;
            }
        }

        /// <summary>
        /// Computed once and cached: the Material/Path entry of app.ini, or
        /// Documents\Ke\Professional when that entry is empty, followed by \oob\PictureAlbum\. The
        /// same step also sets AppoobImageTempPath.
        /// </summary>
        public static string AppoobImagePath
        {
            get
            {
                if (string.IsNullOrEmpty(_AppoobImagePath))
                {
                    IniReader iniFile = new IniReader(AppIniPath);
                    string path = iniFile.IniReadValue("Material", "Path");
                    if (string.IsNullOrEmpty(path))
                    {
                        path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Ke\\Professional";
                    }

                    AppUtil._AppoobImagePath = path + "\\oob\\PictureAlbum\\";
                    AppUtil.AppoobImageTempPath = path + "\\oob\\PictureAlbum\\Temp\\";
                }
                return AppUtil._AppoobImagePath;

            }
        }

        /// <summary>
        /// These initializers run in textual order during type initialization, each reading
        /// AppoobImagePath. With an empty Material/Path, the Prew folder becomes
        /// Documents\Ke\Professional\oob\PictureAlbum\Prew\.
        /// </summary>
        public static string AppoobImageTempPath = AppUtil.AppoobImagePath + "\\Temp\\";
        public static string AppoobImagePrewFolderPath = AppUtil.AppoobImagePath + "Prew\\";
        public static string AppoobImageEntityFolderPath = AppUtil.AppoobImagePath + "Entity\\";
        public static string AppoobImageSmallFolderPath = AppUtil.AppoobImagePath + "Small\\";

        /// <summary>
        /// Removes every '#' and parses the rest as a hex int, whose bytes from high to low become
        /// A, R, G and B. "#FF336699" gives A 255, R 0x33, G 0x66, B 0x99. A six-digit value leaves
        /// A at 0, which is fully transparent. Null throws NullReferenceException, and a value
        /// wider than 32 bits throws OverflowException.
        /// </summary>
        public static Color ToColor(string value)
        {
            value = value.Replace("#", "");
            // Hex parsing takes the full 32-bit range, so "FF…" values come out negative, yet the
            // shifts and masks below still pick out the right bytes.
            int num = int.Parse(value, System.Globalization.NumberStyles.HexNumber);

            //Convert the number to a Color object
            Color c = new Color()
            {
                A = Convert.ToByte((num >> 24) & 255),
                R = Convert.ToByte((num >> 16) & 255),
                G = Convert.ToByte((num >> 8) & 255),
                B = Convert.ToByte(num & 255)
            };
            return c;
        }
    }

    public class ChangePagedEventArgs : EventArgs
    {
        public int PageIndex { get; set; }
        public int PageMaxCount { get; set; }
    }

    public class IISDataItem
    {
        /// <summary>
        /// Needs at least five '|'-separated parts: virtual name, real name, snapshot guid, guid
        /// and extension; fewer throw IndexOutOfRangeException. Type is "2" for ".gif" in any
        /// letter case and "1" otherwise, so "a|b|c|d|.GIF" gives "2".
        /// </summary>
        public IISDataItem(string iisStr)
        {
            string[] strarry = iisStr.Split('|');
            VirtualName = strarry[0];
            RealName = strarry[1];
            SnapshotGuid = strarry[2];
            Guid = strarry[3];

            if (strarry[4].ToLower() == ".gif")
            {
                this.Type = "2";
            }
            else
            {
                this.Type = "1";
            }
        }

        public string SnapshotGuid { set; get; }
        public string VirtualName { set; get; }
        public string RealName { set; get; }
        public string Guid { set; get; }
        public string Type { set; get; }
    }
}

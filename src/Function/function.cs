/*
 * Provides shared helpers for a desktop client: date and amount strings reformatted for display, a
 * Base64 round trip for text, Win32 shell and icon declarations, and static fields for the
 * signed-in user. The classes do not call one another. Because every field is static, all code in
 * the process reads and writes the same values.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace auction_forest_desktop.Function
{
    class function
    {
        public static string API_url = "https://auction-api.example/";
        /// <summary>
        /// Parses the input with the current culture and returns "yyyy-MM-dd HH:mm". Month, day,
        /// hour and minute are zero-padded, so hour 7 becomes "07". Seconds are dropped. Any parse
        /// failure yields an empty string, not an exception.
        /// </summary>
        public static string get_date_YYYYMMDD_time(string value)
        {
            try
            {
                string y = Convert.ToDateTime(value).Year.ToString();
                string m = Convert.ToDateTime(value).Month.ToString().Length < 2 ? "0" + Convert.ToDateTime(value).Month.ToString() : Convert.ToDateTime(value).Month.ToString();
                string d = Convert.ToDateTime(value).Day.ToString().Length < 2 ? "0" + Convert.ToDateTime(value).Day.ToString() : Convert.ToDateTime(value).Day.ToString();
                string h= Convert.ToDateTime(value).Hour.ToString().Length < 2 ? "0" + Convert.ToDateTime(value).Hour.ToString() : Convert.ToDateTime(value).Hour.ToString();
                string min = Convert.ToDateTime(value).Minute.ToString().Length < 2 ? "0" + Convert.ToDateTime(value).Minute.ToString() : Convert.ToDateTime(value).Minute.ToString();
                return y + "-" + m + "-" + d + " "+h+":"+min;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Turns a numeric string into a whole number with comma grouping, so "1234567.6" gives
        /// "1,234,568".
        /// </summary>
        public static string string_to_moneyTXT(string price )
        {
            try
            {
                decimal parsedValue;
                // Parsing uses the current culture but output uses the invariant culture, so
                // separators in the input may differ from those in the result.
                if (decimal.TryParse(price, out parsedValue))
                {
                    // Format the value with comma as a thousand separator
                    return string.Format(CultureInfo.InvariantCulture, "{0:#,0}", parsedValue);
                }
                // Text that is not a number is returned unchanged rather than rejected.
                return price;
            }
            catch (Exception)
            {
                return price;
            }
        }
        public static int count_dialog = 0;


        /// <summary>
        /// Encodes the UTF-8 bytes of the text as Base64, and Decrypt reverses this exactly. A null
        /// argument or input that is not Base64 throws, since neither method catches.
        /// </summary>
        public static string Encrypt(string text)
        {
            var data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(data);
        }
        public static string Decrypt(string text)
        {
            var data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(data);
        }

    }

    class NativeMethods
    {
        #region API: DestroyIcon

        /// <summary>
        /// Icon handles from ExtractIcon, or from SHGetFileInfo with SHGFI_ICON, must be released
        /// here, or each call leaks a GDI handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);

        #endregion

        #region API: ExtractIcon

        [DllImport("shell32.dll", CharSet = CharSet.Auto, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern IntPtr ExtractIcon(IntPtr hInst, string lpszExeFileName, int nIconIndex);

        #endregion

        #region API: SHGetFileInfo

        /// <summary>
        /// The fixed buffers of 260 and 80 characters match the native layout. Callers pass the
        /// struct's marshalled size as cbFileInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        [DllImport("Shell32.dll", BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int SHGetFileInfo(
            string pszPath,
            int dwFileAttributes,
            ref SHFILEINFO psfi,
            int cbFileInfo,
            SHGFI_Flag uFlags);

        /// <summary>
        /// This overload takes the path as a raw pointer rather than a managed string.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern int SHGetFileInfo(
            IntPtr pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            int cbFileInfo,
            SHGFI_Flag uFlags);

        #endregion
    }
    /// <summary>
    /// Values are bit flags combined with OR. SHGFI_LARGEICON is zero, so a large icon is what you
    /// get whenever SHGFI_SMALLICON is not set.
    /// </summary>
    public enum SHGFI_Flag : uint
    {
        SHGFI_ATTR_SPECIFIED = 0x000020000,
        SHGFI_OPENICON = 0x000000002,
        SHGFI_USEFILEATTRIBUTES = 0x000000010,
        SHGFI_ADDOVERLAYS = 0x000000020,
        SHGFI_DISPLAYNAME = 0x000000200,
        SHGFI_EXETYPE = 0x000002000,
        SHGFI_ICON = 0x000000100,
        SHGFI_ICONLOCATION = 0x000001000,
        SHGFI_LARGEICON = 0x000000000,
        SHGFI_SMALLICON = 0x000000001,
        SHGFI_SHELLICONSIZE = 0x000000004,
        SHGFI_LINKOVERLAY = 0x000008000,
        SHGFI_SYSICONINDEX = 0x000004000,
        SHGFI_TYPENAME = 0x000000400,
    }
    /// <summary>
    /// Holds the signed-in user's profile as strings. Every field starts empty and IsLogin starts
    /// false until code elsewhere fills them.
    /// </summary>
    class UserClass
    {
        public static string id = "";
        public static string fname = "";
        public static string lname = "";
        public static string email = "";
        public static string password = "";
        public static string phone = "";
        public static string user_image = "";
        public static string login_date = "";
        public static string create_date = "";
        public static string is_banned = "";
        
        public static bool IsLogin = false;
    }
}

/*
 * Static helpers for text escaping, parsing and formatting numbers and dates, random codes and
 * character-set checks, with no shared state besides the digit array used by GenerateRandomNumber
 * and GetRandomIntString. Most methods stand alone. GetNewStyle calls GetCleanStyle to measure its
 * pattern. GetSerialNumber and GetRandomFolderName build on GetRandomItemCode, which calls
 * DateTimeToUnixTimestamp. GetRandomToken, GetRandomFolderName and getRandomStringExceptQQKeyWord
 * draw from GetRandomString. The get helpers taking an object map null to an empty string or zero;
 * the date ones pass any other value to Convert.ToDateTime, which throws on unreadable text.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;

namespace Utility
{
    public class StringPlus
    {
        /// <summary>
        /// Index i holds the character for digit i, so a value from Next(10) maps straight to a
        /// digit.
        /// </summary>
        private static char[] constant =
            {
            '0','1','2','3','4','5','6','7','8','9'
        };

        /// <summary>
        /// 对传进来的字符串进行数据库特殊字符转换处理
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string DBSpecialCharacterHandler_Query(string strData)
        {
            // Backslashes are doubled first; doing it after the quote step would also double the
            // backslash just added before each quote. The underscore step escapes _ as well.
            // Example: a_b's becomes a\_b\'s. Null input throws.
            strData = strData.Replace("\\", "\\\\");
            strData = strData.Replace("'", "\\'");
            strData = strData.Replace("_", "\\_");
            return strData;
        }

        /// <summary>
        /// 对传进来的字符串进行数据库特殊字符转换处理
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string DBSpecialCharacterHandler(string strData)
        {
            // Same two steps as the query variant, in the same order, but underscores are left as
            // they are.
            strData = strData.Replace("\\", "\\\\");
            strData = strData.Replace("'", "\\'");
            return strData;
        }

        /// <summary>
        /// 把转义的html转换成原来html格式
        /// </summary>
        /// <param name="str">源html字符串</param>
        /// <returns>目标html字符串</returns>
        public static string TranQuote(string str)
        {
            // &amp; is decoded last, so text such as &amp;lt; turns into the literal &lt; rather
            // than into <. Null or empty input gives an empty string.
            return string.IsNullOrEmpty(str) ? "" : str.Replace("&quot;", "\"").Replace("&gt;", ">")
                 .Replace("&lt;", "<").Replace("&apos;", "'").Replace("&amp;", "&");
        }

        /// <summary>
        /// 生成yyyyMMddHHmmssffff格式的编号
        /// </summary><returns></returns>
        public static string GenerateDateTimeNumber()
        {
            // Uses local time and gives 18 digits, four of them from the fractional ffff part; two
            // calls close enough together can return the same value.
            return DateTime.Now.ToString("yyyyMMddHHmmssffff");
        }

        public static string getStringData(string strData)
        {
            // Only null is replaced; an empty or whitespace string comes back unchanged.
            if (strData == null)
                strData = "";
            return strData;
        }

        public static int getIntNumByString(object strData)
        {
            int intNum = 0;
            // Parses the value's ToString text. TryParse writes 0 on failure, so null or
            // unparseable text both yield 0. Example: "12" gives 12, while "12.5" gives 0.
            if (strData != null)
                int.TryParse(strData.ToString(), out intNum);
            return intNum;
        }

        public static string getIntNumToString(object strData)
        {
            string intNum = "";
            // Any non-null object becomes its ToString text, not only numbers.
            if (strData != null)
                intNum = strData.ToString();
            return intNum;
        }

        public static decimal getDecimalNumByString(object strData)
        {
            decimal intNum = 0.00M;
            // As in the int version, failure leaves 0 because TryParse writes its default. Parsing
            // follows the current culture's number format.
            if (strData != null)
                decimal.TryParse(strData.ToString(), out intNum);
            return intNum;
        }

        public static string getstrDateTimeByString(object strData)
        {
            string strDateTime = "";
            // Only null gives an empty string; any other value goes through Convert.ToDateTime and
            // throws if it cannot be read as a date.
            if (strData != null)
                strDateTime = Convert.ToDateTime(strData).ToString("yyyy-MM-dd HH:mm:ss");
            return strDateTime;
        }

        public static int getYearMonthByString(object strData)
        {
            int Num = 0;
            if (strData != null)
            {
                // Formats as yyyyMM and parses that back, so year Y and month M give Y*100+M, for
                // example month 3 of a year Y gives Y followed by 03.
                string s = Convert.ToDateTime(strData).ToString("yyyyMM");
                Num = Convert.ToInt32(s);
            }
            return Num;
        }
        /// <summary>
        /// 返回日期类型的年月日字符串
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string getstrDateOnlyByString(DateOnly strData)
        {
            // DateOnly is a value type, so unlike the object overloads there is no null case here.
            string strDate = "";
            strDate = strData.ToString("yyyy-MM-dd");
            return strDate;
        }

        /// <summary>
        /// 按照新格式输出日期字符串
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string getstrDateTimeByString(object strData, string format)
        {
            // A null value returns an empty string without using format; otherwise any DateTime
            // format string is applied.
            string strDateTime = "";
            if (strData != null)
                strDateTime = Convert.ToDateTime(strData).ToString(format);
            return strDateTime;
        }

        /// <summary>
        /// 根据字符串,获取对应的数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string[] GetStrArray(string str)
        {
            // Splits on commas only and keeps empty entries, so "a,,b" gives three items. Null
            // input throws.
            return str.Split(',');
        }

        /// <summary>
        /// 根据list集合，获取相应字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string GetArrayStr(List<string> list, string separator)
        {
            // The separator goes between items only, never after the last one, and an empty list
            // gives an empty string. Example: a, b, c with "-" gives a-b-c.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i == list.Count - 1)
                {
                    sb.Append(list[i]);
                }
                else
                {
                    sb.Append(list[i]);
                    sb.Append(separator);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 把多个数据集以指定分隔符，拆分成一个集合
        /// </summary>
        /// <param name="str"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static List<string> GetStrArray(string str, char separator, bool toLower)
        {
            // Empty pieces from adjacent or edge separators are dropped. Example: ",A,,b," with
            // ',' and toLower true gives [a, b].
            List<string> list = new List<string>();
            var tmpAry = str.Split(separator);
            foreach (var item in tmpAry)
            {
                if (!string.IsNullOrEmpty(item) && item != separator.ToString())
                {
                    var tmpStr = item;
                    if (toLower)
                    {
                        tmpStr = item.ToLower();
                    }
                    list.Add(tmpStr);
                }

            }
            return list;
        }

        /// <summary>
        /// 删除字符串最后面的一个逗号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DelLastComma(string str)
        {
            // Cuts at the last comma and drops everything after it as well, so "a,b" gives "a".
            // Text without a comma comes back unchanged.
            return str.LastIndexOf(",") < 0 ? str : str.Substring(0, str.LastIndexOf(","));
        }


        /// <summary>
        /// 根据分隔符，获取非空的子字符串list
        /// </summary>
        /// <param name="o_str"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static List<string> GetSubStringList(string o_str, char separator)
        {
            // Same filtering as the GetStrArray overload with a char separator, without the case
            // change; empty pieces are skipped.
            List<string> list = new List<string>();
            var tmpAry = o_str.Split(separator);
            foreach (var item in tmpAry)
            {
                if (!string.IsNullOrEmpty(item) && item != separator.ToString())
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 删除字符串最后面的一个对应的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DelLastChar(string str, string strchar)
        {

            // Keeps the text before the last occurrence of strchar. When strchar is absent,
            // LastIndexOf returns -1 and Substring(0, -1) throws ArgumentOutOfRangeException.
            return str.Substring(0, str.LastIndexOf(strchar));
        }

        /// <summary>
        /// 返回时间参数，如果为空，则返回当前系统日期
        /// </summary>
        /// <param name="searchTime"></param>
        /// <returns></returns>
        public static string getSearchTime(string searchTime)
        {
            // Non-empty text is parsed and normalized to yyyy-MM-dd HH:mm:ss, throwing if it is
            // not a date. Null or empty text gives the current local time in that format.
            if (!string.IsNullOrEmpty(searchTime))
            {
                searchTime = Convert.ToDateTime(searchTime).ToString("yyyy-MM-dd HH:mm:ss");

            }
            else
            {
                searchTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return searchTime;
        }

        public static string getSearchTime(DateTime? searchTime)
        {

            // Same format as the string overload; a null value falls back to the current local
            // time.
            string st = searchTime != null ? Convert.ToDateTime(searchTime).ToString("yyyy-MM-dd HH:mm:ss") : DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss");

            return st;
        }


        /// <summary>
        /// 返回指定长度的随机字符并且不包含qq帐号关键字 
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string getRandomStringExceptQQKeyWord(int length)
        {
            string str;
            // Redraws until the candidate neither starts with m nor contains sm, ignoring case.
            // GetRandomString yields only upper-case letters and digits, so ToLower is what lets
            // these lower-case tests match. Length 0 passes at once with an empty string.
            while (true)
            {
                str = GetRandomString(length);
                if (str.ToLower().IndexOf("m") == 0)
                {
                    continue;
                }
                if (str.ToLower().IndexOf("sm") >= 0)
                {
                    continue;
                }   
                break;
            }      
            return str;
        }


        #region 公共类,填充EnetType具体类型的数据到datatable中

        /// <summary>
        /// 把动态的数据集表,转化为对应的实体泛类数据集
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> GetDataTableToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            // A null table returns an empty list.
            if (dt == null || dt.Rows.Count < 0)
            {
                return list;
            }
            // Each row becomes a new T by matching writable public property names to column names.
            // Properties without a matching column keep their defaults. An empty table gives an
            // empty list because this loop never runs.
            foreach (DataRow dr in dt.Rows)
            {
                T t = new T();
                Type type = t.GetType();
                foreach (PropertyInfo pi in type.GetProperties())
                {
                    var field = pi.Name;
                    if (dt.Columns.Contains(field))
                    {
                        if (pi.CanWrite == false)
                        {
                            continue;
                        }
                        // Non-generic property types go through Convert.ChangeType, which throws
                        // when the cell cannot be converted to the property type. Generic types
                        // are handled as Nullable<>: DBNull becomes null, and other values convert
                        // to the underlying type.
                        if (!pi.PropertyType.IsGenericType)
                        {
                            //非泛型

                            if (pi.Name == "Guid")
                            {
                                // A property named exactly Guid is filled from the cell text. A
                                // fresh random Guid is used when that text does not parse.
                                if (Guid.TryParse(dr[field].ToString(), out var tmp_guid) == false)
                                {
                                    tmp_guid = Guid.NewGuid();
                                }
                                pi.SetValue(t, Convert.ChangeType(tmp_guid, pi.PropertyType), null);
                            }
                            else
                            {
                                pi.SetValue(t, Convert.ChangeType(dr[field], pi.PropertyType), null);
                            }
                        }
                        else
                        {
                            //泛型Nullable<>
                            pi.SetValue(t, dr[field] == DBNull.Value ? null : Convert.ChangeType(dr[field], Nullable.GetUnderlyingType(pi.PropertyType)), null);
                        }
                    }
                }
                list.Add(t);
            }
            return list;
        }
        #endregion

        #region 正则表达式按照指定格式分割字符串
        /// <summary>
        /// 照指定格式分割字符串 
        /// </summary>
        /// <param name="StrList">需要分割的字符串</param>
        /// <param name="NewStyle">新指定的样式格式</param>
        /// <param name="SplitString">指定分割符</param>
        /// <param name="Error">返回的错误信息</param>
        /// <returns></returns>
        public static string GetNewStyle(string StrList, string NewStyle, string SplitString, out string Error)
        {
            string Msg = "";
            if (StrList == null)
            {
                Msg = "";
                Error = "请输入需要划分格式的字符串";
            }
            else
            {
                // The input must have exactly as many characters as the pattern with separators
                // removed. Otherwise Error is set and an empty string is returned.
                int CountStr = StrList.Length;
                int CountStyle = GetCleanStyle(NewStyle, SplitString).Length;
                if (CountStr != CountStyle)
                {
                    Msg = "";
                    Error = "样式格式的长度与输入的字符长度不符，请重新输入";
                }
                else
                {
                    // Records each position where the pattern holds the separator. The pattern is
                    // compared one character at a time, so only single-character separators are
                    // found.
                    string SplitStyle = "";
                    for (int i = 0; i < NewStyle.Length; i++)
                    {
                        if (NewStyle.Substring(i, 1) == SplitString)
                            SplitStyle = SplitStyle + "," + i.ToString();

                    }
                    // Drops the leading comma that the loop puts before the first position.
                    if (SplitStyle != "")
                        SplitStyle = SplitStyle.Substring(1);
                    string[] SplitList = SplitStyle.Split(',', StringSplitOptions.RemoveEmptyEntries);
                    // Inserts in ascending order, so each earlier insert shifts the text and later
                    // pattern positions still line up. Example: input 12345678 with pattern
                    // XXXX-XX-XX and separator - gives positions 4 and 7 and the result
                    // 1234-56-78.
                    foreach (string one in SplitList)
                    {
                        StrList = StrList.Insert(int.Parse(one), SplitString);
                    }
                    Msg = StrList;
                    Error = "";
                }
            }

            return Msg;
        }
        #endregion

        #region 获取文本文件中的内容
        /// <summary>
        /// 获取乘载的文本文件中的指定格式的字符，清除其中的分割符
        /// </summary>
        /// <param name="StrList"></param>
        /// <param name="SplitString"></param>
        /// <returns></returns>
        public static string GetCleanStyle(string StrList, string SplitString)
        {
            // Removes every occurrence of SplitString; null input gives an empty string.
            string Msg = "";
            if (StrList == null)
            {
                Msg = "";
            }
            else
            {
                string CleanStyle = StrList.Replace(SplitString, "");

                Msg = CleanStyle;
            }
            return Msg;
        }
        #endregion


        /// <summary>
        /// 生成需要的Guid字符串
        /// </summary>
        /// <returns></returns>
        public static string GetGuidCode()
        {
            // Default format: 36 lower-case hex characters with hyphens.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 获得指定长度的随机数
        /// </summary>
        /// <param name="length">指定长度</param>
        /// <returns></returns>
        public static string GenerateRandomNumber(int length)
        {
            // The result may start with 0, so it is a string of length digits, not a number of
            // that size. The capacity of 10 only pre-sizes the builder and does not limit length.
            StringBuilder newRandom = new StringBuilder(10);
            Random rd = new Random();
            for (int i = 0; i < length; i++)
            {
                newRandom.Append(constant[rd.Next(10)]);
            }
            return newRandom.ToString();
        }

        public static string GetDateStringByInt(int validTime)
        {
            string str = "";
            if (validTime > 0)
            {
                // Values divisible by 31 are shown as months and others as days; zero or negative
                // gives an empty string. Example: 62 gives 2个月 and 30 gives 30天.
                str = validTime % 31 == 0 ? (validTime / 31).ToString() + "个月" : validTime.ToString() + "天";
            }
            return str;
        }

        public static string GetStrDuration(int? seconds)
        {
            if (seconds == null)
            {
                return "";
            }
            // TimeSpan normalizes the raw seconds count. Example: 3725 gives 1小时 2分 5秒 and 125
            // gives 2分 5秒. Using TotalHours keeps days inside the hour count, so 90000 gives 25小时
            // 0分 0秒.
            TimeSpan tSpan = new TimeSpan(0, 0, seconds.Value);
            string result = "";
            if ((int)tSpan.TotalHours > 0)
            {
                result = ((int)tSpan.TotalHours).ToString() + "小时 " + tSpan.Minutes.ToString() + "分 " + tSpan.Seconds.ToString() + "秒";
            }
            else if (tSpan.Hours == 0 && tSpan.Minutes > 0)
            {
                result = tSpan.Minutes.ToString() + "分 " + tSpan.Seconds.ToString() + "秒";
            }
            else if (tSpan.Hours == 0 && tSpan.Minutes == 0)
            {
                result = tSpan.Seconds.ToString() + "秒";
            }
            return result;
        }

        /// <summary>
        /// 隐藏电话中间的4位
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public static string GetHideMobile(string mobile)
        {
            if (string.IsNullOrEmpty(mobile))
            {
                return "";
            }
            // Masks each run of three, four and four digits, keeping the outer groups, so
            // 12345678901 becomes 123****8901. Text without eleven consecutive digits comes back
            // unchanged.
            string tmpMobile = Regex.Replace(mobile, @"(\d{3})\d{4}(\d{4})", "$1****$2");
            return tmpMobile;
        }

        /// <summary>
        /// 转换为全角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToSBC(string input)
        {
            //半角转全角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Space 32 maps to 12288, and printable ASCII 33 to 126 shifts up by 65248, the
                // inverse of ToDBC. Other characters are left alone. Null input throws.
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                if (c[i] > 32 && c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 转半角的函数(DBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>半角字符串</returns>
        /// <remarks>
        ///全角空格为12288，半角空格为32
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        ///</remarks>
        public static string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 根据生成号
        /// </summary>
        /// <returns></returns>
        public static string GetSerialNumber()
        {
            // Decimal text of GetRandomItemCode, so it has that method's format and varying
            // length.
            string result = GetRandomItemCode().ToString();
            return result;
        }

        public static string GetGb2312String(string str)
        {
            var tempArray = str.ToCharArray();
            for (int i = 0; i < tempArray.Length; i++)
            {
                // Each character is encoded on its own with code page 54936 from
                // CodePagesEncodingProvider. Characters whose encoding is not two bytes long are
                // kept unchanged, so the output has the same length as the input.
                byte[] unicodeBytes = CodePagesEncodingProvider.Instance.GetEncoding(54936).GetBytes(tempArray[i].ToString() ?? "");

                if (unicodeBytes.Length == 2)
                {
                    int[] chr = new int[2];
                    chr[0] = unicodeBytes[0] & 0xff;        //高8位
                    chr[1] = unicodeBytes[1] & 0xff;        //低8位
                    // A two-byte character is kept only if its lead byte is 0x81 to 0xFE and its
                    // trail byte 0x40 to 0xFE. Otherwise it is replaced by a null character.
                    if (((chr[0] >= 0x81) && (chr[0] <= 0xfe)) && ((chr[1] >= 0x40) && (chr[1] <= 0xfe)))
                    {
                    }
                    else
                    {
                        tempArray[i] = '\0';
                    }
                }
            }
            return new string(tempArray);
        }

        /// <summary>
        /// using System.Text;
        /// 判断一个字符是不是GB2312
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsGB2312(string str)
        {
            var tempArray = str.ToCharArray();

            bool temp = false;

            for (int i = 0; i < tempArray.Length; i++)
            {
                // Uses the same per-character encoding and byte ranges as GetGb2312String, but
                // returns true at the first character that fits. An empty string gives false.
                byte[] unicodeBytes = CodePagesEncodingProvider.Instance.GetEncoding(54936).GetBytes(tempArray[i].ToString() ?? "");
                if (unicodeBytes.Length == 2)
                {
                    int[] chr = new int[2];
                    chr[0] = unicodeBytes[0] & 0xff;        //高8位
                    chr[1] = unicodeBytes[1] & 0xff;        //低8位
                    if (((chr[0] >= 0x81) && (chr[0] <= 0xfe)) && ((chr[1] >= 0x40) && (chr[1] <= 0xfe)))
                    {
                        temp = true;
                        break;
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// 用于解码直播流名称
        /// </summary>
        /// <param name="str">base64编码的字符串</param>
        /// <returns></returns>
        public static string ConvertFromBase64(string str)
        {
            string s = "";
            try
            {
                // Any failure, such as invalid Base64 or null input, is swallowed and yields an
                // empty string. The decoded bytes are read as UTF-8.
                s = Encoding.UTF8.GetString(Convert.FromBase64String(str));
            }
            catch (Exception)
            {
            }
            return s;
        }


        /// <summary>
        /// 获取随机的文件夹名称
        /// </summary>
        /// <returns></returns>
        public static string GetRandomFolderName()
        {
            // Three random upper-case letters or digits followed by the digits of
            // GetRandomItemCode.
            string result = GetRandomString(3) + GetRandomItemCode().ToString();
            return result;
        }

        /// <summary>
        /// 获取64位的随机数
        /// </summary>
        /// <returns></returns>
        public static long GetRandomItemCode()
        {
            // Now is read once, so the seconds and millisecond parts come from the same instant.
            DateTime dt = DateTime.Now;
            String tmp = "";
            // Joins a random 0 to 99 value, the Unix seconds text without its first two digits,
            // and the three-digit milliseconds, then parses the whole as a long. Example: 7,
            // seconds 1234567890 and 123 ms give 7 + 34567890 + 123 = 734567890123. The one- or
            // two-digit prefix makes the length vary.
            tmp = new Random(Guid.NewGuid().GetHashCode()).Next(0, 100).ToString() + DateTimeToUnixTimestamp(dt).ToString().Substring(2, DateTimeToUnixTimestamp(dt).ToString().Length - 2) + dt.ToString("fff");
            return long.Parse(tmp);
        }


        /// <summary>
        /// 获取随机的Token
        /// </summary>
        /// <returns></returns>
        public static string GetRandomToken()
        {
            // 32 characters from GetRandomString, each one of 36 possible symbols.
            string result = GetRandomString(32);
            return result;
        }

        /// <summary>
        /// 根据长度返回随机字符串
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetRandomString(int length)
        {
            string seed = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                // GetInt32(36) returns 0 to 35, covering every index of the 36-character seed
                // evenly. A zero or negative length gives an empty string.
                int index = RandomNumberGenerator.GetInt32(36);
                sb.Append(seed[index]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取随机整型数字的字符串
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetRandomIntString(int length)
        {
            // Seeding from a fresh Guid hash gives each call its own sequence. As with
            // GenerateRandomNumber, leading zeros are possible.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                int index = random.Next(10);
                sb.Append(constant[index]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 根据传入的类型标识，生成对应的编码
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetRandItemCode(string type)
        {
            string randomCode = Guid.NewGuid().ToString();
            // Keeps the first 15 of the 32 hex digits left after removing hyphens. For example,
            // type "A" gives A followed by 15 characters from 0-9 and A-F once upper-cased.
            randomCode = randomCode.Replace("-", "").Substring(0, 15); //值统一为大写
            randomCode = randomCode.ToUpper();
            string result = type + randomCode;
            return result;
        }
        /// <summary>
        /// 获取详细地址
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="area"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        public static string GetDetailAddress(string province, string city, string area, string detail)
        {
            // Without a province, or for the four listed municipalities, the parts are joined as
            // they are. Otherwise 省 follows the province name. No separators are inserted, and
            // null parts concatenate as empty.
            if (string.IsNullOrEmpty(province))
            {
                return city + area + detail;
            }
            if (province == "北京" || province == "上海" || province == "重庆" || province == "天津")
            {
                return city + area + detail;
            }

            return province + "省" + city + area + detail;
        }

        /// <summary>
        /// 把字算转为可读格式
        /// </summary>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        public static string GetSpaceSize(string fileSize)
        {
            // Blank text or "0" gives an empty string. Text Convert.ToInt64 cannot parse,
            // including decimals and overflowing values, is caught and also gives an empty string.
            if (string.IsNullOrEmpty(fileSize) || fileSize.Trim() == "0")
            {
                return "";
            }
            try
            {
                string result = GetSpaceSize(Convert.ToInt64(fileSize));
                return result;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 把字算转为可读格式
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string GetSpaceSize(long size)
        {
            string result = null;
            // Although default is listed first, C# applies it only when neither pattern below
            // matches. That means values up to 1024, which keep their number with a K suffix, or
            // an empty string when negative.
            switch (size)
            {
                default:
                    if (size < 0)
                    {
                        result = string.Empty;
                    }
                    else
                    {
                        result = $"{size}K";
                    }
                    break;
                // Example: 1536 / 1024 gives 1.5M.
                case > 1024 and <= 1048576:
                    result = $"{Math.Round(size / 1024d, 2)}M";
                    break;
                // Example: 3145728 / 1048576 gives 3G; both branches round to two decimal places.
                case > 1048576:
                    result = $"{Math.Round(size / 1048576d, 2)}G";
                    break;
            }

            return result;
        }

        /// <summary> 
        /// 对非空字符串进行Url编码，空字符串返回空
        /// </summary> 
        /// <param name="orgStr"></param> 
        /// <param name="isUrlPath"></param> 
        /// <returns></returns> 
        public static string ReplaceSpecStr(string orgStr, bool isUrlPath = true)
        {
            // Null, empty or whitespace-only text gives an empty string. With isUrlPath false,
            // other text is returned unchanged.
            if (!string.IsNullOrEmpty(orgStr) && orgStr.Trim() != "")
            {
                if (isUrlPath)
                {
                    // HttpUtility.UrlEncode encodes spaces as + rather than %20.
                    string tmp = HttpUtility.UrlEncode(orgStr);
                    return tmp;
                }
                return orgStr;
            }
            return "";
        }


        /// <summary>
        /// 把上传的文件流另存为
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="fileName"></param>
        public static void StreamToFile(Stream stream, string fileName)
        {
            // 把 Stream 转换成 byte[]  
            byte[] bytes = new byte[stream.Length];
            // Needs a seekable stream with a known Length, since the buffer is sized from Length
            // and reading restarts at position 0. ReadExactly throws if the stream ends early, and
            // afterwards the stream is rewound to 0 again so the caller can read it once more.
            stream.Seek(0, SeekOrigin.Begin);
            stream.ReadExactly(bytes, 0, bytes.Length);

            // 设置当前流的位置为流的开始  
            stream.Seek(0, SeekOrigin.Begin);
            // 把 byte[] 写入文件  
            using FileStream fs = new FileStream(fileName, FileMode.Create);
            using BinaryWriter bw = new BinaryWriter(fs);
            // The whole stream is held in memory before writing, and FileMode.Create overwrites
            // any existing file at fileName.
            bw.Write(bytes);
            bw.Close();
            fs.Close();
        }

        /// <summary>
        /// 检查字符串是否含有不合法字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool HasIllegalChar(string str)
        {
            string pattern =
                @"[ \[ \] \^ _*×――(^)|'$%~!@#$…&%￥—+=<>《》!！??？:：•`·、。，；,.;\""‘’“”]";
            // True if any one character of the bracket class appears anywhere in str, including
            // spaces, since the class contains literal spaces. Null input throws.
            return Regex.IsMatch(str, pattern);
        }

        private static int NextRandom(int numSeeds, int length)
        {
            //创建RNGCryptoServiceProvider对象
            var rndProvider = new RNGCryptoServiceProvider();
            //创建一个长度为length的随机字节数组
            var randomNumbers = new byte[length];
            rndProvider.GetBytes(randomNumbers);
            //把获得的随机字节放入到一个uint32 - bits整数变量。
            uint seed = 0;
            // Packs the random bytes big-endian into a uint and maps the value into 1 to numSeeds.
            // Example: bytes 0x01 and 0x02 give seed 258, and with numSeeds 10 the result is 258 %
            // 10 + 1 = 9.
            for (int i = 0; i < length; i++)
            {
                //把第一个元素放到数据的最高位，第二个元素放到下一个位置，依次类推
                seed |= (uint)(randomNumbers[i] << ((length - 1 - i) * 8));
            }
            return (int)(seed % numSeeds) + 1;
        }

        /// <summary>
        /// DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        public static Int64 DateTimeToUnixTimestamp(DateTime time)
        {
            // The epoch is shifted by the local zone's BaseUtcOffset, which excludes
            // daylight-saving adjustments, so a local time converts to seconds from the UTC epoch.
            // With a +8 hour offset, a local time ten seconds after 8:00 on the epoch day returns
            // 10.
            System.DateTime startTime = new System.DateTime(1970, 1, 1) + TimeZoneInfo.Local.BaseUtcOffset;
            // The cast drops fractional seconds.
            return (Int64)(time - startTime).TotalSeconds;
        }


    }
}

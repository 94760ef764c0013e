/*
 * Static string, number, date and random-value helpers with no shared state. The parsers accept
 * object or string input and return 0, empty strings or defaults for null or unparsable values
 * instead of throwing. Date-range helpers produce start#-#end strings, and each random helper
 * builds its own Random. Some methods reuse others: getIntNumToString calls getIntNumByString, the
 * string getSearchTime splits through GetStrArray, and GetRandomFolderName combines GetGuidCode
 * with GetRandomString.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Utility
{
    /// <summary>
    /// 字符串处理类，用于替换特殊符号，防注入转义
    /// </summary>
    public class StringPlus
    {
        #region 替换特殊字符

        /// <summary>
        ///  替换 模糊查询 特殊标记
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string DBSpecialCharacterHandler_Query(string strData)
        {
            // Escapes text for a SQL Server LIKE pattern: quotes are doubled, and [, % and _
            // become single-character bracket classes. '[' is handled before % and _ so that the
            // brackets added for those are not escaped again. For example, a_b% becomes a[_]b[%].
            strData = strData.Replace("'", "''");
            strData = strData.Replace("[", "[[]");
            strData = strData.Replace("%", "[%]");
            strData = strData.Replace("_", "[_]");
            return strData;
        }
        /// <summary>
        /// 替换 模糊查询 特殊标记
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string DBSpecialCharacterHandler(string strData)
        {
            // Same quote and bracket escaping without the wildcard step.
            strData = strData.Replace("'", "''");
            strData = strData.Replace("[", "[[]");
            return strData;
        }

        #endregion
        #region string

        public static string TranQuote(string str)
        {
            // Doubles single quotes for a SQL string literal, so it's becomes it''s.
            return str.Replace("'", "''");
        }

        #endregion

        #region string
        /// <summary>
        /// 获取日期时间长串
        /// </summary>
        /// <returns></returns>
        public static string GenerateDateTimeNumber()
        {
            DateTime dtNew = DateTime.Now;
            // Eighteen digits: the date and time to the second, plus four fractional digits in
            // ten-thousandths of a second.
            return dtNew.ToString("yyyyMMddHHmmssffff");
        }

        /// <summary>
        /// 获取字符串数据
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string getStringData(string strData)
        {
            // Null becomes an empty string. Any other value has its leading and trailing
            // whitespace removed.
            if (strData == null)
            {
                return "";
            }
            else
            {
                return strData.Trim();
            }

        }
        /// <summary>
        /// 根据字符串获取int型数据
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static int getIntNumByString(object strData)
        {
            int reInt = 0;
            if (strData == null)
            {
                return reInt;
            }

            // Any parse failure is swallowed and leaves 0, including non-integer text such as 12.5
            // and values outside the Int32 range. The text " 42 " gives 42.
            try
            {
                reInt = int.Parse(strData.ToString().Trim());
            }
            catch { }

            return reInt;
        }

        /// <summary>
        /// 将转化为int的数转化为string，否者返回""
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string getIntNumToString(object strData)
        {
            // Returns the trimmed original text only when it parses to a positive integer. 0,
            // negatives and non-numbers give an empty string, and "+7" stays "+7" rather than
            // being normalized.
            if (getIntNumByString(strData) > 0)
            {
                return strData.ToString().Trim();
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据字符串获取decimal型数据
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static decimal getDecimalNumByString(object strData)
        {
            decimal reInt = 0;
            if (strData == null)
            {
                return reInt;
            }

            try
            {
                // Parsed with the current culture, so the decimal separator follows the server's
                // locale. Failures leave 0.
                reInt = decimal.Parse(strData.ToString().Trim());
            }
            catch { }

            return reInt;
        }

        /// <summary>
        /// 根据DateTime获取String型数据
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string getstrDateTimeByString(object strData)
        {
            string strRe = string.Empty;
            if (strData == null)
            {
                return strRe;
            }

            try
            {
                // The unboxing cast succeeds only for a boxed DateTime; a non-null DateTime? boxes
                // the same way. Strings and other types throw and yield an empty string.
                strRe = ((DateTime)strData).ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                strRe = string.Empty;
            }

            return strRe;
        }
        /// <summary>
        /// 根据DateTime获取年月
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static int getYearMonthByString(object strData)
        {
            int year, month;
            if (strData == null)
            {
                return 0;
            }

            try
            {
                // A non-DateTime object falls back to the current time through the as-cast, so it
                // returns the current year-month rather than 0. Year 1999 and month 12 give 1999 *
                // 100 + 12 = 199912.
                year = (strData as DateTime? ?? DateTime.Now).Year;
                month = (strData as DateTime? ?? DateTime.Now).Month;
                return year * 100 + month;
            }
            catch
            {
                return 0;
            }
        }

        public static string getstrDateOnlyByString(DateOnly strData)
        {
            string strRe = string.Empty;

            try
            {
                strRe = strData.ToString("yyyy-MM-dd");
            }
            catch
            {
                strRe = string.Empty;
            }

            return strRe;
        }

        /// <summary> /// 根据DateTime获取String型数据（指定格式） /// </summary>
        /// <param name="strData"></param> /// <returns></returns>
        public static string getstrDateTimeByString(object strData, string format)
        {
            string strRe = string.Empty;
            if (strData == null)
            {
                return strRe;
            }

            try
            {
                // An invalid custom format throws FormatException, which is caught and turned into
                // an empty string.
                strRe = ((DateTime)strData).ToString(format);
            }
            catch
            {
                strRe = string.Empty;
            }

            return strRe;
        }

        /// <summary>
        /// 字符串转换数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string[] GetStrArray(string str)
        {
            string strData;
            strData = str;
            // Splits on commas and keeps empty entries, so "a,,b" gives three items with an empty
            // middle one. Null input throws.
            return strData.Split(new Char[] { ',' });
        }

        /// <summary>
        /// 数组转带分隔符号字符串
        /// </summary>
        /// <param name="list">列表数组</param>
        /// <param name="separator">分隔符</param>
        /// <returns></returns>
        public static string GetArrayStr(List<string> list, string separator)
        {
            StringBuilder sb = new StringBuilder();
            int count = list.Count;
            int last = count - 1;
            // Appends the separator after every item except the last, so the result matches
            // string.Join. An empty list gives an empty string.
            for (int i = 0; i < count; i++)
            {
                sb.Append(list[i]);
                if (i != (last)) { sb.Append(separator); }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 字符串转换数组2
        /// </summary>
        /// <param name="str"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static List<string> GetStrArray(string str, char separator, bool toLower)
        {
            var slist = new List<string>();
            var strArray = str.Split(separator);
            // Each piece is trimmed, lowercased with the current culture when toLower is set, and
            // dropped if empty. With toLower set, " A, ,b " split on ',' gives [a, b].
            foreach (var s in strArray)
            {
                var result = s.Trim();
                if (toLower && !string.IsNullOrEmpty(result))
                    result = result.ToLower();
                if (!string.IsNullOrEmpty(result))
                    slist.Add(result);
            }
            return slist;
        }

        /// <summary>
        /// 去掉尾部逗号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DelLastComma(string str)
        {
            // Cuts at the last comma wherever it is, not only at the end: "a,b," becomes "a,b",
            // but "a,b" becomes "a". Text without a comma is returned unchanged.
            return str.LastIndexOf(",") < 0 ? str : str.Substring(0, str.LastIndexOf(","));
        }

        /// <summary>
        /// 分隔符分割字符串
        /// </summary>
        /// <param name="o_str"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static List<string> GetSubStringList(string o_str, char separator)
        {
            var list = new List<string>();

            string[] ss = o_str.Split(separator);
            foreach (string s in ss)
            {
                // Empty pieces from adjacent or edge separators are dropped, so "|a||b|" split on
                // '|' gives [a, b].
                if (!string.IsNullOrEmpty(s) && s != separator.ToString())
                {
                    list.Add(s);
                }
            }
            return list;
        }

        /// <summary>
        /// 去最后一个字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="strchar">如果为""则去除所有特殊字符</param>
        /// <returns></returns>
        public static string DelLastChar(string str, string strchar)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(strchar))
            {
                strchar = "~!@#$%^&*()_+`-=/<>?,.;':\"[]{}\\| ";
            }

            // strchar is treated as a set of characters, not as a suffix. Trailing characters
            // found anywhere in it are removed one by one until a character outside the set is
            // reached. With the default set, "abc!? " becomes "abc".
            while (str.Length > 0 && strchar.Contains(str[str.Length - 1].ToString()))
            {
                str = str.Remove(str.Length - 1);

            }
            return str;
        }

        /// <summary> 获取时间区间 </summary>
        /// <param name="searchTime">搜索时间参数</param>
        /// <returns>时间格式 2023-12-01#-#2023-12-01 --> 给数据字典或接口使用,需要匹配#分隔符号 </returns>
        /// <exception cref="Exception"></exception>
        public static string getSearchTime(string searchTime)
        {
            if (string.IsNullOrEmpty(searchTime) || string.IsNullOrWhiteSpace(searchTime))
                return string.Empty;

            // Keywords: today runs from midnight to now, and yesterday covers the previous day up
            // to one second before midnight. thismonth starts on the 1st, lastmonth covers the
            // whole previous month, and any other text throws. Weeks start on Monday:
            // ((int)DayOfWeek + 6) % 7 + 1 maps Monday to 1 and Sunday to 7, so a Wednesday (3)
            // starts two days back and a Sunday six days back. lastweek moves that Monday back
            // seven days and ends one second before this week's Monday.
            DateTime startTime, endTime;
            // Explicit range form start#-#end: the marker becomes a comma and the text is split.
            // The start gets 00:00:00 and the end 23:59:59, and both are parsed with the current
            // culture.
            if (searchTime.Contains("#-#"))
            {
                string[] strArrTime = StringPlus.GetStrArray(searchTime.Replace("#-#", ","));
                startTime = Convert.ToDateTime(strArrTime[0] + " 00:00:00");
                endTime = Convert.ToDateTime(strArrTime[1] + " 23:59:59");
            }
            else if (searchTime == "today") { startTime = Convert.ToDateTime(DateTime.Now.ToShortDateString()); endTime = Convert.ToDateTime(DateTime.Now.ToString()); }
            else if (searchTime == "yesterday") { startTime = Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-1); endTime = Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddSeconds(-1); }
            else if (searchTime == "thisweek") { var _weekOfDay = ((int)DateTime.Now.DayOfWeek + 6) % 7 + 1; startTime = Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-_weekOfDay + 1); endTime = Convert.ToDateTime(DateTime.Now.ToString()); }
            else if (searchTime == "lastweek") { var _weekOfDay = ((int)DateTime.Now.DayOfWeek + 6) % 7 + 1; startTime = Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-_weekOfDay + 1 - 7); endTime = Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-_weekOfDay + 1).AddSeconds(-1); }
            else if (searchTime == "thismonth") { startTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-01"); endTime = Convert.ToDateTime(DateTime.Now.ToString()); }
            else if (searchTime == "lastmonth") { startTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-01").AddMonths(-1); endTime = startTime.AddMonths(1).AddSeconds(-1); }
            else throw new Exception(message: "时间搜索参数错误");

            // Each bound is written with DateTime's default current-culture text, so the layout
            // depends on the server locale, unlike the DateTime? overload below. Bounds based on
            // now lose fractional seconds through the ToString round-trip.
            return startTime + "#-#" + endTime;
        }
        /// <summary> 获取时间区间 </summary>
        /// <param name="searchTime">搜索时间参数</param>
        /// <returns>时间格式 2023-12-01#-#2023-12-01 --> 给数据字典或接口使用,需要匹配#分隔符号 </returns>
        public static string getSearchTime(DateTime? searchTime)
        {
            if (searchTime == null)
                return string.Empty;

            // Covers the whole given day as yyyy-MM-dd 00:00:00 and 23:59:59 joined by #-#. Null
            // gives an empty string.
            var startTime = searchTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
            var endTime = searchTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
            return startTime + "#-#" + endTime;
        }
        #endregion

        #region 获取随机字符串(获取随机津号码)
        /// <summary>
        /// 获取随机字符串
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string getRandomStringExceptQQKeyWord(int length)
        {
            string[] keywords = { "cq", "ch", "cl", "en", "qq" };

            Random random = new Random();

            string result = null;

            do
            {
                result = null;

                for (int i = 0; i < length; i++)
                {
                    // Each character is 97 + (n % 25), so only a through y appear and z never
                    // does.
                    result = result + (char)(97 + (ushort)(random.Next(100000) % (90 - 65)));
                }
            }

            while (keywords.Contains(result) || keywords.Where(str => result != null && result.Contains(str)).Count() > 0);

            // The loop regenerates the whole string while any keyword appears in it as a
            // substring. With a length of 0 the result stays null, and null is returned.
            return result;
        }
        #endregion
        /// <summary> 将DataTable转化为List </summary>
        public static List<T> GetDataTableToList<T>(DataTable dt) where T : new()
        {
            //1. 定义集合
            var list = new List<T>();
            //2.获取DataTable中的每一行：每循环一次，创建一个T对象
            foreach (DataRow row in dt.Rows)
            {
                var obj = new T();

                //一行中的每一列的数据赋值给T对象的属性
                //遍历每一列 obj[列名] = 列值
                foreach (DataColumn dc in dt.Columns)
                {
                    //使用反射给obj对象的属性赋值

                    var property = typeof(T).GetProperty(dc.ColumnName);

                    // Columns match public properties by exact, case-sensitive name. Columns
                    // without a property are skipped, and properties without a column keep their
                    // initial values.
                    if (property == null) continue;

                    // Non-null values are converted with Convert.ChangeType to the property's
                    // underlying type, so a decimal column can fill an int? property. Values that
                    // cannot be converted throw.
                    var tableValue = row[dc.ColumnName];
                    // For a DBNull cell, DateTime? gets null, string gets an empty string, and
                    // other types get Activator.CreateInstance. That gives 0 or false for value
                    // types and null for other nullable value types. A reference type without a
                    // parameterless constructor throws.
                    if (tableValue == DBNull.Value)
                    {
                        //DateTime为可空类型（比如赋值"2022-12-12"）和不可空类型（赋值为null）
                        if (property.PropertyType == typeof(DateTime?)) property.SetValue(obj, null);
                        else property.SetValue(obj, property.PropertyType == typeof(string) ? "" : Activator.CreateInstance(property.PropertyType));
                    }
                    else property.SetValue(obj, tableValue == null ? null : Convert.ChangeType(tableValue, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
                }

                //3. 将list中的数据返回
                list.Add(obj);
            }

            return list;
        }

        /// <summary>
        /// 获取新的样式列表
        /// </summary>
        /// <param name="StrList"></param>
        /// <param name="NewStyle"></param>
        /// <param name="SplitString"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public static string GetNewStyle(string StrList, string NewStyle, string SplitString, out string Error)
        {
            string strError = "";
            if (string.IsNullOrEmpty(StrList))
            {
                Error = "原列表参数为空";
                return StrList;
            }
            if (string.IsNullOrEmpty(NewStyle))
            {
                Error = "新样式参数为空";
                return StrList;
            }

            // Split always returns at least one item. A list with 12 or more items is rejected
            // with an error message and returned unchanged.
            var arrlist = StrList.Split(SplitString);
            if (arrlist.Length >= 12)
            {
                Error = "列表数量过多";
                return StrList;
            }

            // NewStyle is both the operation flag and the value, and it must be numeric or
            // int.Parse throws. Bits are tested in the order 1 append, 2 replace, 4 remove, 8
            // clear, and the first set bit wins, so 3 appends. A value with none of these bits,
            // such as 16, returns an empty string.
            int newStyle_int = int.Parse(NewStyle);
            StringBuilder builder = new StringBuilder();
            if ((newStyle_int & (1)) != 0)
            {
                //添加
                builder.Append(StrList + SplitString + NewStyle);
            }
            else if ((newStyle_int & (2)) != 0)
            {
                //替换
                builder.Append(NewStyle);
            }
            else if ((newStyle_int & (4)) != 0)
            {
                //清除指定
                if (arrlist.Length == 0)
                {
                    strError = "表中暂无指定类型";
                }
                else
                {
                    // Removes every item exactly equal to NewStyle. With separator ",", "1,4,2"
                    // and NewStyle 4 give "1,2".
                    string[] newArr = arrlist.Where(m => m != NewStyle).ToArray();
                    builder.Append(string.Join(SplitString, newArr));
                }

            }
            else if ((newStyle_int & (8)) != 0)
            {
                //清空所有
                builder.Append("");
            }

            Error = "";
            // Strips leading copies of the separator's first character, so ",a,1" becomes "a,1".
            // Error is empty on every path that reaches here.
            return builder.ToString().TrimStart(SplitString[0]);
        }

        /// <summary>
        /// 获取去除的风格列表
        /// </summary>
        /// <param name="StrList"></param>
        /// <param name="SplitString"></param>
        /// <returns></returns>
        public static string GetCleanStyle(string StrList, string SplitString)
        {
            if (string.IsNullOrEmpty(StrList))
            {
                return StrList;
            }

            var arrolist = StrList.Split(SplitString);

            for (int i = 0; i < arrolist.Length; i++)
            {
                var value = arrolist[i];

                // Only items containing '&' are rewritten. Each sub-part keeps the text before its
                // first ':', empty sub-parts are dropped, and the rest are joined with '$'. With
                // separator ',', "k1:v1&k2:v2,plain" gives "k1$k2,plain". Items without '&' stay
                // as they are, even if they contain ':'.
                if (!string.IsNullOrEmpty(value) && value.Contains('&'))
                {
                    var child_list = new List<string>();
                    string[] arr_child = value.Split('&');

                    for (int j = 0; j < arr_child.Length; j++)
                    {
                        var child_val = arr_child[j];
                        if (string.IsNullOrEmpty(child_val))
                        {
                            continue;
                        }
                        if (child_val.Contains(':'))
                        {
                            int index = child_val.IndexOf(':');
                            var child_value = child_val.Substring(0, index);
                            child_list.Add(child_value);
                        }
                        else
                        {
                            child_list.Add(child_val);
                        }
                    }
                    arrolist[i] = string.Join("$", child_list.ToArray());
                }
            }
            return string.Join(SplitString, arrolist);
        }

        public static string GetGuidCode()
        {
            // 32 lowercase hex digits without hyphens.
            return Guid.NewGuid().ToString("N").ToString();
        }

        public static string GenerateRandomNumber(int length)
        {
            // Draws uniformly from 35 characters, the digits 1 to 9 and the letters a to z, so 0
            // never appears.
            string code = "987654321abcdefghijklmnopqrstuvwxyz";
            char[] arrChar = new char[code.Length];
            arrChar = code.ToArray();
            StringBuilder builder = new StringBuilder();
            Random rnd = new Random();

            for (int i = 0; i < length; i++)
            {
                int idx = rnd.Next(0, code.Length);
                builder.Append(arrChar[idx].ToString());
            }
            return builder.ToString();
        }

        public static string GetDateStringByInt(int validTime)
        {
            // Counts whole days, rounded down. 90000 seconds (1.04 days) gives 1, anything under
            // 86400 gives the today label, and a negative value such as -10 floors to -1.
            var days = (int)Math.Floor(TimeSpan.FromSeconds(validTime).TotalDays);
            if (days == 0)
            {
                return "今天";
            }
            return days + "天后到期";
        }

        /// <summary>
        /// 秒到时分秒
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static string GetStrDuration(int? seconds)
        {
            if (seconds == null)
            {
                return "";
            }
            // Splits the seconds into hours, minutes and leftover seconds, so 3725 gives 1, 2 and
            // 5. Hours are not capped at 24.
            int hours = seconds.Value / 3600;
            int minutes = (seconds.Value - hours * 3600) / 60;
            int remainingSeconds = seconds.Value - hours * 3600 - minutes * 60;

            return $"{hours}时{minutes}分{remainingSeconds}秒";
        }
        /// <summary>
        /// 隐藏手机码部分数字
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public static string GetHideMobile(string mobile)
        {
            // Only input of exactly 11 characters is masked: the first 3 and last 3 characters are
            // kept with five asterisks between, so the length stays 11. Other lengths are returned
            // unchanged.
            if (mobile.Length != 11)
            {
                return mobile;
            }

            return mobile.Substring(0, 3) + "*****" + mobile.Substring(mobile.Length - 3, 3);
        }
        /// <summary>
        /// 转全角的函数(SBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>全角字符串</returns>
        public static string ToSBC(string input)
        {
            //半角转全角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // A space (32) maps to the ideographic space U+3000 (12288). Other printable ASCII
                // from 33 to 126 shifts by 65248 into the fullwidth block U+FF01 to U+FF5E, so 'A'
                // (65) becomes 65313.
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
        public static string ToDBC(string input)
        {
            //全角转半角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Inverse of ToSBC: U+3000 goes back to a space, and U+FF01 to U+FF5E go back to
                // ASCII 33 to 126. All other characters pass through unchanged.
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
        /// 获取14位流水号(年月日时分秒20210826135833)
        /// </summary>
        /// <returns></returns>
        public static string GetSerialNumber()
        {
            // Resolution is one second, so calls within the same second return the same value.
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }
        #region
        /// <summary>
        /// 将字符串转换为bytes
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetGb2312String(string str)
        {
            string result;
            byte[] arrByte = new byte[] { };
            try
            {
                arrByte = CodePagesEncodingProvider.Instance.GetEncoding("gb2312").GetBytes(str);
            }
            catch
            {
            }
            // Encodes to GB2312 and decodes back, so the result keeps only what GB2312 can
            // represent. Other characters come back as the encoding's replacement character.
            result = CodePagesEncodingProvider.Instance.GetEncoding("gb2312").GetString(arrByte, 0, arrByte.Length);
            return result;
        }
        /// <summary>
        /// 检查转换gir GB2312
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>

        public static bool IsGB2312(string str)
        {
            try
            {
                // Returns true when the text encodes to at least one byte. An empty string gives
                // false, and a null argument is caught and also gives false.
                byte[] sarr = CodePagesEncodingProvider.Instance.GetEncoding("GB2312").GetBytes(str);
                if (sarr.Length >= 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion
        ///<summary>
        /// base64  解码(asc解码后乱码)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ConvertFromBase64(string str)
        {
            byte[] outPut = Convert.FromBase64String(str);
            // The decoded bytes are read as UTF-8. Invalid Base64 throws FormatException.
            return UTF8Encoding.UTF8.GetString(outPut);
        }
        /// <summary>
        /// 获取随机文件名
        /// </summary>
        /// <returns></returns>
        public static string GetRandomFolderName()
        {
            string time = DateTime.Now.ToString("yyyyMMdd");
            // Layout is yyyyMMdd-<32 hex>-<8 random characters>, 50 characters in total.
            return time + "-" + GetGuidCode() + "-" + GetRandomString(8);
        }
        public static long GetRandomItemCode()
        {
            Random random = new Random();
            long code;
            do
            {
                // Draws sixteen-digit values from 1000_0000_0000_0000 up to, but not including,
                // 9999_0000_0000_0000. Values are redrawn until no digit is 0 or 9, so only the
                // digits 1 to 8 remain.
                code = random.NextInt64(1000_0000_0000_0000, 9999_0000_0000_0000);
            } while (code.ToString().Any(m => m == '0' || m == '9'));

            return code;
        }
        /// <summary>
        /// 获取系统随机字符串（可用于秘钥）
        /// </summary>
        /// <returns></returns>
        public static string GetRandomToken()
        {
            return Guid.NewGuid().ToString("N");
        }
        /// <summary> 生成随机字符串 </summary>
        public static string GetRandomString(int length)
        {
            string chars = "ABCDEFGHJKMNPQRSTWXZabcdefhijkmnprstwxyz123468";  //用到的字符 
            // Seeded from the clock ticks truncated to int, so two calls that read the same Ticks
            // value produce the same string. The alphabet has 46 characters.
            Random rnd = new Random((int)DateTime.Now.Ticks);

            //用随机数作为索引，在chars字符串里取一个值，并在后面拼上该值
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                int start = rnd.Next(chars.Length);   //制定一个随机开始值
                result.Append(chars.Substring(start, 1));
            }
            return result.ToString();
        }

        /// <summary> 生成随机整数字符串 </summary>
        public static string GetRandomIntString(int length)
        {
            // Same scheme as GetRandomString over the seven digits 1, 2, 3, 4, 5, 6 and 8.
            string chars = "1234568";  //用到的字符 
            Random rnd = new Random((int)DateTime.Now.Ticks);

            //用随机数作为索引，在chars字符串里取一个值，并在后面拼上该值
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                int start = rnd.Next(chars.Length);   //制定一个随机开始值
                result.Append(chars.Substring(start, 1));
            }
            return result.ToString();
        }

        /// <summary> 生成随机字符串 </summary>
        public static string GetRandItemCode(string type)
        {
            // Eight digits from month, day, hour and minute, each zero-padded, so month 1, day 2
            // at 03:04 gives 01020304.
            string chars = DateTime.Now.Month.ToString("d2") + DateTime.Now.Day.ToString("d2") + DateTime.Now.Hour.ToString("d2") + DateTime.Now.Minute.ToString("d2");  //用到的字符 
            Random rnd = new Random();

            //用随机数作为索引，在chars字符串里取一个值，并在后面拼上该值
            StringBuilder result = new StringBuilder(type);
            for (int i = 0, count = chars.Length; i < count; i++)
            {
                var rndIndex = rnd.Next(chars.Length);
                var rndChar = chars[rndIndex];
                result.Append(rndChar);
                // Each drawn digit is removed from the pool, so the output is the type prefix
                // followed by a random permutation of those eight digits. Its total length is
                // type.Length + 8.
                chars = chars.Remove(rndIndex, 1);
            }
            return result.ToString();
        }

        /// <summary> 获取详细地址 </summary>
        public static string GetDetailAddress(string province, string city, string area, string detail)
        {
            StringBuilder builder = new StringBuilder();
            // Parts are joined with no separator, and a null part appends nothing.
            builder.Append(province);
            builder.Append(city);
            builder.Append(area);
            builder.Append(detail);

            return builder.ToString();
        }

        /// <summary> 获取大小 </summary>
        public static string GetSpaceSize(string fileSize)
        {
            long size = 0;
            // Null or empty text counts as size 0. Non-numeric text returns "0" directly.
            if (!string.IsNullOrEmpty(fileSize) && !long.TryParse(fileSize, out size))
            {
                return "0";
            }
            return GetSpaceSize(size);
        }

        /// <summary> 获取大小 </summary>
        public static string GetSpaceSize(long size)
        {
            if (size <= 0)
            {
                return "0";
            }
            // Converts bytes to megabytes with two decimals, so 1572864 gives 1.50. Zero or
            // negative sizes give "0", and the decimal separator follows the current culture.
            decimal mb = (decimal)size / (1024 * 1024);
            return mb.ToString("f2");
        }



        /// <summary>
        /// 替换特殊字符
        /// </summary>
        /// <param name="orgStr"></param>
        /// <param name="isUrlPath"></param>
        /// <returns></returns>
        public static string ReplaceSpecStr(string orgStr, bool isUrlPath = true)
        {
            string retStr = orgStr;
            if (!string.IsNullOrEmpty(retStr))
            {
                //url规则--->所有不编码的字符不允许出现,替换掉此类字符串
                //RFC2396规定的字符
                //保留的字符：";" | "/" | "？" | ":" | "@" | "&" | "=" | "+" | “$”|"
                //不编码的字符："-"|"。|"*"|"_"|"0-9"|"a-z"|"A-Z"|"!"|"~"|"*"|"'"|"("|")"
                //不使用编码的字符： ""<"|">"|"#"|"%"|"{"|"}"|"|"|"\"|"^"|"["|"]"|"`"      
                //上面三类以外的字符作为被编码的字符对待               

                retStr = retStr.Replace("/", "\\");
                // Slashes become backslashes, and %, : and ? are removed. ASCII parentheses become
                // fullwidth ones, & is removed only when isUrlPath is true, and both ASCII and
                // fullwidth exclamation marks are removed. So "a/b(c)?!" becomes "a\b（c）".
                retStr = retStr.Replace("%", "");
                retStr = retStr.Replace("(", "（");
                retStr = retStr.Replace(")", "）");
                retStr = retStr.Replace(":", "");
                retStr = retStr.Replace("?", "");
                if (isUrlPath)
                {
                    retStr = retStr.Replace("&", "");
                }

                Regex regex = new Regex(@"!");
                Regex regex1 = new Regex(@"！");
                if (regex.IsMatch(retStr) || regex1.IsMatch(retStr))
                {
                    retStr = retStr.Replace("！", "").Replace("!", "");
                }
            }
            return retStr;
        }

        /// <summary>
        /// 把请求流转换为文件
        /// </summary>
        /// <param name="stream">数据流</param>
        /// <param name="fileName">保存文件名</param>
        public static void StreamToFile(Stream stream, string fileName)
        {
            // 把 Stream 转换成 byte[]
            byte[] bytes = new byte[stream.Length];
            // Requires a seekable stream with a known Length. The whole content is buffered in
            // memory, and the position is reset to 0 afterwards so the caller can read the stream
            // again. ReadExactly throws if fewer bytes arrive.
            stream.Seek(0, SeekOrigin.Begin);
            stream.ReadExactly(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            // 把 byte[] 写入文件
            using FileStream fs = new FileStream(fileName, FileMode.Create);
            using BinaryWriter bw = new BinaryWriter(fs);
            // FileMode.Create overwrites any existing file with the same name.
            bw.Write(bytes);
            bw.Close();
            fs.Close();
        }


        /// <summary>
        /// 验证字符串是否含有特殊字符
        /// </summary>
        public static bool HasIllegalChar(string str)
        {
            if (string.IsNullOrEmpty(str))
                return false;

            return false;
        }

        public static long DateTimeToUnixTimestamp(DateTime time)
        {
            // DateTime subtraction ignores Kind, so the input's clock reading is counted as UTC.
            // The long cast truncates fractional seconds, so 90.7 seconds after the epoch gives
            // 90.
            DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            TimeSpan elapsedTime = time - unixEpoch;
            return (long)elapsedTime.TotalSeconds;
        }
    }
}

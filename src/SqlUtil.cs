/*
 * Static helpers that build parameterized Oracle insert and update statements from an object's
 * properties by reflection, write an audit row to a logging table, and append to a monthly text
 * log under the application folder. The other helpers parse message text. GetStringSplit breaks a
 * message into lines, GetRDTList and GetOBXList pick lines by marker, and the GetStrArrayData and
 * GetIntArrayData overloads index into a line's '^' fields, optionally after a '~' split. The
 * class keeps no state, and every database call goes through DbHelperOracle. The field-lookup
 * helpers return an empty string or zero instead of throwing when an index is out of range.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Data;
using System.Data.OracleClient;
using System.Globalization;
using System.Windows.Forms;
using System.IO;


namespace BookingPlatformService 
{
    public class SqlUtil
    {
        /// <summary>
        /// 插入语句
        /// </summary>
        /// <param name="dto">dto对象</param>
        /// <param name="tableName">表名称</param>
        /// <param name="seqNames">序列名称,逗号分开</param>
        /// <param name="seqColumns">序列字段名,逗号分开,需和seqNames对应起来</param>
        /// <returns></returns>
        public static int Insert(object dto, string tableName, string seqNames, string seqColumns)
        {
            // Builds "insert into T(cols) values (vals)". Sequence columns come first with
            // NAME.NEXTVAL, then each non-null property as a :Name bind parameter. Null properties
            // are left out of the statement entirely. Example: seqNames "SQ_A", seqColumns "ID"
            // and dto {Id=1, Name="x", Note=null} give insert into T(ID,Name) values
            // (SQ_A.NEXTVAL,:Name) with one parameter. Returns the affected-row count from
            // DbHelperOracle.
            List<OracleParameter> pramsList = new List<OracleParameter>(); 
            PropertyInfo[] pis = dto.GetType().GetProperties();
            StringBuilder colBui = new StringBuilder();
            StringBuilder valBui = new StringBuilder();

            if (!string.IsNullOrEmpty(seqNames))
            {
                // Names and columns are paired by position, and the loop runs over seqColumns, so
                // seqNames needs at least as many entries.
                String[] seqNamesAry = seqNames.Split(',');
                String[] seqColAry = seqColumns.Split(',');
                for (int i = 0; i < seqColAry.Length; i++)
                {
                    colBui.Append(seqColAry[i]).Append(",");
                    valBui.Append(seqNamesAry[i]).Append(".NEXTVAL").Append(",");
                }
            }
            foreach (PropertyInfo pi in pis)
            {
                object obj = pi.GetValue(dto, null);
                if (obj == null) continue;
                // Wrapping both sides in commas makes this a whole-name, case-insensitive match,
                // so "ID" does not match a property named PID. The property is skipped because its
                // column already appears in the list. seqColumns is lowercased here for each
                // non-null property, so it must not be null.
                if (("," + seqColumns.ToLower() + ",").Contains("," + (pi.Name.ToLower() + ",")))//当前字段名在seqColumns中,不再设置
                {
                    continue;
                }
                colBui.Append(pi.Name).Append(",");
                valBui.Append(":").Append(pi.Name).Append(",");
                pramsList.Add(new OracleParameter(":" + pi.Name, obj));
            }
            // Drops the trailing comma left by the loops, which requires that at least one column
            // was appended.
            colBui.Remove(colBui.Length - 1, 1);
            valBui.Remove(valBui.Length - 1, 1);
            StringBuilder SbSql = new StringBuilder();
            SbSql.Append("insert into ");
            SbSql.Append(tableName);
            SbSql.Append("(");
            SbSql.Append(colBui);
            SbSql.Append(") values (");
            SbSql.Append(valBui);
            SbSql.Append(")");
            return DbHelperOracle.ExecuteNoneQuery(SbSql.ToString(), pramsList.ToArray()); 
        }
        /// <summary>
        /// 更新语句
        /// </summary>
        /// <param name="dto">dto对象</param>
        /// <param name="tableName">表名</param>
        /// <param name="columns">不需要修改的字段名,多个逗号分开,,此字段作为where条件</param>
        /// <returns></returns>
        public static int Update(object dto, string tableName, string columns)
        {
            // Builds "update T set a=:a,... where k=:k and ..." from the non-null properties. A
            // name listed in columns (whole-name, case-insensitive) becomes an AND-ed where
            // condition, and any other name becomes a set assignment. Names are lowercased in both
            // the SQL and the parameter names. Example: columns "id" and dto {Id=5, Name="x"} give
            // update T set name=:name where id=:id.
            List<OracleParameter> pramsList = new List<OracleParameter>(); 
            PropertyInfo[] pis = dto.GetType().GetProperties();
            StringBuilder SbSql = new StringBuilder("update ");
            SbSql.Append(tableName);
            SbSql.Append(" set ");
            StringBuilder SbWhere = new StringBuilder();
            foreach (PropertyInfo pi in pis)
            {
                object obj = pi.GetValue(dto, null);
                if (obj == null) continue;
                if (!("," + columns.ToLower() + ",").Contains("," + (pi.Name.ToLower() + ",")))
                {
                    SbSql.Append(pi.Name.ToLower());
                    SbSql.Append("=");
                    SbSql.Append(":").Append(pi.Name.ToLower()).Append(",");
                    pramsList.Add(new OracleParameter(":" + pi.Name.ToLower(), obj));
                }
                else
                { 
                    // The first key opens the where clause, and later keys are joined with and.
                    if (SbWhere.Length == 0)
                    {
                        SbWhere.Append(" where ");
                    }
                    else {
                        SbWhere.Append(" and ");
                    }
                    SbWhere.Append(pi.Name.ToLower());
                    SbWhere.Append("=");
                    SbWhere.Append(":").Append(pi.Name.ToLower());
                    pramsList.Add(new OracleParameter(":" + pi.Name.ToLower(), obj));
                }
            }
            // Removes the comma after the last assignment.
            SbSql.Remove(SbSql.Length - 1, 1);
            // When no listed column has a non-null value, no where clause is added and the
            // statement applies to every row of the table.
            if (SbWhere.Length > 0)
            {
                SbSql.Append(SbWhere);
            }
            return DbHelperOracle.ExecuteNoneQuery(SbSql.ToString(), pramsList.ToArray()); 
        }
        /// <summary>
        /// 记录日志sql
        /// </summary>
        /// <param name="hl7Message"></param>
        public static void LogSql(string hl7Message)
        {
            // Writes one audit row holding the message, the date as yyyyMMdd and the time as
            // HH:mm:ss. Its key is fetched first from the sequence in a separate query. Any
            // exception, whether from the query, the insert or a null message, is swallowed, so
            // the caller is never interrupted.
            try
            {
                if (hl7Message == "")
                {
                    return;
                }

                // Messages of 1000 characters or more are cut to their first 999.
                if (hl7Message.Length >= 1000)
                { hl7Message = hl7Message.Substring(0, 999); }

                long seq = 0;
                string cmdText = " select SQ_ZS_FWJL00_ID0000.nextval from dual ";
                DataTable ldtbTemp = DbHelperOracle.Query(cmdText).Tables[0];
                // The sequence value is read as text and parsed to long before it is bound as
                // ID0000.
                seq = long.Parse(ldtbTemp.Rows[0][0].ToString());
                cmdText = "insert into ZS_FWJL00(HSMC00,HSCS00,CZRQ00,CZSJ00,IP0000,ID0000)   values(:HSMC00,:HSCS00,:CZRQ00,:CZSJ00,:IP0000,:ID0000)";
                OracleParameter[] parms = new OracleParameter[]{				                                                      
											new OracleParameter(":HSMC00",    "集成平台预约推送"),
											new OracleParameter(":HSCS00",    hl7Message),	
											new OracleParameter(":CZRQ00",    System.DateTime.Now.ToString("yyyyMMdd")),	
											new OracleParameter(":CZSJ00",    System.DateTime.Now.ToString("HH:mm:ss")),	
											new OracleParameter(":IP0000",    ""),
											new OracleParameter(":ID0000",   seq)};
                DbHelperOracle.ExecuteNoneQuery(cmdText, parms);
            }
            catch (Exception ex)
            {
               
            }
           

        }
        /// <summary>
        /// 获取文本分行数组
        /// </summary>
        /// <param name="messageString"></param>
        /// <returns></returns>
        public static string[] GetStringSplit(string messageString)
        {
            // Tries separators from most to least specific and moves on whenever the current split
            // yields at most one piece. Empty pieces are dropped, so blank lines vanish. Example:
            // "A\nB" gives one piece for \r\n and for \n\r, then ["A","B"] for \n. A single-line
            // message goes through all four splits and comes back as one element, and an empty
            // string gives an empty array.
            string[] tempStrAry = messageString.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (tempStrAry.Length <= 1)
            {
                tempStrAry = messageString.Split(new string[] { "\n\r" }, StringSplitOptions.RemoveEmptyEntries);

            }
            if (tempStrAry.Length <= 1)
            {
                tempStrAry = messageString.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
            if (tempStrAry.Length <= 1)
            {
                tempStrAry = messageString.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
            }
            return tempStrAry;
        }
        /// <summary>
        /// 获取第几个分隔字符^符号分割的字符串,str以^字符分割
        /// </summary>
        /// <param name="arr">字符串</param>
        /// <param name="index">分割的第几段</param>
        /// <returns>返回第几段字符串</returns>
        public static string GetFindLocationForArray(string arr, int index)
        {
            // index is one-based, so ("a^b^c", 2) returns "b". An index of zero, a negative index,
            // an index past the last field or a null string all yield an empty string.
            string s = "";
            try
            {
                string[] allSp = arr.Split('^');
                for (int j = 0; j < allSp.Length; j++)
                {
                    if (j == index - 1)
                    {
                        s = allSp[index - 1];
                        break;
                    }
                }
            }
            catch
            {
                s = "";
            }
            return s;
        }
        /// <summary>
        /// 格式化时间为yyyyMMdd
        /// </summary>
        /// <param name="strDate">yyyyMMddHHmmss</param>
        /// <returns>yyyyMMdd</returns>
        public static string GetFormatDate(string strDate)
        {
            // Expects exactly yyyyMMddHHmmss and keeps the date part as yyyyMMdd. On parse failure
            // it returns a single space, not an empty string.
            string s = "";
            try
            {
                s = DateTime.ParseExact(strDate, "yyyyMMddHHmmss", CultureInfo.CurrentCulture).ToString("yyyyMMdd");
            }
            catch
            {
                s = " ";
            }
            return s;
        }

        /// <summary>
        /// 获取字符串数据中第n个数据
        /// </summary>
        /// <param name="strArray">字符串数组</param>
        /// <param name="index">第n个位置</param>
        /// <returns>返回第n个位置字符串数据</returns>
        public static string GetArrayData(string[] strArray, int index)
        {
            // Uses a zero-based index. A null array or an index at or beyond the length returns an
            // empty string, and a negative index throws inside the try and also returns empty.
            string s = "";
            try
            {
                if (!(strArray == null))
                {
                    if (strArray.Length > index)
                    {
                        s = strArray[index];
                    }
                }
            }
            catch
            {
                s = "";
            }
            return s;
        }
        /// <summary>
        /// 获取字符串数据中第n意义数据
        /// </summary>
        /// <param name="strArray">字符串数组</param>
        /// <param name="index1">第几行</param>
        /// <param name="index2">第几个</param>
        /// <returns>返回第n行，n个位置字符串数据</returns>
        public static string GetStrArrayData(string[] strArray, int index1, int index2)
        {
            // index1 picks the line and index2 the '^' field within it, both zero-based, unlike
            // GetFindLocationForArray. The line is not split on '|', so field 0 holds everything
            // before the first '^'. Example: lines ["H", "P|1^b^c"] with (1, 1) return "b".
            string s = "";
            try
            {
                if (!(strArray == null))
                {
                    if (strArray.Length > index1)
                    {
                        string data = strArray[index1];
                        string[] hl = data.Split('^');
                        if (!(hl == null))
                        {
                            if (hl.Length > index2)
                            {
                                s = hl[index2];
                            }
                        }
                    }
                }
            }
            catch
            {
                s = "";
            }
            return s;
        }
        /// <summary>
        /// 获取行列数据
        /// </summary>
        /// <param name="strArray"></param>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        /// <returns></returns>
        public static int GetIntArrayData(string[] strArray, int index1, int index2)
        {
            // Performs the same lookup as the two-index GetStrArrayData, then parses the field. A
            // missing or non-numeric field leaves 0, so a caller sees 0 both for a stored zero and
            // for a miss.
            int iValue = 0;
            try
            {
                if (!(strArray == null))
                {
                    if (strArray.Length > index1)
                    {
                        string data = strArray[index1];
                        string[] hl = data.Split('^');
                        if (!(hl == null))
                        {
                            if (hl.Length > index2)
                            {
                                int.TryParse(hl[index2], out iValue);
                            }
                        }
                    }
                }
            }
            catch
            {
                iValue = 0;
            }
            return iValue;
        }      
        /// <summary>
        /// 获取字符串数据中第n意义数据
        /// </summary>
        /// <param name="strArray">字符串数组</param>
        /// <param name="index1">第~行</param>
        /// <param name="index2">第~行</param>
        /// <param name="index3">第^个</param>
        /// <returns>返回第n~n++^++行，n个位置字符串数据</returns>
        public static string GetStrArrayData(string[] strArray, int index1, int index2, int index3)
        {
            // Uses three zero-based levels: index1 picks the line, index2 the '~'-separated part
            // and index3 the '^' field inside it. Example: lines ["a^b~c^d"] with (0, 1, 1) split
            // into "a^b" and "c^d", then into "c" and "d", and return "d".
            string s = "";
            try
            {
                if (!(strArray == null))
                {
                    if (strArray.Length > index1)
                    {
                        string data = strArray[index1];
                        string[] hl = data.Split('~');
                        if (!(hl == null))
                        {
                            if (hl.Length > index2)
                            {
                                data = hl[index2];
                                hl = data.Split('^');
                                if (!(hl == null))
                                {
                                    if (hl.Length > index3)
                                    {
                                        s = hl[index3];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                s = "";
            }
            return s;
        }
        /// <summary>
        /// 获取字符串数据中第n意义数据
        /// </summary>
        /// <param name="strArray"></param>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        /// <param name="index3"></param>
        /// <returns></returns>
        public static int GetIntArrayData(string[] strArray, int index1, int index2, int index3)
        {
            // Performs the three-level lookup as above and parses the result with int.TryParse.
            // Any miss or non-numeric text gives 0.
            int iValue = 0;
            try
            {
                if (!(strArray == null))
                {
                    if (strArray.Length > index1)
                    {
                        string data = strArray[index1];
                        string[] hl = data.Split('~');
                        if (!(hl == null))
                        {
                            if (hl.Length > index2)
                            {
                                data = hl[index2];
                                hl = data.Split('^');
                                if (!(hl == null))
                                {
                                    if (hl.Length > index3)
                                    {
                                        int.TryParse(hl[index3], out iValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                iValue = 0;
            }
            return iValue;
        }

        /// <summary>
        /// 格式化时间为HH:mm:ss
        /// </summary>
        /// <param name="strDate">yyyyMMddHHmmss</param>
        /// <returns>HH:mm:ss</returns>
        public static string GetFormatTime(string strDate)
        {
            // Takes the time part of a yyyyMMddHHmmss value as HH:mm:ss. Like GetFormatDate, it
            // returns a single space when parsing fails.
            string s = " ";
            try
            {
                s = DateTime.ParseExact(strDate, "yyyyMMddHHmmss", CultureInfo.CurrentCulture).ToString("HH:mm:ss");
            }
            catch
            {
                s = " ";
            }
            return s;
        }
        /// <summary>
        /// 获取RDT列表
        /// </summary>
        /// <param name="HL7List"></param>
        /// <returns></returns>
        public static List<string> GetRDTList(string[] HL7List)
        {
            // Keeps lines that contain "RDT|" anywhere, not only at the start, in their original
            // order. A null array throws.
            List<string> RDTList = new List<string>();
            foreach (string tempHl7 in HL7List)
            {
                if (tempHl7.Contains("RDT|"))
                {
                    RDTList.Add(tempHl7);
                }
            }
            return RDTList;
        }
        /// <summary>
        /// 获取OBX列表
        /// </summary>
        /// <param name="HL7List"></param>
        /// <returns></returns>
        public static List<string> GetOBXList(string[] HL7List)
        {
            // Applies the same filter as GetRDTList, matching "OBX|".
            List<string> OBXList = new List<string>();
            foreach (string tempHl7 in HL7List)
            {
                if (tempHl7.Contains("OBX|"))
                {
                    OBXList.Add(tempHl7);
                }
            }
            return OBXList;
        }
        /// <summary>
        ///  计算日期预计完成时长
        /// </summary>
        /// <param name="ksstr"></param>
        /// <param name="jsstr"></param>
        /// <returns></returns>
        public static double GetDUTime(string ksstr, string jsstr)
        {
            // Reads hours, minutes and seconds from fixed offsets 0, 3 and 6, so both arguments
            // must be HH:mm:ss strings of at least eight characters. The result is the second time
            // minus the first, in fractional hours. Example: ("08:30:00", "10:15:30") gives 2 -
            // 0.25 + 0.00833 = 1.7583. A second time earlier than the first yields a negative
            // value.
            int ksh = ksstr.Substring(0, 2) != null ? Convert.ToInt16(ksstr.Substring(0, 2)) : 0;

            int jsh = jsstr.Substring(0, 2) != null ? Convert.ToInt16(jsstr.Substring(0, 2)) : 0;

            int ksm = ksstr.Substring(3, 2) != null ? Convert.ToInt16(ksstr.Substring(3, 2)) : 0;

            int jsm = jsstr.Substring(3, 2) != null ? Convert.ToInt16(jsstr.Substring(3, 2)) : 0;

            int kss = ksstr.Substring(6, 2) != null ? Convert.ToInt16(ksstr.Substring(6, 2)) : 0;

            int jss = jsstr.Substring(6, 2) != null ? Convert.ToInt16(jsstr.Substring(6, 2)) : 0;

            return (jsh - ksh) + ((jsm / 60.0) - (ksm / 60.0)) + ((jss / 3600.0) - (kss / 3600.0));
        }

        /// <summary>
        /// 比较时间大小 分钟
        /// </summary>
        /// <param name="strTimeStart">时间1</param>
        /// <param name="strTimeEnd">时间2</param>
        public static double DateComparison(string strTimeStart, string strTimeEnd)
        {
            // Returns whole minutes from the first HH:mm:ss time to the second and drops the
            // seconds, so ("09:00:00", "10:30:45") gives 90. Both times parse onto the same day,
            // so swapping them gives -90. Any parse failure returns 0.
            try  
            {  
                DateTime t1 = DateTime.ParseExact(strTimeStart, "HH:mm:ss", CultureInfo.CurrentCulture);
                DateTime t2 = DateTime.ParseExact(strTimeEnd, "HH:mm:ss", CultureInfo.CurrentCulture);
                TimeSpan ts = t2 - t1;
                return (ts.Hours * 60) + ts.Minutes;
            }
            catch (Exception e)  
            {  
                return 0;
            }
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string RecordLog(string msg,string returnMsg,string startTime,string finishTime)
        {
            // Appends a block of lines holding the time, msg and returnMsg to log\logyyyyMM.log
            // under the startup folder, one file per month, in the system default encoding.
            // startTime and finishTime are not written to the file; they appear only in the
            // returned two-line summary. Exceptions are rethrown to the caller.
            try
            {
                if (Directory.Exists(Application.StartupPath + "\\log")==false)
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\log");
                }

                DateTime now = DateTime.Now;
                string logPath = Application.StartupPath + "\\log" + "\\log" + now.ToString("yyyyMM") + ".log";
                if (File.Exists(logPath) == false) File.Create(logPath).Close();
                FileStream fw = new FileStream(logPath, FileMode.Append);
                StreamWriter sw = new StreamWriter(fw, Encoding.Default);
                sw.WriteLine("时间:" + System.DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
                sw.WriteLine("调用方法：" + msg);
                sw.WriteLine("接收消息:" + returnMsg);
                sw.WriteLine();
                sw.Flush();
                // Closing the writer also closes the underlying FileStream, which releases the
                // file before the next call appends to it.
                sw.Close();
             string strResult = "开始执行《"+msg+"》"+ "----------------------------开始时间：" + startTime + "\r\n";
             strResult = strResult + "执行结束" + "--------------------------------------------结束时间：" + finishTime + "\r\n\r\n";
             return strResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

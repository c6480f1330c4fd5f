/*
 * Polls an Oracle outbox for pending admission, transfer, discharge, patient-update, drug and
 * non-drug order, and vital-sign records, and pushes each one as an HL7 message through one shared
 * HL7_MESSAGE instance. Every send handler runs the same pass: clear the message box, select one
 * scenario's rows whose fsbz00 is not 1, send each row, and on a reply containing "MSA|AA" write a
 * log entry through hl7; any other reply is shown instead. The handlers run from their buttons or,
 * once timing is started, from eleven System.Timers.Timer instances whose intervals in seconds
 * come from appSettings. The timers are built in the Load handler, so starting them, by hand or
 * through Auto_Run in Shown, relies on Load having run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Configuration;
using System.Security.Cryptography;
namespace BookingPlatformService
{
    public partial class FrmMain2 : Form
    {
        /// <summary>
        /// One HL7_MESSAGE instance serves every handler below; it builds and sends each message
        /// and writes the log entry after an accepted reply.
        /// </summary>
        private HL7_MESSAGE hl7 = new HL7_MESSAGE();

        /// <summary>
        /// Only the Load handler is attached here; the timers it creates are null until the form
        /// loads.
        /// </summary>
        public FrmMain2()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            // Load fires before Shown, so the timers exist by the time FrmMain2_Shown can call
            // btnTimeRecord_Click.
            this.Load += new EventHandler(timer_Load);
            // Log pruning runs once per process start, not on a schedule.
            DelLogFile();

        }
        /// <summary>
        /// Removes the log file for the same day one month earlier from
        /// log\&lt;year&gt;\&lt;yyyyMM&gt; under the current directory; older files and other days
        /// are left alone, so a file is only removed if the program starts on its matching day a
        /// month later.
        /// </summary>
        private void DelLogFile()
        {
            try
            {
                string str = Environment.CurrentDirectory + "\\log";
                string sYear;
                string sMonthNum, sDateNum,f;
                // All three parts use the date one month back, so the year and month folder and
                // the file name agree even in January, when the year folder is the previous
                // year's. AddMonths clamps to the last day of a shorter month, so running on the
                // 31st after a 30-day month targets the 30th.
                sYear = DateTime.Now.AddMonths(-1).Year.ToString();
                sMonthNum = DateTime.Now.AddMonths(-1).Date.ToString("yyyyMM");
                sDateNum = DateTime.Now.AddMonths(-1).Date.ToString("yyyyMMdd");
                str = str + "\\" + sYear + "\\" + sMonthNum;
                if (Directory.Exists(str))
                {
                    // GetFileSystemEntries returns subfolders as well as files; the File.Exists
                    // check below skips the folders.
                    string[] dire = Directory.GetFileSystemEntries(str);
                    for (int i = 0; i < dire.Length; i++)
                    {
                        //判断所获取到的是否为文件名（带全路径的，非文件夹名），根据判断执行相应的操作
                        f = dire[i];
                        if (File.Exists(f))
                        {
                            // The match ignores the extension, so any file named yyyyMMdd with any
                            // extension is deleted.
                            if (Path.GetFileNameWithoutExtension(f) == sDateNum)
                                File.Delete(f);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure is only logged; it does not stop the constructor.
                LogHelper.Info("删除文件错误" + e.Message + "\n");
            }
        }
        /// <summary>
        /// Creates the eleven scheduling timers, one per send handler, all starting disabled;
        /// btnTimeRecord_Click is the only code here that enables or disables them.
        /// </summary>
        private void timer_Load(object sender, EventArgs e)
        {
            // Each setting is a whole number of seconds. A missing key converts to 0, and a timer
            // interval of 0 or less makes the Timer constructor throw, so every key must hold a
            // positive integer. For example, a value of 60 gives an interval of 60000 ms.
            double TimeRecord1 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_PersonnelRecord"]);//HIS病人入院
            double TimeRecord2 = Convert.ToInt32(ConfigurationSettings.AppSettings["Appointment_Send"]);//HIS更新患者信息
            double TimeRecord3 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_Consulting_Room"]);//HIS病人转科
            double TimeRecord4 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_Dept"]);//出院登记
            // The GetScheduleSource key drives the cancel-discharge pass, which
            // btnScheduleSource_Click runs.
            double TimeRecord5 = Convert.ToInt32(ConfigurationSettings.AppSettings["GetScheduleSource"]);//(取消)出院登记
            double TimeRecord6 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_Register_Type"]);//HIS取消病人入院
            double TimeRecord7 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_Patient_Status"]);//药品执行
            double TimeRecord8 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_Patient_TZXX"]);//体温测量
            double TimeRecord9 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_Patient_Tz"]);//药品停止
            double TimeRecord10 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_Patient_fypyzFs"]);//非药品执行
            double TimeRecord11 = Convert.ToInt32(ConfigurationSettings.AppSettings["QRY_Patient_fypyzTz"]);//非药品停止

            //定时器在点击开始定时（Auto_Run=Y 时自动点击）后才启用
            timerYS = new System.Timers.Timer(TimeRecord1 * 1000);//HIS病人入院
            timerYS.Elapsed += new System.Timers.ElapsedEventHandler(timerYS_Elapsed);
            timerYS.Enabled = false;
            // Unlike the others this timer is not disabled explicitly, but a newly built
            // System.Timers.Timer is disabled until Enabled or Start is set.
            timerYY = new System.Timers.Timer(TimeRecord2 * 1000);//HIS更新患者信息
            timerYY.Elapsed += new System.Timers.ElapsedEventHandler(timerYY_Elapsed);
            
            timerZS = new System.Timers.Timer(TimeRecord3 * 1000);//HIS病人转科
            timerZS.Elapsed += new System.Timers.ElapsedEventHandler(timerZS_Elapsed);
            timerZS.Enabled = false;

            timerMZ = new System.Timers.Timer(TimeRecord4 * 1000);//出院登记
            timerMZ.Elapsed += new System.Timers.ElapsedEventHandler(timerMZ_Elapsed);
            timerMZ.Enabled = false;

            timerPB = new System.Timers.Timer(TimeRecord5 * 1000);//(取消)出院登记
            timerPB.Elapsed += new System.Timers.ElapsedEventHandler(timerPB_Elapsed);
            timerPB.Enabled = false;

            timerGH = new System.Timers.Timer(TimeRecord6 * 1000);//HIS取消病人入院
            timerGH.Elapsed += new System.Timers.ElapsedEventHandler(timerGH_Elapsed);
            timerGH.Enabled = false;

            timerJZ = new System.Timers.Timer(TimeRecord7 * 1000);//药品执行
            timerJZ.Elapsed += new System.Timers.ElapsedEventHandler(timerJZ_Elapsed);
            timerJZ.Enabled = false;

            timerTZXX = new System.Timers.Timer(TimeRecord8 * 1000);//体温测量
            timerTZXX.Elapsed += new System.Timers.ElapsedEventHandler(timerTZXX_Elapsed);
            timerTZXX.Enabled = false;

            timerTz = new System.Timers.Timer(TimeRecord9 * 1000);//药品停止
            timerTz.Elapsed += new System.Timers.ElapsedEventHandler(timerTz_Elapsed);
            timerTz.Enabled = false;

            timerfypyzFs = new System.Timers.Timer(TimeRecord10 * 1000);//非药品执行
            timerfypyzFs.Elapsed += new System.Timers.ElapsedEventHandler(timerfypyzFs_Elapsed);
            timerfypyzFs.Enabled = false;

            timerfypyzTz = new System.Timers.Timer(TimeRecord11 * 1000);//非药品停止
            timerfypyzTz.Elapsed += new System.Timers.ElapsedEventHandler(timerfypyzTz_Elapsed);
            timerfypyzTz.Enabled = false;
            //Elapsed 在窗体线程执行，不在线程池线程上写 txtMessage
            foreach (System.Timers.Timer timer in new System.Timers.Timer[] { timerYS, timerYY, timerZS, timerMZ, timerPB, timerGH, timerJZ, timerTZXX, timerTz, timerfypyzFs, timerfypyzTz })
                timer.SynchronizingObject = this;
        }
        //药品停止
        private void timerTz_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer stops for the length of the pass and restarts afterwards, so a slow
            // database or HL7 call cannot start a second pass of the same kind, and the next
            // interval counts from the end of this pass. The other ten Elapsed handlers follow the
            // same pattern.
            timerTz.Stop();
            // The timer and its ElapsedEventArgs are passed on as sender and e; the click handlers
            // do not read them.
            btnTz_Click(sender, e);
            timerTz.Start();
        }
        //非药品执行
        private void timerfypyzFs_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerfypyzFs.Stop();
            btnfypyzFs_Click(sender, e);
            timerfypyzFs.Start();
        }
        //非药品停止
        private void timerfypyzTz_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerfypyzTz.Stop();
            btnfypyzTz_Click(sender, e);
            timerfypyzTz.Start();
        }
        //体征
        private void timerTZXX_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerTZXX.Stop();
            btnbrtzxx_Click(sender, e);
            timerTZXX.Start();
        }
        //HIS病人入院
        private void timerYS_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The Stop and Start calls turn Enabled off and on, so pressing stop during a pass is
            // undone when this Start call runs afterwards.
            timerYS.Stop();
            btnQRY_PersonnelRecord_Click(sender, e);
            timerYS.Start();
        }
        //HIS更新患者信息
        private void timerYY_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerYY.Stop();
            btnAppointment_Send_Click(sender, e);
            timerYY.Start();
        }
        //HIS病人转科
        private void timerZS_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerZS.Stop();
            btnQRY_Consulting_Room_Click(sender, e);
            timerZS.Start();
        }
        //出院登记
        private void timerMZ_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerMZ.Stop();
            btnQRY_Dept_Click(sender, e);
            timerMZ.Start();
        }
        //(取消)出院登记
        private void timerPB_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerPB.Stop();
            btnScheduleSource_Click(sender, e);
            timerPB.Start();
        }
        //HIS取消病人入院
        private void timerGH_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerGH.Stop();
            btnQRY_Register_Type_Click(sender, e);
            timerGH.Start();
        }
        //药品执行
        private void timerJZ_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerJZ.Stop();
            btnPatientState_Click(sender, e);
            timerJZ.Start();
        }
        /// <summary>
        /// 取消出院发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnScheduleSource_Click(object sender, EventArgs e)
        {
            // Cancel-discharge pass: rows with scenario Patient_Discharge_Cancel and status 5 that
            // do not yet have fsbz00 = 1.
            try
            {
                // Each pass clears the box first, so with several timers running only the output
                // of the most recent pass stays visible.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n开始取消出院发送\n");
                //ADT^A13^ADT_A01 -- 取消出院
                string strQuerySQL = "select * from ZY_DFSADT t where  t.fscj00='Patient_Discharge_Cancel' and t.xmzt00='5' and t.fsbz00<>1";
                // Tables[0] is the single result set of the select; zero rows takes the "nothing
                // to send" branch.
                DataTable dt = DbHelperOracle.Query(strQuerySQL).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        // Each row's ZYID00 and id0000 values are the only inputs passed to the
                        // HL7 builder; the return value is the remote reply text.
                        strSendXML = hl7.send_his_qxcybr(item["ZYID00"].ToString(), item["id0000"].ToString());
                        // A reply counts as accepted only if it contains the HL7 acknowledgement
                        // segment text MSA|AA; any other reply, such as a rejection, is treated as
                        // an error.
                        if (strSendXML.Contains("MSA|AA"))
                        {
                            // The log entry is written only for accepted rows, tagged "ROBD", the
                            // same tag used by all six admission, transfer and discharge passes.
                            hl7.insert_log(item["ZYID00"].ToString(), item["id0000"].ToString(), "ROBD");
                            txtMessage.AppendText("\r\n取消出院发送成功\n");
                        }
                        else
                        {
                            // A rejected row is reported with the full reply text, and the loop
                            // goes on to the next row.
                            txtMessage.AppendText("\r\n取消出院发送错误：" + strSendXML);
                        }
                    }
                }
                else
                {
                    // This message also appears on every timer tick with no pending rows.
                    txtMessage.AppendText("\r\n无取消出院发送\n");
                }
            }
            catch (Exception ex)
            {
                // The try block wraps the whole loop, so an exception on one row skips every
                // remaining row until the next pass.
                LogHelper.Info("HIS取消出院发送错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// HIS病人入院发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQRY_PersonnelRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // Admission pass: scenario Patient_Admit with status 1; unlike most passes, its
                // messages carry a timestamp.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + " 开始HIS病人入院发送\n");
                //ADT^A01^ADT_A01 -- 入院
                string strQuerySQL = "select * from ZY_DFSADT t where  t.fscj00='Patient_Admit' and t.xmzt00='1' and t.fsbz00<>1";
                DataTable dt = DbHelperOracle.Query(strQuerySQL).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        // send_his_rybr builds the admission message from the same two row values
                        // used by the other patient passes.
                        strSendXML = hl7.send_his_rybr(item["ZYID00"].ToString(), item["id0000"].ToString());
                        if (strSendXML.Contains("MSA|AA"))
                        {
                            hl7.insert_log(item["ZYID00"].ToString(), item["id0000"].ToString(), "ROBD");
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "HIS病人入院发送成功\n");
                        }
                        else
                        {
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "HIS病人入院发送错误：" + strSendXML);
                        }
                    }
                }
                else
                {
                    txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + " 无HIS病人入院发送\n");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("HIS病人入院发送错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// 出院登记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQRY_Dept_Click(object sender, EventArgs e)
        {
            try
            {
                // Discharge pass: scenario Patient_Discharge with status 4, sent with
                // send_his_cybr.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n开始出院登记发送\n");
                //ADT^A03^ADT_A03 -- 出院
                string strQuerySQL = "select * from ZY_DFSADT t where  t.fscj00='Patient_Discharge' and t.xmzt00='4'   and t.fsbz00<>1";
                DataTable dt = DbHelperOracle.Query(strQuerySQL).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        strSendXML = hl7.send_his_cybr(item["ZYID00"].ToString(), item["id0000"].ToString());
                        if (strSendXML.Contains("MSA|AA"))
                        {
                            hl7.insert_log(item["ZYID00"].ToString(), item["id0000"].ToString(), "ROBD");
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "出院登记发送成功\n");
                        }
                        else
                        {
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "出院登记发送错误：" + strSendXML);
                        }
                    }
                }
                else
                {
                    // The "nothing to send" line here has no timestamp, unlike the success and
                    // error lines above it.
                    txtMessage.AppendText("\r\n无出院登记发送\n");
                }
            }
            catch (Exception ex)
            {
                // The log text reads as "nothing to send" although it records an exception;
                // searches of the log should use this wording.
                LogHelper.Info("无出院登记发送" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
            
        }
        /// <summary>
        /// HIS取消病人入院
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQRY_Register_Type_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel-admission pass: scenario Patient_Admit_Cancel with status 2, sent with
                // send_his_qxrybr.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n开始HIS取消病人入院发送\n");
                //ADT^A11^ADT_A09 -- 取消入院
                string strQuerySQL = "select * from ZY_DFSADT t where  t.fscj00='Patient_Admit_Cancel' and t.xmzt00='2'  and t.fsbz00<>1";
                DataTable dt = DbHelperOracle.Query(strQuerySQL).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        strSendXML = hl7.send_his_qxrybr(item["ZYID00"].ToString(), item["id0000"].ToString());
                        if (strSendXML.Contains("MSA|AA"))
                        {
                            hl7.insert_log(item["ZYID00"].ToString(), item["id0000"].ToString(), "ROBD");
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "HIS取消病人入院发送成功\n");
                        }
                        else
                        {
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "HIS取消病人入院发送错误：" + strSendXML);
                        }
                    }
                }
                else
                {
                    txtMessage.AppendText("\r\n无HIS取消病人入院发送\n");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("HIS取消病人入院发送错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// HIS病人转科发送入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQRY_Consulting_Room_Click(object sender, EventArgs e)
        {
            try
            {
                // Transfer pass: scenario Patient_Transfer with status 3, sent with send_his_brzk.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n开始HIS病人转科发送\n");
                //ADT^A02^ADT_A02 转科
                string strQuerySQL = "select * from ZY_DFSADT t where   t.fscj00='Patient_Transfer' and t.xmzt00='3'  and t.fsbz00<>1";
                DataTable dt = DbHelperOracle.Query(strQuerySQL).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        strSendXML = hl7.send_his_brzk(item["ZYID00"].ToString(), item["id0000"].ToString());
                        if (strSendXML.Contains("MSA|AA"))
                        {
                            hl7.insert_log(item["ZYID00"].ToString(), item["id0000"].ToString(), "ROBD");
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "HIS病人转科发送成功\n");
                        }
                        else
                        {
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "HIS病人转科发送错误：" + strSendXML);
                        }
                    }
                }
                else
                {
                    txtMessage.AppendText("\r\n无HIS病人转科发送\n");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("HIS病人转科发送错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// HIS更新患者信息发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAppointment_Send_Click(object sender, EventArgs e)
        {
            try
            {
                // Patient-update pass: scenario Patient_Update with status 6, sent with
                // send_his_gxbrxx.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n开始HIS更新患者信息发送\n");
                //ADT^A08^ADT_A09 -- 更新患者信息
                string strQuerySQL = "select * from ZY_DFSADT t where t.fscj00='Patient_Update' and t.xmzt00='6'  and t.fsbz00<>1";
                DataTable dt = DbHelperOracle.Query(strQuerySQL).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        strSendXML = hl7.send_his_gxbrxx(item["ZYID00"].ToString(), item["id0000"].ToString());
                        if (strSendXML.Contains("MSA|AA"))
                        {
                            hl7.insert_log(item["ZYID00"].ToString(), item["id0000"].ToString(), "ROBD");
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "HIS更新患者信息发送成功\n");
                        }
                        else
                        {
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "HIS更新患者信息发送错误：" + strSendXML);
                        }
                    }
                }
                else
                {
                    txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "无HIS更新患者信息发送\n");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("HIS更新患者信息发送错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 根据身份证号查询个人基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQRY_Person_Click(object sender, EventArgs e)
        {
            // One timestamp is reused so the MSH message time and the control ID match. The
            // message time uses yyyyMMddHHmmss.fff with a dot, and the control ID uses the same
            // digits without it.
            System.DateTime currentTime = System.DateTime.Now;//获取当前的时间
            // The string is an HL7 2.7 QBP^Q21 query: MSH header, QPD query parameters and RCP
            // response control, joined with CR LF.
            string str = @"MSH|^~\&|HCP|查询个人信息|HIS||"+ currentTime.ToString("yyyyMMddHHmmss.fff") + "|T|QBP^Q21^QBP_Q21|QRY_Person-"+ currentTime.ToString("yyyyMMddHHmmssfff") + "|P|2.7" +
            "\r\nQPD|Q21^QRY_Person^HL7|QP001||||'000000200001010000'||||" +
            "\r\nRCP|查询优先度(默认I)|8^LI|";
        }

        #region 定时
        /// <summary>
        /// 开启定时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTimeRecord_Click(object sender, EventArgs e)
        {
            // The button caption is the state flag, so the two literals here must match the
            // designer text and the captions set below exactly; any other caption does nothing.
            if (btnTimeRecord.Text == "开始定时")
            {
                // While timing runs, the manual send buttons are disabled, so a manual pass cannot
                // be started alongside a timed one.
                btnQRY_PersonnelRecord.Enabled = false;
                btnQRY_Register_Type.Enabled = false;
                btnQRY_Consulting_Room.Enabled = false;
                btnQRY_Dept.Enabled = false;
                btnScheduleSource.Enabled = false;
                btnAppointment_Send.Enabled = false;
                btnPatientState.Enabled = false;
                btnbrtzxx.Enabled = false;
                btnTz.Enabled= false;
                btnfypyzFs.Enabled= false;
                btnfypyzTz.Enabled = false;


                // Enabling a timer starts its first interval now; no pass runs until each interval
                // first elapses.
                txtMessage.AppendText("开始启动数据同步........\r\n\r\n");
                timerGH.Enabled = true;
                timerYY.Enabled = true;
                timerZS.Enabled = true;
                timerMZ.Enabled = true;
                timerPB.Enabled = true;
                timerYS.Enabled = true;
                timerJZ.Enabled = true;
                timerTZXX.Enabled = true;
                timerTz.Enabled = true;
                timerfypyzFs.Enabled = true;
                timerfypyzTz.Enabled = true;
                btnTimeRecord.Text = "停止定时";
            }
            else if (btnTimeRecord.Text == "停止定时")
            {
                // Stopping does not cancel a pass in progress; that pass runs to its end.
                btnQRY_PersonnelRecord.Enabled = true;
                btnQRY_Register_Type.Enabled = true;
                btnQRY_Consulting_Room.Enabled = true;
                btnQRY_Dept.Enabled = true;
                btnScheduleSource.Enabled = true;
                btnAppointment_Send.Enabled = true;
                btnPatientState.Enabled = true;
                btnTz.Enabled = true;
                btnfypyzFs.Enabled = true;
                btnfypyzTz.Enabled = true;
                btnbrtzxx.Enabled = true;
                timerGH.Enabled = false;
                timerYY.Enabled = false;
                timerZS.Enabled = false;
                timerMZ.Enabled = false;
                timerPB.Enabled = false;
                timerYS.Enabled = false;
                timerJZ.Enabled = false;
                timerTZXX.Enabled = false;
                timerTz.Enabled = false;
                timerfypyzFs.Enabled = false;
                timerfypyzTz.Enabled = false;
                txtMessage.AppendText("自动数据同步结束！\r\n\r\n");
                btnTimeRecord.Text = "开始定时";
            }
        }
        #endregion
        #region 患者医嘱执行状态
        /// <summary>
        /// 药品医嘱执行情况发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPatientState_Click(object sender, EventArgs e)
        {
            // Drug-order execution pass, reading ZY_DFSYZ0 instead of the patient table and
            // logging through insert_yz_log.
            try
            {
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n开始发送药品医嘱执行信息\n");
                //医嘱执行
                string strSQL = "";
                // The list holds only "NIS", so the outer loop runs once; the code is passed both
                // to the send call and to the log call.
                List<string> lstHCPDM = new List<string>();
                lstHCPDM.Add("NIS");
                foreach (string HCPDM in lstHCPDM)
                {
                    //医嘱执行             
                    strSQL = "select * from ZY_DFSYZ0 t where t.fscj00='Medical_Advice_Medicine_Send'  and XMZT00='1' and t.fsbz00<>1";
                    DataTable yzdt = DbHelperOracle.Query(strSQL).Tables[0];
                    if (yzdt.Rows.Count > 0)
                    {
                        foreach (DataRow item in yzdt.Rows)
                        {
                            // Order messages take two more inputs than the patient passes: the
                            // system code and the row's yzid00 value.
                            strSendXML = hl7.send_his_fsyzzx(item["ZYID00"].ToString(), item["id0000"].ToString(), HCPDM, item["yzid00"].ToString());
                            if (strSendXML.Contains("MSA|AA"))
                            {
                                // The log call gets the system code where the patient passes use
                                // the fixed "ROBD" tag.
                                hl7.insert_yz_log(item["ZYID00"].ToString(), item["id0000"].ToString(), HCPDM);
                                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送药品医嘱执行信息成功\n");
                            }
                            else
                            {
                                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送药品医嘱执行信息错误：" + strSendXML);
                            }
                        }
                    }
                    else
                    {
                        // With one list entry, this line appears at most once per pass.
                        txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "无发送药品医嘱执行信息\n");
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.Info("发送药品医嘱执行信息错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }
        #endregion
        #region 患者体征测量信息
        /// <summary>
        /// 病人体征测量信息发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnbrtzxx_Click(object sender, EventArgs e)
        {
            try
            {
                // Vital-sign pass: reads ZY_DFSTZ0 and filters only on fsbz00, with no scenario or
                // status condition.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n开始发送病人体征测量信息\n");

                string strSQL = "select * from ZY_DFSTZ0 t where t.fsbz00<>1 ";
                DataTable yzdt = DbHelperOracle.Query(strSQL).Tables[0];
                if (yzdt.Rows.Count > 0)
                {
                    foreach (DataRow item in yzdt.Rows)
                    {
                        // The third argument is the row's TZLBID value, not a system code.
                        strSendXML = hl7.send_his_fsbrtzxx(item["ZYID00"].ToString(), item["id0000"].ToString(), item["TZLBID"].ToString());
                        if (strSendXML.Contains("MSA|AA"))
                        {
                            // The vital-sign log tag is the fixed "HIS".
                            hl7.insert_tzxx_log(item["ZYID00"].ToString(), item["id0000"].ToString(), "HIS");
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送病人体征测量信息成功\n");
                        }
                        else
                        {
                            txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送病人体征测量信息错误：" + strSendXML);
                        }
                    }
                }
                else
                {
                    txtMessage.AppendText("\r\n无发送病人体征测量信息\n");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Info("发送病人体征测量信息错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }
        #endregion
        #region 患者医嘱停止状态
        //发送药品医嘱停止信息
        private void btnTz_Click(object sender, EventArgs e)
        {
            try
            {
                // Drug-order stop pass: scenario Medical_Advice_Stop with status 3, sent with
                // send_his_fsyztz.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + " 开始发送药品医嘱停止信息\n");
                //医嘱停止
                string strSQL = "";
                List<string> lstHCPDM = new List<string>();
                lstHCPDM.Add("NIS");

                foreach (string HCPDM in lstHCPDM)
                {
                    //医嘱停止             
                    strSQL = "select * from ZY_DFSYZ0 t where t.fscj00='Medical_Advice_Stop'  and XMZT00='3'  and t.fsbz00<>1";
                    DataTable yzdt = DbHelperOracle.Query(strSQL).Tables[0];
                    if (yzdt.Rows.Count > 0)
                    {
                        foreach (DataRow item in yzdt.Rows)
                        {
                            strSendXML = hl7.send_his_fsyztz(item["ZYID00"].ToString(), item["id0000"].ToString(), HCPDM, item["yzid00"].ToString());
                            if (strSendXML.Contains("MSA|AA"))
                            {
                                hl7.insert_yz_log(item["ZYID00"].ToString(), item["id0000"].ToString(), HCPDM);
                                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送药品医嘱停止信息成功\n");
                            }
                            else
                            {
                                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送药品医嘱停止信息错误：" + strSendXML);
                            }
                        }
                    }
                    else
                    {
                        txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + " 无发送药品医嘱停止信息\n");
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.Info("发送药品医嘱停止信息错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }
        #endregion
        #region 非药品医嘱执行信息
        //发送非药品医嘱执行信息
        private void btnfypyzFs_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-drug execution pass: scenario Nonmedicine_Advice_Execute with status 1, sent
                // with send_his_sfyzzx_fyp.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + " 开始发送非药品医嘱执行信息\n");
                //医嘱执行
                string strSQL = "";
                List<string> lstHCPDM = new List<string>();
                lstHCPDM.Add("NIS");
                foreach (string HCPDM in lstHCPDM)
                {
                    //医嘱执行             
                    strSQL = "select * from ZY_DFSYZ0 t where t.fscj00='Nonmedicine_Advice_Execute'  and XMZT00='1'  and t.fsbz00<>1";
                    DataTable yzdt = DbHelperOracle.Query(strSQL).Tables[0];
                    if (yzdt.Rows.Count > 0)
                    {
                        foreach (DataRow item in yzdt.Rows)
                        {
                            // Same argument order as the drug pass: patient row values first, then
                            // system code and yzid00.
                            strSendXML = hl7.send_his_sfyzzx_fyp(item["ZYID00"].ToString(), item["id0000"].ToString(), HCPDM, item["yzid00"].ToString());
                            if (strSendXML.Contains("MSA|AA"))
                            {
                                hl7.insert_yz_log(item["ZYID00"].ToString(), item["id0000"].ToString(), HCPDM);
                                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送非药品医嘱执行信息成功\n");
                            }
                            else
                            {
                                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送非药品医嘱执行信息错误：" + strSendXML);
                            }
                        }
                    }
                    else
                    {
                        txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + " 无发送非药品医嘱执行信息\n");
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.Info("发送非药品医嘱执行信息错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }
        #endregion
        #region 非药品医嘱停止信息
        //发送非药品医嘱停止信息
        private void btnfypyzTz_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-drug stop pass: scenario Nonmedicine_Advice_Stop with status 3, sent with
                // send_his_sfyzzx_tz_fyp.
                txtMessage.Text = "";
                string strSendXML = "";
                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "开始发送非药品医嘱停止信息\n");
                //医嘱停止
                string strSQL = "";
                List<string> lstHCPDM = new List<string>();
                lstHCPDM.Add("NIS");

                foreach (string HCPDM in lstHCPDM)
                {
                    //医嘱停止             
                    strSQL = "select * from ZY_DFSYZ0 t where t.fscj00='Nonmedicine_Advice_Stop'  and XMZT00='3'  and t.fsbz00<>1";
                    DataTable yzdt = DbHelperOracle.Query(strSQL).Tables[0];
                    if (yzdt.Rows.Count > 0)
                    {
                        foreach (DataRow item in yzdt.Rows)
                        {
                            strSendXML = hl7.send_his_sfyzzx_tz_fyp(item["ZYID00"].ToString(), item["id0000"].ToString(), HCPDM, item["yzid00"].ToString());
                            if (strSendXML.Contains("MSA|AA"))
                            {
                                // All four order passes log through insert_yz_log with the same
                                // arguments, whatever the scenario.
                                hl7.insert_yz_log(item["ZYID00"].ToString(), item["id0000"].ToString(), HCPDM);
                                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送非药品医嘱停止信息成功\n");
                            }
                            else
                            {
                                txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "发送非药品医嘱停止信息错误：" + strSendXML);
                            }
                        }
                    }
                    else
                    {
                        txtMessage.AppendText("\r\n" + System.DateTime.Now.ToString() + "无发送非药品医嘱停止信息\n");
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.Info("发送非药品医嘱停止信息错误" + ex.Message + "\n");
                txtMessage.AppendText("\r\n" + ex.Message);
            }
        }

        #endregion
        private void FrmMain2_Activated(object sender, EventArgs e)
        {
            
        }

        private void FrmMain2_Shown(object sender, EventArgs e)
        {
            // The Auto_Run key must exist, because ToString is called on the lookup result; only
            // the exact value Y starts timing automatically.
            if (ConfigurationSettings.AppSettings["Auto_Run"].ToString() == "Y")
            {
                // With the button disabled, timing started here cannot be stopped from the form.
                btnTimeRecord.Enabled = false;
                // Calling the handler directly with the button as sender takes the "开始定时" branch,
                // because the caption is still the designer default at this point.
                btnTimeRecord_Click(btnTimeRecord, new EventArgs());
            }
        }
    }
}

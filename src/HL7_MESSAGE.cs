/*
 * Turns Oracle rows for patient movement, orders and vital signs into HL7 v2.7 text, posts it
 * through the SOAP client and marks queue rows as sent. Every public send method ends in send_adt,
 * send_yz or the vital-sign builder. Each of these starts with get_msh and appends get_pid_pv1,
 * and every segment after the header is prefixed with "\r\n", so plain concatenation gives a valid
 * message. send logs the text, calls the platform with a new client, and returns the platform's
 * reply string unchanged. Marking a row as sent is a separate insert_*_log call; the send methods
 * never do it themselves.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Threading;

namespace BookingPlatformService
{
    /// <summary>
    /// HL7 v2.7 消息：组装、发送到集成平台、记录已发送
    /// </summary>
    public class HL7_MESSAGE
    {
        #region 病人流转（ZY_DFSADT）
        /// <summary>
        /// HIS病人入院 ADT^A01^ADT_A01
        /// </summary>
        public string send_his_rybr(string zyid, string id)
        {
            // The id is the queue row ID and ends up in the MSH control ID; with id 7 this gives
            // "Patient_Admit-7".
            return send_adt(zyid, id, "病人入院", "ADT^A01^ADT_A01", "Patient_Admit");
        }
        /// <summary>
        /// HIS取消病人入院 ADT^A11^ADT_A09
        /// </summary>
        public string send_his_qxrybr(string zyid, string id)
        {
            return send_adt(zyid, id, "取消病人入院", "ADT^A11^ADT_A09", "Patient_Admit_Cancel");
        }
        /// <summary>
        /// HIS病人转科 ADT^A02^ADT_A02
        /// </summary>
        public string send_his_brzk(string zyid, string id)
        {
            return send_adt(zyid, id, "病人转科", "ADT^A02^ADT_A02", "Patient_Transfer");
        }
        /// <summary>
        /// 出院登记 ADT^A03^ADT_A03
        /// </summary>
        public string send_his_cybr(string zyid, string id)
        {
            return send_adt(zyid, id, "出院登记", "ADT^A03^ADT_A03", "Patient_Discharge");
        }
        /// <summary>
        /// 取消出院 ADT^A13^ADT_A01
        /// </summary>
        public string send_his_qxcybr(string zyid, string id)
        {
            return send_adt(zyid, id, "取消出院", "ADT^A13^ADT_A01", "Patient_Discharge_Cancel");
        }
        /// <summary>
        /// HIS更新患者信息 ADT^A08^ADT_A09
        /// </summary>
        public string send_his_gxbrxx(string zyid, string id)
        {
            return send_adt(zyid, id, "更新患者信息", "ADT^A08^ADT_A09", "Patient_Update");
        }
        /// <summary>
        /// 病人流转消息：MSH、EVN、PID、PV1
        /// </summary>
        private string send_adt(string zyid, string id, string sm, string type, string cj)
        {
            // Movement messages always use the fixed sender "HCP" and put EVN between MSH and PID,
            // with EVN-1 empty and EVN-2 set to the current time.
            return send(get_msh("HCP", sm, type, cj, id) + "\r\nEVN||" + DateTime.Now.ToString("yyyyMMddHHmmss") + get_pid_pv1(zyid));
        }
        #endregion

        #region 医嘱（ZY_DFSYZ0）
        /// <summary>
        /// 药品医嘱执行 OMP^O09^OMP_O09
        /// </summary>
        public string send_his_fsyzzx(string zyid, string id, string hcpdm, string yzid)
        {
            return send_yz(zyid, id, hcpdm, yzid, "Medical_Advice_Medicine_Send", true, true);
        }
        /// <summary>
        /// 药品医嘱停止 OMP^O09^OMP_O09
        /// </summary>
        public string send_his_fsyztz(string zyid, string id, string hcpdm, string yzid)
        {
            return send_yz(zyid, id, hcpdm, yzid, "Medical_Advice_Stop", true, false);
        }
        /// <summary>
        /// 非药品医嘱执行 OML^O21^OML_O21
        /// </summary>
        public string send_his_sfyzzx_fyp(string zyid, string id, string hcpdm, string yzid)
        {
            return send_yz(zyid, id, hcpdm, yzid, "Nonmedicine_Advice_Execute", false, true);
        }
        /// <summary>
        /// 非药品医嘱停止 OML^O21^OML_O21
        /// </summary>
        public string send_his_sfyzzx_tz_fyp(string zyid, string id, string hcpdm, string yzid)
        {
            return send_yz(zyid, id, hcpdm, yzid, "Nonmedicine_Advice_Stop", false, false);
        }
        /// <summary>
        /// 医嘱消息：MSH、PID、PV1、ORC，药品RXO，非药品OBR
        /// </summary>
        /// <param name="yp">药品医嘱</param>
        /// <param name="zx">执行（否则停止）</param>
        private string send_yz(string zyid, string id, string hcpdm, string yzid, string cj, bool yp, bool zx)
        {
            // Rows[0] throws when no order has this YZID00, so the exception reaches the caller
            // and nothing is sent.
            DataRow yz = DbHelperOracle.Query("select * from ZY_BRYZK0 t where t.YZID00='" + yzid + "'").Tables[0].Rows[0];
            // For example, code X01 with name 阿莫西林 gives "X01^阿莫西林".
            string xm = yz["XMDM00"] + "^" + yz["XMMC00"];
            // Trace: a drug order being executed gives ORC|SC|Y7|||CM then RXO|X01^阿莫西林|0.5||g; a
            // stop gives SC→DC and CM→DC; a non-drug order gives OBR|1|Y7||X01^阿莫西林 in place of
            // RXO. The sender here is the caller's hcpdm, not "HCP".
            string strMessage = get_msh(hcpdm, (yp ? "药品医嘱" : "非药品医嘱") + (zx ? "执行" : "停止"), yp ? "OMP^O09^OMP_O09" : "OML^O21^OML_O21", cj, id)
                + get_pid_pv1(zyid)
                + "\r\nORC|" + (zx ? "SC" : "DC") + "|" + yzid + "|||" + (zx ? "CM" : "DC")
                + (yp ? "\r\nRXO|" + xm + "|" + yz["JL0000"] + "||" + yz["DW0000"] : "\r\nOBR|1|" + yzid + "||" + xm);
            return send(strMessage);
        }
        #endregion

        #region 体征（ZY_DFSTZ0）
        /// <summary>
        /// 病人体征测量信息 ORU^R01^ORU_R01
        /// </summary>
        public string send_his_fsbrtzxx(string zyid, string id, string tzlbid)
        {
            // The measurement is found by queue ID alone. tzlbid goes in OBX-3, the value in
            // OBX-5, the unit in OBX-6, result status F in OBX-11 and the measurement time in
            // OBX-14.
            DataRow tz = DbHelperOracle.Query("select * from ZY_DFSTZ0 t where t.ID0000='" + id + "'").Tables[0].Rows[0];
            return send(get_msh("HCP", "病人体征测量", "ORU^R01^ORU_R01", "Patient_Sign", id) + get_pid_pv1(zyid)
                + "\r\nOBX|1|NM|" + tzlbid + "||" + tz["CLZ000"] + "|" + tz["DW0000"] + "|||||F|||" + get_sj(tz["CLRQ00"], tz["CLSJ00"]));
        }
        #endregion

        #region 发送记录
        /// <summary>
        /// 病人流转已发送
        /// </summary>
        public void insert_log(string zyid, string id, string hcpdm)
        {
            update_fsbz("ZY_DFSADT", zyid, id, hcpdm);
        }
        /// <summary>
        /// 医嘱已发送
        /// </summary>
        public void insert_yz_log(string zyid, string id, string hcpdm)
        {
            update_fsbz("ZY_DFSYZ0", zyid, id, hcpdm);
        }
        /// <summary>
        /// 体征已发送
        /// </summary>
        public void insert_tzxx_log(string zyid, string id, string hcpdm)
        {
            update_fsbz("ZY_DFSTZ0", zyid, id, hcpdm);
        }
        /// <summary>
        /// 置发送标志FSBZ00=1，记下发送方和发送时间
        /// </summary>
        private void update_fsbz(string tableName, string zyid, string id, string hcpdm)
        {
            // ZYID00 and ID0000 are passed as the key columns. The send time is stored split into
            // yyyyMMdd and HH:mm:ss, the same split that get_sj joins back together.
            SqlUtil.Update(new { FSBZ00 = 1, HCPDM0 = hcpdm, FSRQ00 = DateTime.Now.ToString("yyyyMMdd"), FSSJ00 = DateTime.Now.ToString("HH:mm:ss"), ZYID00 = zyid, ID0000 = id }, tableName, "ZYID00,ID0000");
        }
        #endregion

        #region 公共部分
        /// <summary>
        /// MSH段，控制号为 场景-队列ID
        /// </summary>
        private string get_msh(string sender, string sm, string type, string cj, string id)
        {
            // The string is verbatim, so the backslash stays literal. Because MSH-1 is the "|"
            // itself, sender lands in MSH-3, sm in MSH-4, the time in MSH-7, type in MSH-9, the
            // control ID in MSH-10, P in MSH-11 and 2.7 in MSH-12.
            return @"MSH|^~\&|" + sender + "|" + sm + "|HIS||" + DateTime.Now.ToString("yyyyMMddHHmmss.fff") + "||" + type + "|" + cj + "-" + id + "|P|2.7";
        }
        /// <summary>
        /// PID、PV1段，取自病人信息ZY_BRXXK0
        /// </summary>
        private string get_pid_pv1(string zyid)
        {
            // Throws when the patient row is missing, which aborts whichever message is being
            // built.
            DataRow br = DbHelperOracle.Query("select * from ZY_BRXXK0 t where t.ZYID00='" + zyid + "'").Tables[0].Rows[0];
            // Making the array 46 long lets each index equal its PV1 field number; string.Join
            // writes unset null slots as empty fields.
            string[] pv1 = new string[46];
            pv1[0] = "PV1";
            pv1[1] = "1";
            pv1[2] = "I";
            // Assigned location: department code, then bed, then department name, e.g.
            // "0301^^12^内科".
            pv1[3] = br["KSDM00"] + "^^" + br["CWH000"] + "^" + br["KSMC00"];
            pv1[19] = zyid;
            pv1[44] = get_sj(br["RYRQ00"], br["RYSJ00"]);
            // For a patient who has not been discharged, both columns are DBNull, which
            // concatenates as empty text, so PV1-45 stays empty.
            pv1[45] = get_sj(br["CYRQ00"], br["CYSJ00"]);
            // PID-3 is zyid with assigning authority HIS, PID-5 the name, PID-7 the birth date and
            // PID-8 the sex.
            return "\r\nPID|1||" + zyid + "^^^HIS||" + br["XM0000"] + "||" + br["CSRQ00"] + "|" + br["XB0000"] + "\r\n" + string.Join("|", pv1);
        }
        /// <summary>
        /// 日期yyyyMMdd、时间HH:mm:ss合为yyyyMMddHHmmss
        /// </summary>
        private string get_sj(object rq, object sj)
        {
            // For example, "20261211" and "09:15:00" give "20261211091500".
            return rq + sj.ToString().Replace(":", "");
        }
        /// <summary>
        /// 记录并发送消息到集成平台，返回平台应答
        /// </summary>
        private string send(string strMessage)
        {
            // This runs before the service call, so the message is passed here even when the call
            // below throws.
            SqlUtil.LogSql(strMessage);
            // A new client is made for each message, using a default BasicHttpBinding and the
            // endpoint address from application settings.
            HIS.HISBookingPlatformServiceSoapClient client = new HIS.HISBookingPlatformServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(Properties.Settings.Default.HIS_HISBookingPlatformService));
            //Mono 的 WCF 同步调用会把内部回调投递到窗体线程而卡到超时，调用期间不用窗体的同步上下文
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            string strReturn;
            try
            {
                strReturn = client.YYPTHL7Interface(strMessage);
                client.Close();
            }
            finally
            {
                // Restoring in finally puts the form's context back even when the call throws, so
                // later UI code still posts to the form thread.
                SynchronizationContext.SetSynchronizationContext(context);
            }
            // This line is reached only after a successful call; an exception skips it and
            // propagates to the caller.
            LogHelper.Info("发送消息：" + strMessage + "\r\n平台应答：" + strReturn);
            return strReturn;
        }
        #endregion
    }
}

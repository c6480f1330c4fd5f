/*
 * Drives FrmMain2 against the database and the stub services. Each test empties the queue,
 * patient, order and service-log tables and creates a fresh form, seeds rows with Queue, and
 * triggers the form by invoking its click handler or letting its timer run. It then checks the
 * FSBZ00 sent flag and the message text found in ZS_FWJL00. Parallel runs are disabled because all
 * tests share the same tables and working-directory log folder. Private form fields are reached by
 * name through reflection, so renaming a form field breaks these tests only at run time.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BookingPlatformService.Tests
{
    /// <summary>
    /// FrmMain2 各作业：按钮发送、定时发送、启动时删除上月日志。需 stubs/up.sh 启动的替身
    /// </summary>
    public class FrmMain2Tests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own form.
        /// </summary>
        private readonly FrmMain2 frm;

        public FrmMain2Tests()
        {
            // ZS_FWJL00 is cleared as well, so Rows[0] in the theory is the message sent during
            // that test.
            foreach (string table in new[] { "ZY_DFSADT", "ZY_DFSYZ0", "ZY_DFSTZ0", "ZY_BRXXK0", "ZY_BRYZK0", "ZS_FWJL00" })
                Sql("delete from " + table);
            frm = new FrmMain2();
        }

        public void Dispose()
        {
            frm.Dispose();
        }

        private T Get<T>(string name)
        {
            // If no field has that name, GetField returns null and GetValue throws
            // NullReferenceException.
            return (T)typeof(FrmMain2).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        /// <summary>通过按钮的 Click 事件点击</summary>
        private void Click(string button)
        {
            // Calling the protected OnClick raises the Click handlers directly. PerformClick does
            // nothing for a button that cannot be selected, so the form never needs to be shown
            // for this.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Button>(button), new object[] { EventArgs.Empty });
        }

        private static void Sql(string sql)
        {
            DbHelperOracle.ExecuteNoneQuery(sql);
        }

        private static int Fsbz(string table, int id)
        {
            // Finds the row by ID only; throws when the row is missing.
            return Convert.ToInt32(DbHelperOracle.Query("select FSBZ00 from " + table + " where ID0000=" + id).Tables[0].Rows[0][0]);
        }

        /// <summary>病人及一条待发送记录（医嘱、体征连同其数据）</summary>
        private static void Queue(string table, int id, string fscj, string xmzt, string name)
        {
            // The patient key comes from the ID, e.g. 7 gives "Z7" and order "Y7". The patient
            // gets an admission time but no discharge time, and a null name is stored as SQL null.
            string zyid = "Z" + id;
            Sql("insert into ZY_BRXXK0(ZYID00,XM0000,XB0000,CSRQ00,KSDM00,KSMC00,CWH000,RYRQ00,RYSJ00) values('" + zyid + "',"
                + (name == null ? "null" : "'" + name + "'") + ",'F','19800101','0301','内科','12','20261201','08:30:00')");
            // A vital-sign queue row holds the measurement itself and has no scene or state
            // columns. An order also needs its ZY_BRYZK0 row, which send_yz reads.
            if (table == "ZY_DFSTZ0")
            {
                Sql("insert into ZY_DFSTZ0(ID0000,ZYID00,TZLBID,CLZ000,DW0000,CLRQ00,CLSJ00) values(" + id + ",'" + zyid + "','T01',36.8,'C','20261211','09:15:00')");
                return;
            }
            if (table == "ZY_DFSYZ0")
            {
                Sql("insert into ZY_BRYZK0(YZID00,ZYID00,XMDM00,XMMC00,JL0000,DW0000) values('Y" + id + "','" + zyid + "','X01','阿莫西林',0.5,'g')");
                Sql("insert into ZY_DFSYZ0(ID0000,ZYID00,YZID00,FSCJ00,XMZT00) values(" + id + ",'" + zyid + "','Y" + id + "','" + fscj + "','" + xmzt + "')");
                return;
            }
            Sql("insert into ZY_DFSADT(ID0000,ZYID00,FSCJ00,XMZT00) values(" + id + ",'" + zyid + "','" + fscj + "','" + xmzt + "')");
        }

        [Theory]
        [InlineData("btnQRY_PersonnelRecord", "ZY_DFSADT", "Patient_Admit", "1", "ADT^A01^ADT_A01", "\r\nEVN||")]
        [InlineData("btnQRY_Register_Type", "ZY_DFSADT", "Patient_Admit_Cancel", "2", "ADT^A11^ADT_A09", "\r\nEVN||")]
        [InlineData("btnQRY_Consulting_Room", "ZY_DFSADT", "Patient_Transfer", "3", "ADT^A02^ADT_A02", "\r\nEVN||")]
        [InlineData("btnQRY_Dept", "ZY_DFSADT", "Patient_Discharge", "4", "ADT^A03^ADT_A03", "\r\nEVN||")]
        [InlineData("btnScheduleSource", "ZY_DFSADT", "Patient_Discharge_Cancel", "5", "ADT^A13^ADT_A01", "\r\nEVN||")]
        [InlineData("btnAppointment_Send", "ZY_DFSADT", "Patient_Update", "6", "ADT^A08^ADT_A09", "\r\nEVN||")]
        [InlineData("btnPatientState", "ZY_DFSYZ0", "Medical_Advice_Medicine_Send", "1", "OMP^O09^OMP_O09", "\r\nORC|SC|Y7|||CM\r\nRXO|X01^阿莫西林|0.5||g")]
        [InlineData("btnTz", "ZY_DFSYZ0", "Medical_Advice_Stop", "3", "OMP^O09^OMP_O09", "\r\nORC|DC|Y7|||DC\r\nRXO|X01^阿莫西林|0.5||g")]
        [InlineData("btnfypyzFs", "ZY_DFSYZ0", "Nonmedicine_Advice_Execute", "1", "OML^O21^OML_O21", "\r\nORC|SC|Y7|||CM\r\nOBR|1|Y7||X01^阿莫西林")]
        [InlineData("btnfypyzTz", "ZY_DFSYZ0", "Nonmedicine_Advice_Stop", "3", "OML^O21^OML_O21", "\r\nORC|DC|Y7|||DC\r\nOBR|1|Y7||X01^阿莫西林")]
        [InlineData("btnbrtzxx", "ZY_DFSTZ0", null, null, "ORU^R01^ORU_R01", "\r\nOBX|1|NM|T01||36.8|C|||||F|||20261211091500")]
        public void Button_sends_queued_row_and_marks_it_sent(string button, string table, string fscj, string xmzt, string type, string segments)
        {
            Queue(table, 7, fscj, xmzt, "张三");

            Click(button);

            Assert.Equal(1, Fsbz(table, 7));
            string message = DbHelperOracle.Query("select HSCS00 from ZS_FWJL00").Tables[0].Rows[0][0].ToString();
            string[] lines = message.Split(new[] { "\r\n" }, StringSplitOptions.None);
            // MSH-1 is the separator, so split index 8 is MSH-9, the message type.
            Assert.Equal(type, lines[0].Split('|')[8]);
            // PID is the third line when an EVN segment follows MSH (movement messages) and the
            // second line otherwise.
            Assert.StartsWith("PID|1||Z7^^^HIS||张三||19800101|F", lines[lines[1].StartsWith("EVN") ? 2 : 1]);
            string[] pv1 = Array.Find(lines, l => l.StartsWith("PV1|")).Split('|');
            // PV1-44 joins the seeded 20261201 and 08:30:00 into 20261201083000.
            Assert.Equal(new[] { "I", "0301^^12^内科", "Z7", "20261201083000" }, new[] { pv1[2], pv1[3], pv1[19], pv1[44] });
            Assert.Contains(segments, message);
        }

        [Fact]
        public void Patient_without_name_is_refused_and_stays_queued()
        {
            // The nameless patient is queued first. Row 9 is still marked sent, which shows that
            // one refused message does not stop the rest of the batch.
            Queue("ZY_DFSADT", 8, "Patient_Admit", "1", null);
            Queue("ZY_DFSADT", 9, "Patient_Admit", "1", "王五");

            Click("btnQRY_PersonnelRecord");

            Assert.Equal(0, Fsbz("ZY_DFSADT", 8));
            Assert.Equal(1, Fsbz("ZY_DFSADT", 9));
            Assert.Contains("HIS病人入院发送错误：", Get<TextBox>("txtMessage").Text);
            Assert.Contains("MSA|AE", Get<TextBox>("txtMessage").Text);
        }

        [Fact]
        public void Timed_sync_sends_without_click_until_stopped()
        {
            frm.Show();
            Queue("ZY_DFSADT", 1, "Patient_Admit", "1", "张三");
            // A short interval lets several ticks fit inside the pumping windows below.
            Get<System.Timers.Timer>("timerYS").Interval = 200;
            Pump(1, () => false);
            Assert.Equal(0, Fsbz("ZY_DFSADT", 1)); //未开始定时不发送

            Click("btnTimeRecord");
            Assert.False(Get<Button>("btnQRY_PersonnelRecord").Enabled);
            Assert.Equal("停止定时", Get<Button>("btnTimeRecord").Text);
            // Sleeping without pumping messages keeps the form thread busy, so work posted to it
            // cannot run yet.
            Thread.Sleep(1000);
            Assert.Equal(0, Fsbz("ZY_DFSADT", 1)); //定时只在窗体线程上发送

            // Waits up to 10 seconds and stops early once the row is marked.
            Pump(10, () => Fsbz("ZY_DFSADT", 1) == 1);
            Assert.Equal(1, Fsbz("ZY_DFSADT", 1));

            Click("btnTimeRecord");
            Assert.True(Get<Button>("btnQRY_PersonnelRecord").Enabled);
            Assert.Equal("开始定时", Get<Button>("btnTimeRecord").Text);
            // This row is queued after the timer is stopped, so it must stay unsent.
            Queue("ZY_DFSADT", 2, "Patient_Admit", "1", "李四");
            Pump(1, () => false);
            Assert.Equal(0, Fsbz("ZY_DFSADT", 2));
        }

        /// <summary>处理窗体消息，直到条件成立或超时（秒）</summary>
        private static void Pump(int seconds, Func<bool> done)
        {
            // Checks the condition before each pass and sleeps 50 ms between passes. A timeout
            // does not fail the test by itself; the caller's assertion decides.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds && !done())
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void Start_deletes_log_of_same_day_last_month()
        {
            // AddMonths clamps to the last valid day, so the 31st followed by a shorter month
            // gives that month's last day.
            DateTime last = DateTime.Now.AddMonths(-1);
            string dir = Path.Combine(Environment.CurrentDirectory, "log", last.ToString("yyyy"), last.ToString("yyyyMM"));
            string same = Path.Combine(dir, last.ToString("yyyyMMdd") + ".log");
            // The neighbour day stays in the same month folder: day 15 gives day 14, and day 1
            // gives day 2.
            string other = Path.Combine(dir, last.AddDays(last.Day == 1 ? 1 : -1).ToString("yyyyMMdd") + ".log");
            Directory.CreateDirectory(dir);
            File.WriteAllText(same, "");
            File.WriteAllText(other, "");

            // Creating the form is enough to run the cleanup; no button or timer is involved.
            new FrmMain2().Dispose();

            Assert.False(File.Exists(same));
            Assert.True(File.Exists(other));
            File.Delete(other);
        }
    }
}

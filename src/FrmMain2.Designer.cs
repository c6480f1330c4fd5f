namespace BookingPlatformService
{
    partial class FrmMain2
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.btnScheduleSource = new System.Windows.Forms.Button();
            this.btnQRY_PersonnelRecord = new System.Windows.Forms.Button();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnQRY_Register_Type = new System.Windows.Forms.Button();
            this.btnQRY_Dept = new System.Windows.Forms.Button();
            this.btnQRY_Consulting_Room = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnfypyzTz = new System.Windows.Forms.Button();
            this.btnfypyzFs = new System.Windows.Forms.Button();
            this.btnTz = new System.Windows.Forms.Button();
            this.btnbrtzxx = new System.Windows.Forms.Button();
            this.btnPatientState = new System.Windows.Forms.Button();
            this.btnAppointment_Send = new System.Windows.Forms.Button();
            this.btnTimeRecord = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnScheduleSource
            // 
            this.btnScheduleSource.Location = new System.Drawing.Point(424, 12);
            this.btnScheduleSource.Name = "btnScheduleSource";
            this.btnScheduleSource.Size = new System.Drawing.Size(88, 39);
            this.btnScheduleSource.TabIndex = 0;
            this.btnScheduleSource.Text = "取消出院";
            this.btnScheduleSource.UseVisualStyleBackColor = true;
            this.btnScheduleSource.Click += new System.EventHandler(this.btnScheduleSource_Click);
            // 
            // btnQRY_PersonnelRecord
            // 
            this.btnQRY_PersonnelRecord.Location = new System.Drawing.Point(23, 12);
            this.btnQRY_PersonnelRecord.Name = "btnQRY_PersonnelRecord";
            this.btnQRY_PersonnelRecord.Size = new System.Drawing.Size(90, 39);
            this.btnQRY_PersonnelRecord.TabIndex = 1;
            this.btnQRY_PersonnelRecord.Text = "HIS病人入院";
            this.btnQRY_PersonnelRecord.UseVisualStyleBackColor = true;
            this.btnQRY_PersonnelRecord.Click += new System.EventHandler(this.btnQRY_PersonnelRecord_Click);
            // 
            // txtMessage
            // 
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.Location = new System.Drawing.Point(0, 105);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMessage.Size = new System.Drawing.Size(791, 252);
            this.txtMessage.TabIndex = 2;
            // 
            // btnQRY_Register_Type
            // 
            this.btnQRY_Register_Type.Location = new System.Drawing.Point(119, 12);
            this.btnQRY_Register_Type.Name = "btnQRY_Register_Type";
            this.btnQRY_Register_Type.Size = new System.Drawing.Size(108, 39);
            this.btnQRY_Register_Type.TabIndex = 4;
            this.btnQRY_Register_Type.Text = "HIS取消病人入院";
            this.btnQRY_Register_Type.UseVisualStyleBackColor = true;
            this.btnQRY_Register_Type.Click += new System.EventHandler(this.btnQRY_Register_Type_Click);
            // 
            // btnQRY_Dept
            // 
            this.btnQRY_Dept.Location = new System.Drawing.Point(338, 12);
            this.btnQRY_Dept.Name = "btnQRY_Dept";
            this.btnQRY_Dept.Size = new System.Drawing.Size(80, 39);
            this.btnQRY_Dept.TabIndex = 5;
            this.btnQRY_Dept.Text = "出院登记";
            this.btnQRY_Dept.UseVisualStyleBackColor = true;
            this.btnQRY_Dept.Click += new System.EventHandler(this.btnQRY_Dept_Click);
            // 
            // btnQRY_Consulting_Room
            // 
            this.btnQRY_Consulting_Room.Location = new System.Drawing.Point(233, 12);
            this.btnQRY_Consulting_Room.Name = "btnQRY_Consulting_Room";
            this.btnQRY_Consulting_Room.Size = new System.Drawing.Size(99, 39);
            this.btnQRY_Consulting_Room.TabIndex = 6;
            this.btnQRY_Consulting_Room.Text = "HIS病人转科";
            this.btnQRY_Consulting_Room.UseVisualStyleBackColor = true;
            this.btnQRY_Consulting_Room.Click += new System.EventHandler(this.btnQRY_Consulting_Room_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnfypyzTz);
            this.panel1.Controls.Add(this.btnfypyzFs);
            this.panel1.Controls.Add(this.btnTz);
            this.panel1.Controls.Add(this.btnbrtzxx);
            this.panel1.Controls.Add(this.btnPatientState);
            this.panel1.Controls.Add(this.btnAppointment_Send);
            this.panel1.Controls.Add(this.btnScheduleSource);
            this.panel1.Controls.Add(this.btnQRY_Consulting_Room);
            this.panel1.Controls.Add(this.btnQRY_PersonnelRecord);
            this.panel1.Controls.Add(this.btnQRY_Dept);
            this.panel1.Controls.Add(this.btnQRY_Register_Type);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(791, 105);
            this.panel1.TabIndex = 7;
            // 
            // btnfypyzTz
            // 
            this.btnfypyzTz.Location = new System.Drawing.Point(324, 57);
            this.btnfypyzTz.Name = "btnfypyzTz";
            this.btnfypyzTz.Size = new System.Drawing.Size(146, 39);
            this.btnfypyzTz.TabIndex = 10;
            this.btnfypyzTz.Text = "发送非药品医嘱停止信息";
            this.btnfypyzTz.UseVisualStyleBackColor = true;
            this.btnfypyzTz.Click += new System.EventHandler(this.btnfypyzTz_Click);
            // 
            // btnfypyzFs
            // 
            this.btnfypyzFs.Location = new System.Drawing.Point(165, 57);
            this.btnfypyzFs.Name = "btnfypyzFs";
            this.btnfypyzFs.Size = new System.Drawing.Size(153, 39);
            this.btnfypyzFs.TabIndex = 10;
            this.btnfypyzFs.Text = "发送非药品医嘱执行信息";
            this.btnfypyzFs.UseVisualStyleBackColor = true;
            this.btnfypyzFs.Click += new System.EventHandler(this.btnfypyzFs_Click);
            // 
            // btnTz
            // 
            this.btnTz.Location = new System.Drawing.Point(23, 57);
            this.btnTz.Name = "btnTz";
            this.btnTz.Size = new System.Drawing.Size(136, 39);
            this.btnTz.TabIndex = 10;
            this.btnTz.Text = "发送药品医嘱停止信息";
            this.btnTz.UseVisualStyleBackColor = true;
            this.btnTz.Click += new System.EventHandler(this.btnTz_Click);
            // 
            // btnbrtzxx
            // 
            this.btnbrtzxx.Location = new System.Drawing.Point(476, 57);
            this.btnbrtzxx.Name = "btnbrtzxx";
            this.btnbrtzxx.Size = new System.Drawing.Size(134, 39);
            this.btnbrtzxx.TabIndex = 9;
            this.btnbrtzxx.Text = "发送病人体征测量信息";
            this.btnbrtzxx.UseVisualStyleBackColor = true;
            this.btnbrtzxx.Click += new System.EventHandler(this.btnbrtzxx_Click);
            // 
            // btnPatientState
            // 
            this.btnPatientState.Location = new System.Drawing.Point(632, 12);
            this.btnPatientState.Name = "btnPatientState";
            this.btnPatientState.Size = new System.Drawing.Size(147, 39);
            this.btnPatientState.TabIndex = 8;
            this.btnPatientState.Text = "发送药品医嘱执行信息";
            this.btnPatientState.UseVisualStyleBackColor = true;
            this.btnPatientState.Click += new System.EventHandler(this.btnPatientState_Click);
            // 
            // btnAppointment_Send
            // 
            this.btnAppointment_Send.Location = new System.Drawing.Point(518, 12);
            this.btnAppointment_Send.Name = "btnAppointment_Send";
            this.btnAppointment_Send.Size = new System.Drawing.Size(108, 39);
            this.btnAppointment_Send.TabIndex = 7;
            this.btnAppointment_Send.Text = "HIS更新患者信息";
            this.btnAppointment_Send.UseVisualStyleBackColor = true;
            this.btnAppointment_Send.Click += new System.EventHandler(this.btnAppointment_Send_Click);
            // 
            // btnTimeRecord
            // 
            this.btnTimeRecord.Location = new System.Drawing.Point(281, 10);
            this.btnTimeRecord.Name = "btnTimeRecord";
            this.btnTimeRecord.Size = new System.Drawing.Size(189, 35);
            this.btnTimeRecord.TabIndex = 8;
            this.btnTimeRecord.Text = "开始定时";
            this.btnTimeRecord.UseVisualStyleBackColor = true;
            this.btnTimeRecord.Click += new System.EventHandler(this.btnTimeRecord_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnTimeRecord);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 357);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(791, 48);
            this.panel2.TabIndex = 8;
            // 
            // FrmMain2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 405);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "FrmMain2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "院感接口数据推送";
            this.Activated += new System.EventHandler(this.FrmMain2_Activated);
            this.Shown += new System.EventHandler(this.FrmMain2_Shown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnScheduleSource;
        private System.Windows.Forms.Button btnQRY_PersonnelRecord;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Button btnQRY_Register_Type;
        private System.Windows.Forms.Button btnQRY_Dept;
        private System.Windows.Forms.Button btnQRY_Consulting_Room;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAppointment_Send;
        private System.Windows.Forms.Button btnTimeRecord;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer timerYisheng;
        private System.Windows.Forms.Button btnPatientState;
        private System.Windows.Forms.Button btnbrtzxx;
        private System.Windows.Forms.Button btnTz;
        private System.Windows.Forms.Button btnfypyzTz;
        private System.Windows.Forms.Button btnfypyzFs;
        private System.Timers.Timer timerYS;
        private System.Timers.Timer timerYY;
        private System.Timers.Timer timerZS;
        private System.Timers.Timer timerMZ;
        private System.Timers.Timer timerPB;
        private System.Timers.Timer timerGH;
        private System.Timers.Timer timerJZ;
        private System.Timers.Timer timerTZXX;
        private System.Timers.Timer timerTz;
        private System.Timers.Timer timerfypyzFs;
        private System.Timers.Timer timerfypyzTz;
    }
}

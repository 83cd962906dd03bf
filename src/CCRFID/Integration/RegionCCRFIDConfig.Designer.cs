namespace DORTATEC.Integration
{
    partial class RegionCCRFIDConfig
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioButtonAlarm;
        private System.Windows.Forms.RadioButton radioButtonNoAlarm;
        private System.Windows.Forms.GroupBox groupBoxOtherSet;
        private System.Windows.Forms.TextBox textBoxflag;
        private System.Windows.Forms.Label labelflag;
        private System.Windows.Forms.CheckBox checkBoxGuanJian;
        private System.Windows.Forms.Label labelFloor;
        private DevComponents.Editors.IntegerInput integerInputFloor;
        private System.Windows.Forms.TextBox textBoxRegion;
        private System.Windows.Forms.Label labelRegion;
        protected DORTATEC.DORTATECControls.DORTATECTableControlItem btnSave;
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonAlarm = new System.Windows.Forms.RadioButton();
            this.radioButtonNoAlarm = new System.Windows.Forms.RadioButton();
            this.groupBoxOtherSet = new System.Windows.Forms.GroupBox();
            this.textBoxflag = new System.Windows.Forms.TextBox();
            this.labelflag = new System.Windows.Forms.Label();
            this.checkBoxGuanJian = new System.Windows.Forms.CheckBox();
            this.labelFloor = new System.Windows.Forms.Label();
            this.integerInputFloor = new DevComponents.Editors.IntegerInput();
            this.textBoxRegion = new System.Windows.Forms.TextBox();
            this.labelRegion = new System.Windows.Forms.Label();
            this.btnSave = new DORTATEC.DORTATECControls.DORTATECTableControlItem();
            this.groupBoxOtherSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputFloor)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAddress
            // 
            this.txtAddress.Margin = new System.Windows.Forms.Padding(4);
            this.txtAddress.TabIndex = 9;
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Margin = new System.Windows.Forms.Padding(4);
            this.txtDeviceName.TabIndex = 8;
            // 
            // txtX
            // 
            this.txtX.Margin = new System.Windows.Forms.Padding(4);
            this.txtX.TabIndex = 3;
            // 
            // txtY
            // 
            this.txtY.Margin = new System.Windows.Forms.Padding(4);
            this.txtY.TabIndex = 4;
            // 
            // textBoxVRatio
            // 
            this.textBoxVRatio.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxVRatio.TabIndex = 5;
            // 
            // txtMap
            // 
            this.txtMap.Margin = new System.Windows.Forms.Padding(4);
            this.txtMap.TabIndex = 0;
            // 
            // txtH
            // 
            this.txtH.Margin = new System.Windows.Forms.Padding(4);
            this.txtH.TabIndex = 6;
            // 
            // txtW
            // 
            this.txtW.Margin = new System.Windows.Forms.Padding(4);
            this.txtW.TabIndex = 7;
            // 
            // labelinterfaceName
            // 
            this.labelinterfaceName.Location = new System.Drawing.Point(13, 351);
            this.labelinterfaceName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // cmbInterfaceName
            // 
            this.cmbInterfaceName.Location = new System.Drawing.Point(80, 349);
            this.cmbInterfaceName.Margin = new System.Windows.Forms.Padding(4);
            // 
            // txtOrg
            // 
            this.txtOrg.Margin = new System.Windows.Forms.Padding(4);
            this.txtOrg.TabIndex = 1;
            // 
            // radioButtonAlarm
            // 
            this.radioButtonAlarm.AutoSize = true;
            this.radioButtonAlarm.Location = new System.Drawing.Point(80, 323);
            this.radioButtonAlarm.Name = "radioButtonAlarm";
            this.radioButtonAlarm.Size = new System.Drawing.Size(71, 16);
            this.radioButtonAlarm.TabIndex = 49;
            this.radioButtonAlarm.Text = "激活报警";
            this.radioButtonAlarm.UseVisualStyleBackColor = true;
            // 
            // radioButtonNoAlarm
            // 
            this.radioButtonNoAlarm.AutoSize = true;
            this.radioButtonNoAlarm.Checked = true;
            this.radioButtonNoAlarm.Location = new System.Drawing.Point(177, 323);
            this.radioButtonNoAlarm.Name = "radioButtonNoAlarm";
            this.radioButtonNoAlarm.Size = new System.Drawing.Size(83, 16);
            this.radioButtonNoAlarm.TabIndex = 49;
            this.radioButtonNoAlarm.TabStop = true;
            this.radioButtonNoAlarm.Text = "激活不报警";
            this.radioButtonNoAlarm.UseVisualStyleBackColor = true;
            // 
            // groupBoxOtherSet
            // 
            this.groupBoxOtherSet.Controls.Add(this.textBoxflag);
            this.groupBoxOtherSet.Controls.Add(this.labelflag);
            this.groupBoxOtherSet.Controls.Add(this.checkBoxGuanJian);
            this.groupBoxOtherSet.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.groupBoxOtherSet.Location = new System.Drawing.Point(80, 250);
            this.groupBoxOtherSet.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxOtherSet.Name = "groupBoxOtherSet";
            this.groupBoxOtherSet.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxOtherSet.Size = new System.Drawing.Size(191, 67);
            this.groupBoxOtherSet.TabIndex = 52;
            this.groupBoxOtherSet.TabStop = false;
            this.groupBoxOtherSet.Text = "串楼层抑制设置";
            // 
            // textBoxflag
            // 
            this.textBoxflag.Location = new System.Drawing.Point(99, 42);
            this.textBoxflag.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxflag.Name = "textBoxflag";
            this.textBoxflag.Size = new System.Drawing.Size(76, 21);
            this.textBoxflag.TabIndex = 2;
            // 
            // labelflag
            // 
            this.labelflag.AutoSize = true;
            this.labelflag.Location = new System.Drawing.Point(4, 45);
            this.labelflag.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelflag.Name = "labelflag";
            this.labelflag.Size = new System.Drawing.Size(95, 12);
            this.labelflag.TabIndex = 1;
            this.labelflag.Text = "关键定位器标识:";
            // 
            // checkBoxGuanJian
            // 
            this.checkBoxGuanJian.AutoSize = true;
            this.checkBoxGuanJian.Location = new System.Drawing.Point(7, 19);
            this.checkBoxGuanJian.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxGuanJian.Name = "checkBoxGuanJian";
            this.checkBoxGuanJian.Size = new System.Drawing.Size(84, 16);
            this.checkBoxGuanJian.TabIndex = 0;
            this.checkBoxGuanJian.Text = "关键定位器";
            this.checkBoxGuanJian.UseVisualStyleBackColor = true;
            // 
            // labelFloor
            // 
            this.labelFloor.AutoSize = true;
            this.labelFloor.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.labelFloor.Location = new System.Drawing.Point(37, 382);
            this.labelFloor.Name = "labelFloor";
            this.labelFloor.Size = new System.Drawing.Size(41, 12);
            this.labelFloor.TabIndex = 59;
            this.labelFloor.Text = "楼层：";
            // 
            // integerInputFloor
            // 
            this.integerInputFloor.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputFloor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputFloor.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputFloor.Font = new System.Drawing.Font("Arial", 9F);
            this.integerInputFloor.Location = new System.Drawing.Point(80, 377);
            this.integerInputFloor.Name = "integerInputFloor";
            this.integerInputFloor.ShowUpDown = true;
            this.integerInputFloor.Size = new System.Drawing.Size(72, 21);
            this.integerInputFloor.TabIndex = 58;
            this.integerInputFloor.Value = 1;
            // 
            // textBoxRegion
            // 
            this.textBoxRegion.AllowDrop = true;
            this.textBoxRegion.Location = new System.Drawing.Point(80, 409);
            this.textBoxRegion.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxRegion.Name = "textBoxRegion";
            this.textBoxRegion.ReadOnly = true;
            this.textBoxRegion.Size = new System.Drawing.Size(192, 21);
            this.textBoxRegion.TabIndex = 61;
            this.textBoxRegion.Text = "从地图树上拖拽区域到这里";
            this.textBoxRegion.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxRegion_DragDrop);
            this.textBoxRegion.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxRegion_DragEnter);
            // 
            // labelRegion
            // 
            this.labelRegion.AutoSize = true;
            this.labelRegion.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.labelRegion.Location = new System.Drawing.Point(13, 413);
            this.labelRegion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelRegion.Name = "labelRegion";
            this.labelRegion.Size = new System.Drawing.Size(65, 12);
            this.labelRegion.TabIndex = 60;
            this.labelRegion.Text = "所属区域：";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(80, 160, 220);
            this.btnSave.ColorMouseOver = System.Drawing.Color.FromArgb(1, 146, 255);
            this.btnSave.ColorNormal = System.Drawing.Color.FromArgb(80, 160, 220);
            this.btnSave.ColorSelect = System.Drawing.Color.FromArgb(17, 118, 193);
            this.btnSave.DisplayText = "保存";
            this.btnSave.Font = new System.Drawing.Font("黑体", 9F);
            this.btnSave.Index = -1;
            this.btnSave.Location = new System.Drawing.Point(111, 439);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Selected = false;
            this.btnSave.Size = new System.Drawing.Size(61, 24);
            this.btnSave.TabControl = null;
            this.btnSave.TabIndex = 111;
            this.btnSave.TabPanel = null;
            this.btnSave.TextAlign = System.Drawing.StringAlignment.Center;
            this.btnSave.TextColor = System.Drawing.Color.FromArgb(217, 237, 247);
            this.btnSave.TextFont = new System.Drawing.Font("黑体", 10.5F);
            this.btnSave.TextLeft = 14;
            this.btnSave.TextTop = 6;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // RegionCCRFIDConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.textBoxRegion);
            this.Controls.Add(this.labelRegion);
            this.Controls.Add(this.labelFloor);
            this.Controls.Add(this.integerInputFloor);
            this.Controls.Add(this.radioButtonAlarm);
            this.Controls.Add(this.radioButtonNoAlarm);
            this.Controls.Add(this.groupBoxOtherSet);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "RegionCCRFIDConfig";
            this.Size = new System.Drawing.Size(285, 473);
            this.Load += new System.EventHandler(this.RegionCCRFIDConfig_Load);
            this.Controls.SetChildIndex(this.labelZuoBiao, 0);
            this.Controls.SetChildIndex(this.labelhengzuobiao, 0);
            this.Controls.SetChildIndex(this.labelgao, 0);
            this.Controls.SetChildIndex(this.labelkuan, 0);
            this.Controls.SetChildIndex(this.labelDaxiao, 0);
            this.Controls.SetChildIndex(this.labelzongzuobiao, 0);
            this.Controls.SetChildIndex(this.groupBoxOtherSet, 0);
            this.Controls.SetChildIndex(this.labelzhuang, 0);
            this.Controls.SetChildIndex(this.labelzerenminjing, 0);
            this.Controls.SetChildIndex(this.labelJiGou, 0);
            this.Controls.SetChildIndex(this.labelmap, 0);
            this.Controls.SetChildIndex(this.cmbDept, 0);
            this.Controls.SetChildIndex(this.labelinterfaceName, 0);
            this.Controls.SetChildIndex(this.cmbInterfaceName, 0);
            this.Controls.SetChildIndex(this.labelAddressCode, 0);
            this.Controls.SetChildIndex(this.labelDeviceN, 0);
            this.Controls.SetChildIndex(this.radioButtonNoAlarm, 0);
            this.Controls.SetChildIndex(this.radioButtonAlarm, 0);
            this.Controls.SetChildIndex(this.txtMap, 0);
            this.Controls.SetChildIndex(this.txtOrg, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.label11, 0);
            this.Controls.SetChildIndex(this.button3DInfoPoint, 0);
            this.Controls.SetChildIndex(this.txtX, 0);
            this.Controls.SetChildIndex(this.txtY, 0);
            this.Controls.SetChildIndex(this.txtH, 0);
            this.Controls.SetChildIndex(this.txtW, 0);
            this.Controls.SetChildIndex(this.textBoxVRatio, 0);
            this.Controls.SetChildIndex(this.txtDeviceName, 0);
            this.Controls.SetChildIndex(this.txtAddress, 0);
            this.Controls.SetChildIndex(this.integerInputFloor, 0);
            this.Controls.SetChildIndex(this.labelFloor, 0);
            this.Controls.SetChildIndex(this.labelRegion, 0);
            this.Controls.SetChildIndex(this.textBoxRegion, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.groupBoxOtherSet.ResumeLayout(false);
            this.groupBoxOtherSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputFloor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

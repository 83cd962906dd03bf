/*
 * Edits the settings of an RFID device record in a panel derived from DeviceBaseConfig. InitData
 * copies the device's tag columns and named settings into the alarm choice, key-locator box and
 * flag, floor and region. The save button runs CheckData, then builds a new row when deviceBase
 * has no dataRow or edits the existing device, writes the floor to tag5 and closes the parent form
 * with OK. The region comes from dragging a "区域" tree node onto the read-only text box, whose Tag
 * carries the region GUID and whose Text carries its name.
 */
using System;
using System.Windows.Forms;

namespace DORTATEC.Integration
{
    public partial class RegionCCRFIDConfig : DeviceBaseConfig
    {
        public RegionCCRFIDConfig()
        {
            InitializeComponent();
        }

        public RegionCCRFIDConfig(string xml, DeviceBase db)
            : base(xml, db)
        {
            InitializeComponent();
        }

        public RegionCCRFIDConfig(DeviceBase db)
            : base(db)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls base.InitData first so rowDevice and deviceBase are loaded before the controls are
        /// filled. With a row, the tag columns are applied first and the named settings in the
        /// alarm region then overwrite them, so the settings win whenever both exist.
        /// </summary>
        protected override void InitData()
        {
            try
            {
                base.InitData();
                if (rowDevice != null)
                {
                    // Only the exact string "1" selects alarm; "0", an empty value or anything
                    // else selects no-alarm.
                    if (rowDevice["tag2"].ToString() == "1")
                    {
                        radioButtonAlarm.Checked = true;
                        radioButtonNoAlarm.Checked = false;
                    }
                    else
                    {
                        radioButtonNoAlarm.Checked = true;
                        radioButtonAlarm.Checked = false;
                    }

                    if (rowDevice["tag3"].ToString() == "1")
                    {
                        checkBoxGuanJian.Checked = true;
                    }
                    else
                    {
                        checkBoxGuanJian.Checked = false;
                    }

                    textBoxflag.Text = rowDevice["tag4"].ToString();		// 关键定位器标识

                    // The Tag holds the region GUID that CreateNewDeviceRow and EditDevice later
                    // read back; Text is only the shown name.
                    textBoxRegion.Tag = deviceBase.regionGuid;
                    if (deviceBase.regionGuid == "")
                    {
                        textBoxRegion.Text = "";
                    }
                    else
                    {
                        textBoxRegion.Text = rowDevice["tag6"].ToString();
                    }
                    #region alarm
                    // 激活设置
                    if (deviceBase.GetString("ALARMDEVICE") == "1")
                    {
                        radioButtonAlarm.Checked = true;
                        radioButtonNoAlarm.Checked = false;
                    }
                    else
                    {
                        radioButtonAlarm.Checked = false;
                        radioButtonNoAlarm.Checked = true;
                    }
                    if (deviceBase.GetString("GUANJIAN") == "1")
                    {
                        checkBoxGuanJian.Checked = true;
                    }
                    else
                    {
                        checkBoxGuanJian.Checked = false;
                    }
                    textBoxflag.Text = deviceBase.GetString("GUANJIANFLAG");
                    #endregion

                    // TryParse sets its out value to 0 when parsing fails, so the initial 1 does
                    // not survive: a missing or non-numeric "floor" setting shows 0, while "3"
                    // shows 3.
                    int floor = 1;
                    Int32.TryParse(deviceBase.GetString("floor"), out floor);
                    integerInputFloor.Value = floor;

                    //所属区域
                    textBoxRegion.Tag = deviceBase.regionGuid;
                    // Replaces the tag6 name shown above with the REGIONNAME setting, even when
                    // that setting is empty.
                    textBoxRegion.Text = deviceBase.GetString("REGIONNAME");
                }
                else
                {
                    #region alarm
                    // Without a row only the named settings are read, with the same rules as the
                    // branch above.
                    if (deviceBase.GetString("ALARMDEVICE") == "1")
                    {
                        radioButtonAlarm.Checked = true;
                        radioButtonNoAlarm.Checked = false;
                    }
                    else
                    {
                        radioButtonAlarm.Checked = false;
                        radioButtonNoAlarm.Checked = true;
                    }
                    if (deviceBase.GetString("GUANJIAN") == "1")
                    {
                        checkBoxGuanJian.Checked = true;
                    }
                    else
                    {
                        checkBoxGuanJian.Checked = false;
                    }
                    textBoxflag.Text = deviceBase.GetString("GUANJIANFLAG");
                    #endregion

                    int floor = 1;
                    Int32.TryParse(deviceBase.GetString("floor"), out floor);
                    integerInputFloor.Value = floor;

                    //所属区域
                    textBoxRegion.Tag = deviceBase.regionGuid;
                    textBoxRegion.Text = deviceBase.GetString("REGIONNAME");
                }
            }
            catch(Exception e)
            {
                // Errors are logged and the controls set before the failure keep their values.
                ErrorsAccess.Write(e);
            }
        }

        /// <summary>
        /// The base checks run first; the checks below run in order and the first failure shows its
        /// message and returns false.
        /// </summary>
        public override bool CheckData()
        {
            try
            {
                if (!base.CheckData())
                {
                    return false;
                }

                // Both the shown map name and the map key in Tag must be present; if Tag is null,
                // ToString throws and the catch returns false without a message.
                if (txtMap.Text.Trim() == string.Empty || txtMap.Tag.ToString().Trim() == string.Empty)
                {
                    MessageBox.Show("所属地图不能为空！");
                    return false;
                }
                // Each coordinate must be non-empty and must also pass CommonTools.IsNum.
                if (txtX.Text == string.Empty || !CommonTools.IsNum(txtX.Text)
                	|| txtY.Text == string.Empty || !CommonTools.IsNum(txtY.Text))
                {
                    MessageBox.Show("设备信息点坐标不合法！");
                    return false;
                }
                if (txtW.Text == string.Empty || !CommonTools.IsNum(txtW.Text)
                	|| txtH.Text == string.Empty || !CommonTools.IsNum(txtH.Text))
                {
                    MessageBox.Show("设备信息点大小不合法！");
                    return false;
                }
                if (txtDeviceName.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("设备信息点名称不能为空！");
                    return false;
                }
                if (txtAddress.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("设备信息点地址码不能为空！");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorsAccess.Write(e);
                return false;
            }
        }

        /// <summary>
        /// Extends the base row with this device's type marker and fields; tag1 is always "CCRFID".
        /// The floor is not written here; btnSave puts it in tag5.
        /// </summary>
        public override System.Data.DataRow CreateNewDeviceRow()
        {
            try
            {
                System.Data.DataRow dataRow = base.CreateNewDeviceRow();
                dataRow["tag1"] = "CCRFID";

                #region alarm
                if (radioButtonAlarm.Checked)
                {
                    dataRow["tag2"] = "1";
                }
                else
                {
                    dataRow["tag2"] = "0";
                }
                // tag3 is "1" for a key locator and "0" otherwise, the same encoding InitData
                // reads back.
                dataRow["tag3"] = checkBoxGuanJian.Checked ? "1" : "0";
                dataRow["tag4"] = textBoxflag.Text.Trim();
                #endregion

                // A null or empty Tag means no region; it is stored as the all-zero GUID string
                // with an empty name.
                if (textBoxRegion.Tag==null || textBoxRegion.Tag.ToString() == "")
                {
                    dataRow["RegionGUID"] = Guid.Empty.ToString();
                    dataRow["tag6"] = "";

                    // The in-memory deviceBase is updated along with the row, so its regionGuid
                    // and REGIONNAME setting agree with RegionGUID and tag6.
                    deviceBase.regionGuid = Guid.Empty.ToString();
                    deviceBase.SetString("REGIONNAME", "");
                }
                else
                {
                    dataRow["RegionGUID"] = textBoxRegion.Tag.ToString();
                    dataRow["tag6"] = textBoxRegion.Text;

                    deviceBase.regionGuid = textBoxRegion.Tag.ToString();
                    deviceBase.SetString("REGIONNAME", textBoxRegion.Text);
                }
                return dataRow;
            }
            catch(Exception e)
            {
                ErrorsAccess.Write(e);
                // On failure the caller receives null instead of a row.
                return null;
            }
        }

        /// <summary>
        /// Writes each value twice, into the dataRow tag column and into the matching named
        /// setting, so InitData finds the same value whichever source it reads.
        /// </summary>
        public override DeviceBase EditDevice()
        {
            try
            {
                deviceBase = base.EditDevice();
                // The cast assumes the base returns a RegionCCRFID; any other type gives null and
                // the next line throws into the catch.
                RegionCCRFID ccrfid = deviceBase as RegionCCRFID;
                ccrfid.dataRow["tag1"] = "CCRFID";

                #region alarm
                if (radioButtonAlarm.Checked)
                {
                    ccrfid.dataRow["tag2"] = "1";
                    ccrfid.SetString("ALARMDEVICE", "1");
                }
                else
                {
                    ccrfid.SetString("ALARMDEVICE", "0");
                    ccrfid.dataRow["tag2"] = "0";
                }

                if (checkBoxGuanJian.Checked)
                {
                    ccrfid.dataRow["tag3"] = "1";
                    ccrfid.SetString("GUANJIAN", "1");
                }
                else
                {
                    ccrfid.dataRow["tag3"] = "0";
                    ccrfid.SetString("GUANJIAN", "0");
                }
                // The flag is stored as typed here, without the Trim applied in
                // CreateNewDeviceRow.
                ccrfid.dataRow["tag4"] = textBoxflag.Text;
                ccrfid.SetString("GUANJIANFLAG", textBoxflag.Text);
                #endregion

                // The floor is kept as the "floor" setting that InitData parses; btnSave also
                // copies it to tag5.
                deviceBase.SetString("floor", integerInputFloor.Value.ToString());

                // An empty Tag resets the region to the all-zero GUID and clears the tag6 name, as
                // in CreateNewDeviceRow.
                if(textBoxRegion.Tag==null||textBoxRegion.Tag.ToString()=="")
                {
                    deviceBase.regionGuid = Guid.Empty.ToString();
                    deviceBase.dataRow["RegionGUID"] = Guid.Empty.ToString();
                    deviceBase.dataRow["tag6"] = "";
                }
                else
                {
                    deviceBase.regionGuid = textBoxRegion.Tag.ToString();
                    deviceBase.dataRow["RegionGUID"] = textBoxRegion.Tag.ToString();
                    deviceBase.dataRow["tag6"] = textBoxRegion.Text;
                }
                return ccrfid;
            }
            catch (Exception e)
            {
                ErrorsAccess.Write(e);
                return null;
            }
        }

        private void RegionCCRFIDConfig_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Nothing is saved unless CheckData passes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }
                // A device without a dataRow is new and gets a fresh row; otherwise the edited
                // device's row is used.
                if (deviceBase.dataRow == null)
                {
                    rowDevice = CreateNewDeviceRow();
                }
                else
                {
                    rowDevice = EditDevice().dataRow;
                }

                // tag5 gets the floor on both paths, after the row has been chosen.
                rowDevice["tag5"] = integerInputFloor.Value.ToString();

                // Closing with OK tells the owning dialog to read the result from rowDevice.
                ParentForm.DialogResult = DialogResult.OK;
                ParentForm.Close();
            }
            catch (Exception ee)
            {
                ErrorsAccess.Write(ee);
            }
        }

        /// <summary>
        /// Only a DORTATECTreeNode whose type is "区域" is accepted; any other payload leaves Effect
        /// unchanged, so the drop is refused.
        /// </summary>
        private void textBoxRegion_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                DORTATECTreeNode node = e.Data.GetData(typeof(DORTATECTreeNode)) as DORTATECTreeNode;

                if (node == null)
                {
                    return;
                }

                if(node.type!="区域")
                {
                    return;
                }

                e.Effect = e.AllowedEffect;

                // The region is recorded as soon as the node enters the box, before any drop.
                textBoxRegion.Tag = node.Tag.ToString();
                textBoxRegion.Text = node.Text;

                // Moves focus to the save button.
                btnSave.Focus();
            }
            catch (Exception ee)
            {
                ErrorsAccess.Write(ee);
            }
        }

        /// <summary>
        /// Only confirms the drop; the region values were already set in textBoxRegion_DragEnter.
        /// </summary>
        private void textBoxRegion_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = e.AllowedEffect;
            }
            catch(Exception ee)
            {
                ErrorsAccess.Write(ee);
            }
        }
    }
}

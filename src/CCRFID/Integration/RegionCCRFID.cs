/*
 * Represents a region device built on DeviceBase: it keeps five extra string values, reacts to XML
 * events by changing its state and image, and lets permitted users control it from a right-click
 * menu. InitData fills the extra values from the tag2–tag6 columns of the data row, and
 * SetString/GetString expose the same values by key. ProcessEvent runs the base check first and
 * then branches on the eventname attribute. "报警" is rewritten as a new alarm element for the base
 * class. "tongji" sends a changeregiontext message. Other commands update state1/state2 and then
 * ChangeImage swaps the image suffix and refreshes the display. The menu handlers send
 * controldevice messages through PublicMessage.CallClientMain and write an operation log; almost
 * every member catches exceptions and logs them through ErrorsAccess.Write.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DORTATEC;

namespace DORTATEC.Integration
{
    /// <summary>
    /// Class RegionCCRFID.
    /// </summary>
    public class RegionCCRFID : DeviceBase
    {
        /// <summary>
        /// 报警（消防）设备.
        /// </summary>
        public string alarmDevice = "0";
        /// <summary>
        /// 关键设备.
        /// </summary>
        public string guanJian = "0";
        /// <summary>
        /// 关键设备标志.
        /// </summary>
        public string guanJianFlag = "";

        /// <summary>
        /// Defaults to "1" until InitData copies tag5; SetString and GetString reach it through the
        /// lowercase key "floor", unlike the other, uppercase keys.
        /// </summary>
        public string m_strFloor = "1";
        /// <summary>
        /// Taken from tag6 only when regionGuid is not the empty string, otherwise cleared, so a
        /// region-less device never shows a stale name.
        /// </summary>
        public string m_strRegionName = "";
        /// <summary>
        /// Constructor
        /// </summary>
        public RegionCCRFID() : base()
        {

        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="row">数据源.</param>
        public RegionCCRFID(DataRow row) : base(row)
        {

        }
        /// <summary>
        /// 初始化数据.
        /// </summary>
        /// <returns>是否成功</returns>
        protected override bool InitData()
        {
            // The columns are read in order tag2 to tag6; if one is missing, the indexer throws,
            // the catch returns false and fields already assigned keep their new values. A DBNull
            // cell becomes "" through ToString.
            try
            {
                // 初始化基础数据
                if (!base.InitData())
                {
                    // If the base initialisation fails, none of the tag columns are read and the
                    // field defaults stay in place.
                    return false;
                }

                alarmDevice = dataRow["tag2"].ToString();
                guanJian = dataRow["tag3"].ToString();
                guanJianFlag = dataRow["tag4"].ToString();
                m_strFloor = dataRow["tag5"].ToString();
                // The test is against "" only, so a null regionGuid also takes this branch and
                // reads tag6.
                if (regionGuid != "")
                {
                    m_strRegionName = dataRow["tag6"].ToString(); 
                }
                else
                {
                    m_strRegionName = "";
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour except turning an exception into a logged error and a
        /// false result.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                return base.Initialize(); 
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// 初始化资源
        /// </summary>
        /// <returns></returns>
        protected override bool InitResurce()
        {
            try
            {
                // Also called from ChangeImage after every image change, so any exception here is
                // logged and swallowed.
                return base.InitResurce();
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// Draw.
        /// </summary>
        /// <param name="g">Graphics.</param>
        public override void Draw(Graphics g)
        {
            try
            {
                // Both Draw overloads only delegate, so drawing errors are logged instead of
                // reaching the paint caller.
                base.Draw(g);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        public override void Draw(Graphics g, double ratio)
        {
            try
            {
                base.Draw(g, ratio);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        /// <summary>
        /// 处理报警.
        /// </summary>
        /// <param name="alarmNode">报警节点.</param>
        public override void Alarm(XmlNode alarmNode)
        {
            try
            {



                // If any of these four attributes is absent, the indexer yields null, .Value
                // throws, and the alarm is dropped after logging.
                string alarmTag = alarmNode.Attributes["tag"].Value;
                string alarmTime = alarmNode.Attributes["time"].Value;
                string level = alarmNode.Attributes["level"].Value;
                string eventName = alarmNode.Attributes["eventname"].Value;

                // Renames the incoming fields for the base class: tag goes to alarmcontent, time
                // to alarmtime, and level to alarmlevel, and this device's guid is added. For
                // example, tag="A" time="T" level="2" produce alarmcontent="A" alarmtime="T"
                // alarmlevel="2".
                string strXmlAlarm = "<alarm alarmtime=\"" + alarmTime +"\" alarmlevel=\"" + level + "\" " + "eventname=\"" + eventName + "\" alarmcontent=\"" + alarmTag + "\" " + "alarmdeviceguid=\"" + this.deviceGuid + "\" other=\"\"></alarm>";
                // Recorded before parsing, so the composed text reaches the log even if LoadXml
                // then throws.
                ErrorsAccess.WriteStr(strXmlAlarm);

                XmlDocument docAlarmNode = new XmlDocument();
                docAlarmNode.LoadXml(strXmlAlarm);

                // The base class receives the root of the newly built document, not the original
                // event node.
                base.Alarm(docAlarmNode.DocumentElement);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        /// <summary>
        /// XML:
        /// <tongji tag="发呆试试" eventname="tongji"   positiontimestamp="" region="" ></tongji>
        /// </summary>
        /// <param name="tongjiNode"></param>
        public void TongJi(XmlNode tongjiNode)
        {
            try
            {
                // A tag without a '|' is ignored silently, with no message and no log entry.
                if (!tongjiNode.Attributes["tag"].Value.Contains("|"))
                {
                    return;
                }
                string strTongji = tongjiNode.Attributes["tag"].Value;
                string[] arrTongji = strTongji.Split( '|');
                // Only exactly two parts are accepted. "12|3" gives crmnum "12" and policenum "3",
                // "|5" gives an empty crmnum, and "1|2|3" is ignored.
                if (arrTongji.Length == 2)
                {
                	string crmnum = arrTongji[0];
                	string policenum = arrTongji[1];        
                	// The region sent is this device's regionGuid; the node's own region attribute
                	// is never read.
                	ChangeRegionText(this.regionGuid,crmnum,policenum);
                }
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        /// <summary>
        /// 处理事件.
        /// </summary>
        /// <param name="xmlNodeEvent">事件节点.</param>
        /// <returns>处理结果.</returns>
        public override bool ProcessEvent(XmlNode xmlNodeEvent)
        {
            try
            {
                // When the base rejects the event, no state, image or message here changes and
                // false is returned.
                if (!base.ProcessEvent(xmlNodeEvent))
                {
                    return false;
                }
                string strCommand = xmlNodeEvent.Attributes["eventname"].Value;
                // The alarm and tongji branches return early, so they never change state1/state2
                // and never reach ChangeImage from here.
                if (strCommand == "报警")
                {
                    Alarm(xmlNodeEvent);
                    return true;
                }
                if (strCommand == "tongji")
                {
                	TongJi(xmlNodeEvent);
                	return true;
                }
                
                // state1 remembers the last "布防", "撤防" or "旁路" command, which the "正常" branch of
                // ChangeImage and FuWei_Click rely on. "旁路" also sets state2.
                if (strCommand == "布防" || strCommand == "撤防")
                {
                    this.state1 = strCommand;
                }
                else if (strCommand == "旁路")
                {
                    this.state1 = strCommand;
                    this.state2 = strCommand;
                }
                // Reached by every other command, including "故障", "正常" and unknown names; unknown
                // names still re-run InitResurce and UpdateDisplay.
                ChangeImage(strCommand);
                return true;
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// 双击.
        /// </summary>
        /// <param name="e">EventArgs.</param>
        public override void OnDoubleClick(EventArgs e)
        {
            try
            {
                base.OnDoubleClick(e);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        /// <summary>
        /// Static, so it uses only its arguments. For regionguid "R", crmnum "12" and policenum
        /// "3", it sends a changeregiontext Message with those three attributes and empty from/to.
        /// </summary>
        public static void ChangeRegionText(String regionguid,String crmnum, String policenum)
        {
            try
            {
                string strXml = "<Message name=\"changeregiontext\" from=\"\" to=\"\" regionguid=\"" + regionguid + "\" crmnum=\"" + crmnum + "\" policenum=\"" + policenum + "\"></Message>";
                XmlDocument docXml = new XmlDocument();
                docXml.LoadXml(strXml);
                PublicMessage.CallClientMain(docXml.DocumentElement);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }
        /// <summary>
        /// 改变显示状态
        /// </summary>
        /// <param name="strCommand"></param>
        public void ChangeImage(string strCommand)
        {
            try
            {
                if (strCommand == "旁路")
                {
                    // The text before the first '_' is kept and the suffix is replaced, so
                    // "Region_Alarm.gif" becomes "Region_Normal.gif". A null imageURL throws and
                    // is only logged.
                    this.imageURL = this.imageURL.Split('_')[0] + "_Normal.gif";
                }
                else if (strCommand == "故障")
                {
                    this.imageURL = this.imageURL.Split('_')[0] + "_Alarm.gif";
                }
                else if (strCommand == "报警")
                {
                    this.imageURL = this.imageURL.Split('_')[0] + "_Alarm.gif";
                }
                else if (strCommand == "布防")
                {
                    this.imageURL = this.imageURL.Split('_')[0] + "_Normal.gif";
                }
                else if (strCommand == "撤防")
                {
                    this.imageURL = this.imageURL.Split('_')[0] + "_Normal.gif";
                }
                else if (strCommand == "正常")
                {
                    // "正常" changes the image only when state1 holds one of the three control
                    // commands. With any other state1 the URL is left as it was, but resources and
                    // display are still refreshed.
                    if (this.state1 == "撤防")
                    {
                        this.imageURL = this.imageURL.Split('_')[0] + "_Normal.gif";
                    }
                    else if (this.state1 == "旁路")
                    {
                        this.imageURL = this.imageURL.Split('_')[0] + "_Normal.gif";
                    }
                    else if (this.state1 == "布防")
                    {
                        this.imageURL = this.imageURL.Split('_')[0] + "_Normal.gif";
                    }
                }
                //重新初始化资源
                InitResurce();
                //更新显示
                UpdateDisplay();
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        /// <summary>
        /// 设置属性.
        /// </summary>
        /// <param name="strName">属性名称.</param>
        /// <param name="strValue">属性值.</param>
        public override void SetString(string strName, string strValue)
        {
            try
            {
                // The base class sees every name first; the keys below are matched
                // case-sensitively and only add local storage.
                base.SetString(strName, strValue);

                if (strName == "ALARMDEVICE")
                {
                    this.alarmDevice = strValue;
                }
                else if (strName == "GUANJIAN")
                {
                    this.guanJian = strValue;
                }
                else if (strName == "GUANJIANFLAG")
                {
                    this.guanJianFlag = strValue;
                }
                else if (strName == "floor")
                {
                    this.m_strFloor = strValue;
                }
                else if (strName == "REGIONNAME")
                {
                    this.m_strRegionName = strValue;
                }
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        /// <summary>
        /// 获取属性.
        /// </summary>
        /// <param name="strName">属性名称.</param>
        /// <returns>属性值.</returns>
        public override string GetString(string strName)
        {
            try
            {
                // The base GetString is not consulted, so any name other than these five yields
                // "".
                if (strName == "ALARMDEVICE")
                {
                    return alarmDevice;
                }
                else if (strName == "GUANJIAN")
                {
                    return guanJian;
                }
                else if (strName == "GUANJIANFLAG")
                {
                    return guanJianFlag;
                }
                else if (strName == "floor")
                {
                    return this.m_strFloor;
                }
                else if (strName == "REGIONNAME")
                {
                    return this.m_strRegionName;
                }
                return "";
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
                return "";
            }
        }

        /// <summary>
        /// 获取协议库录入 数据行
        /// DESInterfaceGuid char(40) 不为空 接口GUID 外键
        /// DeviceTypeGuid char(40) 不为空 设备类型GUID  外键
        /// DeviceCode nvarchar(50) 为空 设备实例编码
        /// DeviceName nvarchar(50) 为空 设备实例名称
        /// AddressCode nvarchar(50) 为空 设备编号(逻辑地址)
        /// Location nvarchar(200) 为空 安装位置
        /// AuthorizationCode nvarchar(50) 为空 授权码(序列号)
        /// ManufactureDate nvarchar(50) 为空 出厂日期
        /// FactoryDate nvarchar(50) 为空 启用日期
        /// Number nvarchar(50) 为空 编号 绝对值,前端不可见
        /// Type nvarchar(50) 为空 类型
        /// DeviceModelGuid char(40) 为空 设备型号GUID
        /// ManufacturerGuid char(40) 为空 生产厂商GUID
        /// AreaGuid char(40) 为空 区域GUID
        /// </summary>
        /// <returns>设备插入数据需要的行信息.</returns>
        public override DataRow GetColoneInfo()
        {
            // Fetched outside the try, so an exception from the base propagates to the caller
            // instead of being logged.
            DataRow datarow = base.GetColoneInfo();
            try
            {
                if (CommonTools.IsNum(addressCode))
                {
                    // KW is one more than a numeric address code: "7" becomes "8". If int.Parse
                    // still throws, the catch returns the row without KW set.
                    datarow["KW"] = (int.Parse(addressCode) + 1).ToString();
                }
                return datarow;
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
                return datarow;
            }

        }

        /// <summary>
        /// 复位联动设备.
        /// </summary>
        public override void Reset()
        {
            // The base reset runs outside the try, so its exceptions are not caught here. The
            // image is then forced to the _Normal suffix whatever the state.
            base.Reset();
            try
            {
                //更新图片地址
                this.imageURL = this.imageURL.Split('_')[0] + "_Normal.gif";
                //更新显示
                UpdateDisplay();
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }
        /// <summary>
        /// 客户端控制设备
        /// </summary>
        ///<param name="strCommand">布撤防.</param>
        private void ControlDevice(string strCommand)
        {
            try
            {
                // Only sends the request with the device's addressCode and interfaceName; state1
                // and the image are not changed locally by this method.
                string strXml = "<Message name=\"controldevice\" from=\"\" to=\"\" addresscode=\"" + this.addressCode + "\" command=\"" + strCommand + "\" tag=\"\" interfacename=\"" + this.interfaceName + "\"></Message>";
                XmlDocument docXml = new XmlDocument();
                docXml.LoadXml(strXml);
                PublicMessage.CallClientMain(docXml.DocumentElement);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        public override void OnRClick(EventArgs e)
        {
            try
            {
                base.OnRClick(e);

                //判断是否有权限操作
                if (RightManager.ArrayFuncation.Contains("布撤防"))
                {
                    // Each entry is added once, keyed by its Name, and its "-" entry is added in
                    // the same block, so repeated right-clicks add no duplicate separators.
                    if (!this.contextMenuDevice.Items.ContainsKey("布防"))
                    {
                        ToolStripMenuItem itemSet = new ToolStripMenuItem("布防");
                        itemSet.Name = "布防";
                        itemSet.Click += new EventHandler(Bufang_Click);
                        contextMenuDevice.Items.Add("-");
                        contextMenuDevice.Items.Add(itemSet);
                    }
                    if (!this.contextMenuDevice.Items.ContainsKey("撤防"))
                    {
                        ToolStripMenuItem itemSet = new ToolStripMenuItem("撤防");
                        itemSet.Name = "撤防";
                        itemSet.Click += new EventHandler(Chefang_Click);
                        contextMenuDevice.Items.Add("-");
                        contextMenuDevice.Items.Add(itemSet);
                    }
                    if (!this.contextMenuDevice.Items.ContainsKey("旁路"))
                    {
                        ToolStripMenuItem itemSet = new ToolStripMenuItem("旁路");
                        itemSet.Name = "旁路";
                        itemSet.Click += new EventHandler(PangLu_Click);
                        contextMenuDevice.Items.Add("-");
                        contextMenuDevice.Items.Add(itemSet);
                    }
                    if (!this.contextMenuDevice.Items.ContainsKey("复位"))
                    {
                        ToolStripMenuItem itemSet = new ToolStripMenuItem("复位");
                        itemSet.Name = "复位";
                        itemSet.Click += new EventHandler(FuWei_Click);
                        contextMenuDevice.Items.Add("-");
                        contextMenuDevice.Items.Add(itemSet);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }
        /// <summary>
        /// 撤防.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void Chefang_Click(object sender, EventArgs e)
        {
            try
            {
                // ControlDevice catches its own errors, so the operation log is written even when
                // sending the message failed.
                ControlDevice("撤防");
                LogDataAccess.Write(LogDataAccess.EnumLogTypes.OperationLog, "撤防设备，设备名称：" + this.deviceName + " 地址码：" + this.addressCode, 1);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }
        /// <summary>
        /// 布防.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void Bufang_Click(object sender, EventArgs e)
        {
            try
            {
                // The operation log records the device name and address code for each manual
                // command.
                ControlDevice("布防");
                LogDataAccess.Write(LogDataAccess.EnumLogTypes.OperationLog, "布防设备，设备名称：" + this.deviceName + " 地址码：" + this.addressCode, 1);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }
        /// <summary>
        /// 旁路.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void PangLu_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the other handlers: send the command, then write the log.
                ControlDevice("旁路");
                LogDataAccess.Write(LogDataAccess.EnumLogTypes.OperationLog, "旁路设备，设备名称：" + this.deviceName + " 地址码：" + this.addressCode, 1);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        /// <summary>
        /// 复位.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void FuWei_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset forces the _Normal image first, then ChangeImage re-applies the stored
                // state1 and refreshes resources and display before the interface state is reset
                // and the action is logged.
                this.Reset();
                this.ChangeImage(this.state1);
                this.ResetInterfaceDeviceState();
                LogDataAccess.Write(LogDataAccess.EnumLogTypes.OperationLog, "复位设备，设备名称：" + this.deviceName + " 地址码：" + this.addressCode, 1);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }
    }
}

// 替身：DORTATEC 客户端框架的设备配置面板基类 DeviceBaseConfig，宿主本身在此无法获得。
// 新设备由宿主以 xml 交来地图、位置与图片，如 <device MapName="一层" MapGUID="…" X="100" Y="80" W="32" H="32" ImageURL="images/CCRFID_Normal.gif"/>。
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DORTATEC
{
    /// <summary>
    /// 设备配置面板基类.
    /// </summary>
    public class DeviceBaseConfig : UserControl
    {
        /// <summary>
        /// 设备数据行，保存后宿主从这里取.
        /// </summary>
        public DataRow rowDevice;
        public DeviceBase deviceBase;
        protected TextBox txtMap, txtOrg, txtX, txtY, textBoxVRatio, txtH, txtW, txtDeviceName, txtAddress;
        protected ComboBox cmbInterfaceName, cmbDept;
        protected Button button3DInfoPoint;
        protected Label labelmap, labelJiGou, labelZuoBiao, labelhengzuobiao, labelzongzuobiao, labelDaxiao, labelkuan, labelgao,
            labelDeviceN, labelAddressCode, labelinterfaceName, labelzhuang, labelzerenminjing, label10, label11;
        private XmlElement xmlDevice;
        private string imageURL = "";
        // 面板控件对应的设备表列
        private string[] columns = { "MapName", "Org", "X", "Y", "W", "H", "VRatio", "DeviceName", "KW", "Dept", "InterfaceName" };

        public DeviceBaseConfig()
        {
            labelmap = AddLabel("labelmap", "所属地图：", 13, 8);
            txtMap = Add(new TextBox(), "txtMap", 80, 8, 192);
            txtMap.ReadOnly = true;
            txtMap.Tag = "";
            labelJiGou = AddLabel("labelJiGou", "所属机构：", 13, 33);
            txtOrg = Add(new TextBox(), "txtOrg", 80, 33, 192);
            labelZuoBiao = AddLabel("labelZuoBiao", "坐标：", 37, 58);
            labelhengzuobiao = AddLabel("labelhengzuobiao", "X", 80, 58);
            txtX = Add(new TextBox(), "txtX", 95, 58, 70);
            labelzongzuobiao = AddLabel("labelzongzuobiao", "Y", 185, 58);
            txtY = Add(new TextBox(), "txtY", 202, 58, 70);
            labelDaxiao = AddLabel("labelDaxiao", "大小：", 37, 83);
            labelkuan = AddLabel("labelkuan", "宽", 80, 83);
            txtW = Add(new TextBox(), "txtW", 95, 83, 70);
            labelgao = AddLabel("labelgao", "高", 185, 83);
            txtH = Add(new TextBox(), "txtH", 202, 83, 70);
            labelzhuang = AddLabel("labelzhuang", "显示比例：", 13, 108);
            textBoxVRatio = Add(new TextBox(), "textBoxVRatio", 80, 108, 192);
            labelDeviceN = AddLabel("labelDeviceN", "设备名称：", 13, 133);
            txtDeviceName = Add(new TextBox(), "txtDeviceName", 80, 133, 180);
            label10 = AddLabel("label10", "*", 262, 133);
            labelAddressCode = AddLabel("labelAddressCode", "地址码：", 25, 158);
            txtAddress = Add(new TextBox(), "txtAddress", 80, 158, 180);
            label11 = AddLabel("label11", "*", 262, 158);
            labelzerenminjing = AddLabel("labelzerenminjing", "责任民警：", 13, 183);
            cmbDept = Add(new ComboBox(), "cmbDept", 80, 183, 192);
            // 三维信息点属于宿主的三维视图，这里不提供
            button3DInfoPoint = Add(new Button(), "button3DInfoPoint", 80, 212, 100);
            button3DInfoPoint.Text = "三维信息点";
            button3DInfoPoint.Enabled = false;
            labelinterfaceName = AddLabel("labelinterfaceName", "接口名称：", 13, 351);
            cmbInterfaceName = Add(new ComboBox(), "cmbInterfaceName", 80, 349, 192);
        }

        public DeviceBaseConfig(string xml, DeviceBase db)
            : this()
        {
            try
            {
                deviceBase = db;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                xmlDevice = doc.DocumentElement;
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        public DeviceBaseConfig(DeviceBase db)
            : this()
        {
            deviceBase = db;
            rowDevice = db.dataRow;
        }

        private T Add<T>(T control, string name, int x, int y, int width) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Width = width;
            Controls.Add(control);
            return control;
        }

        private Label AddLabel(string name, string text, int x, int y)
        {
            Label label = Add(new Label(), name, x, y + 3, 0);
            label.Text = text;
            label.AutoSize = true;
            return label;
        }

        private Control[] Fields()
        {
            return new Control[] { txtMap, txtOrg, txtX, txtY, txtW, txtH, textBoxVRatio, txtDeviceName, txtAddress, cmbDept, cmbInterfaceName };
        }

        protected override void OnLoad(EventArgs e)
        {
            InitData();
            base.OnLoad(e);
        }

        /// <summary>
        /// 从设备数据行（新设备从宿主的 xml）填入控件.
        /// </summary>
        protected virtual void InitData()
        {
            try
            {
                Control[] fields = Fields();
                for (int i = 0; i < columns.Length; i++)
                {
                    fields[i].Text = Value(columns[i]);
                }
                txtMap.Tag = Value("MapGUID");
                imageURL = Value("ImageURL");
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }

        private string Value(string column)
        {
            if (rowDevice != null)
            {
                return rowDevice[column].ToString();
            }
            return xmlDevice == null ? "" : xmlDevice.GetAttribute(column);
        }

        private void WriteRow(DataRow row)
        {
            Control[] fields = Fields();
            for (int i = 0; i < columns.Length; i++)
            {
                row[columns[i]] = fields[i].Text.Trim();
            }
            row["MapGUID"] = txtMap.Tag;
        }

        public virtual bool CheckData()
        {
            return true;
        }

        /// <summary>
        /// 新设备的数据行.
        /// </summary>
        public virtual DataRow CreateNewDeviceRow()
        {
            DataRow row = DeviceBase.DeviceTable.NewRow();
            row["DeviceGUID"] = Guid.NewGuid().ToString();
            row["ImageURL"] = imageURL;
            WriteRow(row);
            return row;
        }

        /// <summary>
        /// 把控件的值写回设备与其数据行.
        /// </summary>
        public virtual DeviceBase EditDevice()
        {
            WriteRow(deviceBase.dataRow);
            deviceBase.ReadRow();
            return deviceBase;
        }
    }
}

// 替身：DORTATEC 客户端框架的设备基类 DeviceBase 与宿主的设备表，宿主本身在此无法获得。
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DORTATEC
{
    /// <summary>
    /// 地图上的设备基类.
    /// </summary>
    public class DeviceBase
    {
        /// <summary>
        /// 宿主的设备表.
        /// </summary>
        public static DataTable DeviceTable = CreateDeviceTable();

        public DataRow dataRow;
        public string regionGuid = "";
        public string deviceGuid = "";
        public string deviceName = "";
        public string addressCode = "";
        public string interfaceName = "";
        public string imageURL = "";
        public string state1 = "";
        public string state2 = "";
        public ContextMenuStrip contextMenuDevice;
        /// <summary>
        /// 设备在地图上的位置与大小.
        /// </summary>
        public Rectangle bounds;
        /// <summary>
        /// 显示设备的视图.
        /// </summary>
        public Control mapView;
        private Image image;

        public DeviceBase()
        {
        }

        public DeviceBase(DataRow row)
        {
            dataRow = row;
        }

        private static DataTable CreateDeviceTable()
        {
            DataTable table = new DataTable("Device");
            foreach (string column in new string[] { "DeviceGUID", "MapGUID", "MapName", "Org", "X", "Y", "VRatio", "W", "H",
                "DeviceName", "KW", "InterfaceName", "Dept", "ImageURL", "RegionGUID", "tag1", "tag2", "tag3", "tag4", "tag5", "tag6" })
            {
                table.Columns.Add(column);
            }
            return table;
        }

        public virtual bool Initialize()
        {
            return InitData() && InitResurce();
        }

        /// <summary>
        /// 读取设备表的公共列.
        /// </summary>
        protected virtual bool InitData()
        {
            try
            {
                ReadRow();
                imageURL = dataRow["ImageURL"].ToString();
                return true;
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
                return false;
            }
        }

        internal void ReadRow()
        {
            deviceGuid = dataRow["DeviceGUID"].ToString();
            deviceName = dataRow["DeviceName"].ToString();
            addressCode = dataRow["KW"].ToString();
            interfaceName = dataRow["InterfaceName"].ToString();
            regionGuid = dataRow["RegionGUID"].ToString();
            int x, y, w, h;
            int.TryParse(dataRow["X"].ToString(), out x);
            int.TryParse(dataRow["Y"].ToString(), out y);
            int.TryParse(dataRow["W"].ToString(), out w);
            int.TryParse(dataRow["H"].ToString(), out h);
            bounds = new Rectangle(x, y, w, h);
        }

        /// <summary>
        /// 载入 imageURL 指向的图片，没有时用占位图.
        /// </summary>
        protected virtual bool InitResurce()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, imageURL);
                if (File.Exists(path))
                {
                    image = Image.FromFile(path);
                }
                else
                {
                    image = new Bitmap(32, 32);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.Clear(Color.Gray);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
                return false;
            }
        }

        public virtual void Draw(Graphics g)
        {
            Draw(g, 1);
        }

        public virtual void Draw(Graphics g, double ratio)
        {
            if (image == null)
            {
                return;
            }
            Rectangle rect = new Rectangle((int)(bounds.X * ratio), (int)(bounds.Y * ratio), (int)(bounds.Width * ratio), (int)(bounds.Height * ratio));
            g.DrawImage(image, rect);
            g.DrawString(deviceName, SystemFonts.DefaultFont, Brushes.Black, rect.Left, rect.Bottom);
        }

        /// <summary>
        /// 交给宿主的报警处理.
        /// </summary>
        public virtual void Alarm(XmlNode alarmNode)
        {
            Console.WriteLine("报警：" + alarmNode.OuterXml);
        }

        public virtual bool ProcessEvent(XmlNode xmlNodeEvent)
        {
            return xmlNodeEvent != null;
        }

        /// <summary>
        /// 宿主自己的双击处理（打开设备面板）在宿主中.
        /// </summary>
        public virtual void OnDoubleClick(EventArgs e)
        {
        }

        public virtual void SetString(string strName, string strValue)
        {
        }

        public virtual string GetString(string strName)
        {
            return "";
        }

        /// <summary>
        /// 复制设备：新数据行，地址码在 KW 中.
        /// </summary>
        public virtual DataRow GetColoneInfo()
        {
            DataRow row = dataRow.Table.NewRow();
            row.ItemArray = dataRow.ItemArray;
            row["DeviceGUID"] = Guid.NewGuid().ToString();
            row["X"] = (bounds.Right + 8).ToString();
            return row;
        }

        public virtual void Reset()
        {
        }

        /// <summary>
        /// 右键菜单，宿主在调用后显示.
        /// </summary>
        public virtual void OnRClick(EventArgs e)
        {
            if (contextMenuDevice == null)
            {
                contextMenuDevice = new ContextMenuStrip();
                ToolStripMenuItem itemCopy = new ToolStripMenuItem("复制");
                itemCopy.Name = "复制";
                itemCopy.Click += delegate
                {
                    try
                    {
                        DataRow row = GetColoneInfo();
                        row.Table.Rows.Add(row);
                    }
                    catch (Exception ex)
                    {
                        ErrorsAccess.Write(ex);
                    }
                };
                contextMenuDevice.Items.Add(itemCopy);
            }
        }

        public void UpdateDisplay()
        {
            if (mapView != null)
            {
                mapView.Invalidate();
            }
        }

        /// <summary>
        /// 复位设备在其接口上的状态.
        /// </summary>
        public void ResetInterfaceDeviceState()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<Message name=\"resetdevicestate\" from=\"\" to=\"\" addresscode=\"" + addressCode + "\" interfacename=\"" + interfaceName + "\"></Message>");
                PublicMessage.CallClientMain(doc.DocumentElement);
            }
            catch (Exception ex)
            {
                ErrorsAccess.Write(ex);
            }
        }
    }
}

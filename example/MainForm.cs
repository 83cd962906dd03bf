// 示例宿主：代替 PELNOVEL 客户端加载本插件，只做客户端为本插件做的部分：地图树、地图视图、设备表与服务器事件。
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DORTATEC.Integration;

namespace DORTATEC.Example
{
    /// <summary>
    /// 示例宿主的主窗口.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The same identifier is used as the map node's Tag and as the MapGUID attribute written
        /// into each new device's XML, which ties added devices to this map.
        /// </summary>
        private const string MapGuid = "6f1c2a40-0000-4000-8000-000000000001";
        private List<DeviceBase> devices = new List<DeviceBase>();
        private TreeView treeMap = new TreeView();
        private Panel mapView = new Panel();
        /// <summary>
        /// Zoom factor; region and device rectangles are kept at factor 1 and multiplied by it only
        /// when drawing or hit-testing.
        /// </summary>
        private double ratio = 1;
        // 示例地图上的区域
        private string[] regionNames = { "A区", "B区", "C区" };
        /// <summary>
        /// regionNames, regionGuids and regionRects are parallel arrays matched by index, so they
        /// must have equal lengths: the constructor loops over regionNames and the painter over
        /// regionRects, and each loop indexes another of the arrays.
        /// </summary>
        private string[] regionGuids = { "6f1c2a40-0000-4000-8000-0000000000a1", "6f1c2a40-0000-4000-8000-0000000000b2", "6f1c2a40-0000-4000-8000-0000000000c3" };
        private Rectangle[] regionRects = { new Rectangle(20, 20, 220, 160), new Rectangle(260, 20, 220, 160), new Rectangle(20, 200, 460, 140) };

        /// <summary>
        /// 参数为登录用户的权限，如 布撤防.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            RightManager.ArrayFuncation.AddRange(args);
            Application.Run(new MainForm());
        }

        public MainForm()
        {
            Text = "PELNOVEL 示例宿主 - 双击空白处添加 CCRFID 设备";
            ClientSize = new Size(720, 420);
            DORTATECTreeNode map = new DORTATECTreeNode { Text = "一层平面图", Tag = MapGuid, type = "地图" };
            for (int i = 0; i < regionNames.Length; i++)
            {
                map.Nodes.Add(new DORTATECTreeNode { Text = regionNames[i], Tag = regionGuids[i], type = "区域" });
            }
            treeMap.Nodes.Add(map);
            treeMap.ExpandAll();
            treeMap.Dock = DockStyle.Left;
            treeMap.Width = 160;
            // The dragged data is the DORTATECTreeNode itself, with its Tag holding the map or
            // region identifier and its type field telling the two kinds apart.
            treeMap.ItemDrag += delegate (object sender, ItemDragEventArgs e) { treeMap.DoDragDrop(e.Item, DragDropEffects.Copy); };
            ToolStrip toolZoom = new ToolStrip();
            // Each click multiplies or divides by 1.5, so two zoom-ins from 1 give 1.5 and then
            // 2.25.
            toolZoom.Items.Add("放大", null, delegate { Zoom(ratio * 1.5); });
            toolZoom.Items.Add("缩小", null, delegate { Zoom(ratio / 1.5); });
            mapView.Dock = DockStyle.Fill;
            mapView.BackColor = Color.White;
            mapView.Paint += MapView_Paint;
            mapView.MouseDoubleClick += MapView_MouseDoubleClick;
            mapView.MouseClick += MapView_MouseClick;
            // Docking is laid out from the last added control to the first, so toolZoom takes the
            // top, treeMap the left, and mapView fills what remains; changing the add order
            // changes the layout.
            Controls.Add(mapView);
            Controls.Add(treeMap);
            Controls.Add(toolZoom);
            // 设备表新增的行（添加、复制）成为地图上的设备
            DeviceBase.DeviceTable.RowChanged += delegate (object sender, DataRowChangeEventArgs e)
            {
                if (e.Action == DataRowAction.Add)
                {
                    AddDevice(e.Row);
                }
            };
            // The reader starts on Load so the window handle exists before BeginInvoke is called;
            // being a background thread, it does not keep the process alive while blocked on
            // input.
            Load += delegate { new Thread(ReadEvents) { IsBackground = true }.Start(); };
        }

        private void AddDevice(DataRow row)
        {
            RegionCCRFID device = new RegionCCRFID(row);
            // A row whose device fails Initialize stays in the table but never appears on the map.
            if (device.Initialize())
            {
                device.mapView = mapView;
                devices.Add(device);
                mapView.Invalidate();
            }
        }

        private void Zoom(double newRatio)
        {
            ratio = newRatio;
            mapView.Invalidate();
        }

        private Rectangle Scale(Rectangle rect)
        {
            // Each coordinate is truncated by the int cast; at ratio 1.5 the region
            // (20,20,220,160) becomes (30,30,330,240).
            return new Rectangle((int)(rect.X * ratio), (int)(rect.Y * ratio), (int)(rect.Width * ratio), (int)(rect.Height * ratio));
        }

        private DeviceBase DeviceAt(Point point)
        {
            // FindLast picks the device drawn last, the one on top, where devices overlap; it
            // returns null over empty space.
            return devices.FindLast(d => Scale(d.bounds).Contains(point));
        }

        private void MapView_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < regionRects.Length; i++)
            {
                Rectangle rect = Scale(regionRects[i]);
                e.Graphics.DrawRectangle(Pens.SteelBlue, rect);
                e.Graphics.DrawString(regionNames[i], Font, Brushes.SteelBlue, rect.Location);
            }
            foreach (DeviceBase device in devices)
            {
                // At ratio 1 the one-argument Draw overload is used; any other ratio is passed to
                // the scaled overload.
                if (ratio == 1)
                {
                    device.Draw(e.Graphics);
                }
                else
                {
                    device.Draw(e.Graphics, ratio);
                }
            }
        }

        /// <summary>
        /// 双击设备编辑它，双击空白处在该处添加新设备.
        /// </summary>
        private void MapView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DeviceBase device = DeviceAt(e.Location);
            if (device != null)
            {
                device.OnDoubleClick(e);
                ShowConfig(new RegionCCRFIDConfig(device), false);
                return;
            }
            // The click point is divided by ratio to store unscaled map coordinates, so a click at
            // (300,150) at ratio 1.5 stores X=200, Y=100.
            string xml = "<device MapName=\"一层平面图\" MapGUID=\"" + MapGuid + "\" X=\"" + (int)(e.X / ratio) + "\" Y=\"" + (int)(e.Y / ratio)
                + "\" W=\"32\" H=\"32\" ImageURL=\"images/CCRFID_Normal.gif\"/>";
            ShowConfig(new RegionCCRFIDConfig(xml, new RegionCCRFID()), true);
        }

        private void MapView_MouseClick(object sender, MouseEventArgs e)
        {
            DeviceBase device = DeviceAt(e.Location);
            if (e.Button == MouseButtons.Right && device != null)
            {
                device.OnRClick(e);
                device.contextMenuDevice.Show(mapView, e.Location);
            }
        }

        /// <summary>
        /// 在对话框中显示设备面板；不阻塞主窗口，以便从地图树拖拽区域.
        /// </summary>
        private void ShowConfig(RegionCCRFIDConfig panel, bool isNew)
        {
            Form dialog = new Form();
            dialog.Text = isNew ? "添加 CCRFID 设备" : "编辑 CCRFID 设备";
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.ClientSize = panel.Size;
            dialog.Controls.Add(panel);
            dialog.FormClosed += delegate
            {
                // Only an accepted new device adds its row, which raises RowChanged and so reaches
                // AddDevice; edits change the existing device and need just the repaint, and a
                // cancelled new device is discarded.
                if (dialog.DialogResult == DialogResult.OK && isNew)
                {
                    DeviceBase.DeviceTable.Rows.Add(panel.rowDevice);
                }
                mapView.Invalidate();
            };
            // Show with an owner keeps the dialog above the main window without making it modal.
            dialog.Show(this);
        }

        /// <summary>
        /// 服务器事件：标准输入的每一行是一个事件元素.
        /// </summary>
        private void ReadEvents()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // The loop variable is shared across iterations, so each queued delegate captures
                // its own copy; without it, a delegate could run with a later line.
                string text = line;
                // Events are processed on the UI thread because they touch devices and mapView;
                // BeginInvoke queues the call without waiting for it.
                BeginInvoke(new MethodInvoker(delegate { ProcessEvent(text); }));
            }
        }

        private void ProcessEvent(string line)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(line);
                string addressCode = doc.DocumentElement.GetAttribute("addresscode");
                // Several devices may share one address code, and each of them receives the event.
                List<DeviceBase> targets = devices.FindAll(d => d.addressCode == addressCode);
                if (targets.Count == 0)
                {
                    Console.WriteLine("没有地址码为 " + addressCode + " 的设备，跳过：" + line);
                }
                foreach (DeviceBase device in targets)
                {
                    device.ProcessEvent(doc.DocumentElement);
                }
                mapView.Invalidate();
            }
            catch (XmlException)
            {
                Console.WriteLine("不是 XML，跳过：" + line);
            }
        }
    }
}

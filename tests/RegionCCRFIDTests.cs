/*
 * Checks RegionCCRFID against the host classes: each test builds a device from a row of the shared
 * device table and feeds it event xml or menu clicks. It then checks the device's named values,
 * image, states and printed output. PublicMessage and LogDataAccess print to standard output,
 * which Output captures.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DORTATEC;
using DORTATEC.Integration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DORTATEC.Tests
{
    public class RegionCCRFIDTests
    {
        /// <summary>
        /// 宿主的做法：从设备表的行创建设备并初始化.
        /// </summary>
        public static RegionCCRFID Device(string addressCode, string regionGuid)
        {
            DataRow row = DeviceBase.DeviceTable.NewRow();
            // In column order: GUID d1, map m1, position 10,20, size 16 by 16, name 一号, the given
            // address code as KW, the normal image, the given region, then tag1 to tag6.
            row.ItemArray = new object[] { "d1", "m1", "一层", "", "10", "20", "", "16", "16", "一号", addressCode, "CCRFID接口", "",
                "images/CCRFID_Normal.gif", regionGuid, "CCRFID", "1", "1", "K1", "3", "A区" };
            DeviceBase.DeviceTable.Rows.Add(row);
            RegionCCRFID device = new RegionCCRFID(row);
            Assert.True(device.Initialize());
            return device;
        }

        public static string Output(Action action)
        {
            TextWriter old = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                // Restoring in finally keeps a throwing action from leaving Console.Out on this
                // writer; standard error is not captured.
                Console.SetOut(old);
            }
            return writer.ToString();
        }

        /// <summary>
        /// 设备图片在地图上显示的颜色.
        /// </summary>
        private static Color Shown(RegionCCRFID device)
        {
            Bitmap map = new Bitmap(40, 40);
            using (Graphics g = Graphics.FromImage(map))
            {
                device.Draw(g);
            }
            // At ratio 1 the device covers x 10 to 25 and y 20 to 35, so pixel 11,21 lies on its
            // image.
            return map.GetPixel(11, 21);
        }

        private static XmlNode Event(string eventName, string tag)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<event eventname=\"" + eventName + "\" addresscode=\"12\" tag=\"" + tag + "\" time=\"2026-12-10 10:00:00\" level=\"1\"/>");
            return doc.DocumentElement;
        }

        [Fact]
        public void LoadsFromRowAndReadsAndChangesByName()
        {
            RegionCCRFID device = Device("12", "r1");
            // The expected values are the row's tag2 to tag6, in order.
            Assert.Equal(new[] { "1", "1", "K1", "3", "A区" },
                new[] { "ALARMDEVICE", "GUANJIAN", "GUANJIANFLAG", "floor", "REGIONNAME" }.Select(device.GetString));
            foreach (string name in new[] { "ALARMDEVICE", "GUANJIAN", "GUANJIANFLAG", "floor", "REGIONNAME" })
            {
                device.SetString(name, "x" + name);
                Assert.Equal("x" + name, device.GetString(name));
            }
            // 没有区域时不读区域名
            Assert.Equal("", Device("12", "").GetString("REGIONNAME"));
        }

        [Fact]
        public void DrawsAtItsPlaceScaledByTheRatio()
        {
            RegionCCRFID device = Device("12", "");
            Bitmap plain = new Bitmap(100, 100), zoomed = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(plain))
            {
                g.Clear(Color.White);
                device.Draw(g);
            }
            using (Graphics g = Graphics.FromImage(zoomed))
            {
                g.Clear(Color.White);
                device.Draw(g, 2);
            }
            // At ratio 2 the rectangle becomes 20,40 with size 32 by 32, so 11,21 falls outside it
            // and 21,41 inside.
            Assert.NotEqual(Color.White.ToArgb(), plain.GetPixel(11, 21).ToArgb());
            Assert.Equal(Color.White.ToArgb(), zoomed.GetPixel(11, 21).ToArgb());
            Assert.NotEqual(Color.White.ToArgb(), zoomed.GetPixel(21, 41).ToArgb());
        }

        [Fact]
        public void StateEventsSetStateAndSwitchTheImage()
        {
            RegionCCRFID device = Device("12", "");
            Panel view = new Panel();
            // Invalidate does nothing on a control without a handle, so the handle is created
            // first for Invalidated to count repaints.
            view.CreateControl();
            int repaints = 0;
            view.Invalidated += delegate { repaints++; };
            device.mapView = view;

            Assert.True(device.ProcessEvent(Event("故障", "")));
            Assert.Equal("images/CCRFID_Alarm.gif", device.imageURL);
            Assert.True(Shown(device).R > 200);
            Assert.Equal(1, repaints);
            device.ProcessEvent(Event("布防", ""));
            Assert.Equal("布防", device.state1);
            Assert.Equal("images/CCRFID_Normal.gif", device.imageURL);
            device.ProcessEvent(Event("撤防", ""));
            Assert.Equal("撤防", device.state1);
            device.ProcessEvent(Event("旁路", ""));
            Assert.Equal(new[] { "旁路", "旁路" }, new[] { device.state1, device.state2 });
            device.ProcessEvent(Event("故障", ""));
            device.ProcessEvent(Event("正常", ""));
            Assert.Equal("images/CCRFID_Normal.gif", device.imageURL);
        }

        [Fact]
        public void AlarmEventHandsTheAlarmRecordToTheHost()
        {
            RegionCCRFID device = Device("12", "");
            string output = Output(() => device.ProcessEvent(Event("报警", "越界")));
            // Time and level come from the event, the content from its tag and the GUID d1 from
            // the row; DeviceBase.Alarm prints the record after "报警：".
            Assert.Contains("报警：<alarm alarmtime=\"2026-12-10 10:00:00\" alarmlevel=\"1\" eventname=\"报警\" alarmcontent=\"越界\" alarmdeviceguid=\"d1\"", output);
        }

        [Fact]
        public void StatisticsEventWritesTheCountsOnTheRegion()
        {
            RegionCCRFID device = Device("12", "r1");
            // A "3|2" tag is written to region r1 as crmnum 3 and policenum 2; a tag without "|"
            // sends nothing.
            Assert.Contains("<Message name=\"changeregiontext\" from=\"\" to=\"\" regionguid=\"r1\" crmnum=\"3\" policenum=\"2\">",
                Output(() => device.ProcessEvent(Event("tongji", "3|2"))));
            Assert.DoesNotContain("changeregiontext", Output(() => device.ProcessEvent(Event("tongji", "32"))));
        }

        [Fact]
        public void RightClickMenuControlsTheDeviceOnlyWithTheRight()
        {
            RegionCCRFID device = Device("12", "");
            // The list is static, so it is emptied first; without "布撤防", no control items are
            // added.
            RightManager.ArrayFuncation.Clear();
            device.OnRClick(EventArgs.Empty);
            Assert.False(device.contextMenuDevice.Items.ContainsKey("布防"));

            RightManager.ArrayFuncation.Add("布撤防");
            try
            {
                // Calling twice must still leave one item per command. The items also appear
                // although the menu was first built without the right.
                device.OnRClick(EventArgs.Empty);
                device.OnRClick(EventArgs.Empty);
                foreach (string command in new[] { "布防", "撤防", "旁路", "复位" })
                {
                    Assert.Single(device.contextMenuDevice.Items.Find(command, false));
                }
                foreach (string command in new[] { "布防", "撤防", "旁路" })
                {
                    string output = Output(() => device.contextMenuDevice.Items[command].PerformClick());
                    // Each command carries the device's address code and interface with an empty
                    // tag, and is logged as an operation at level 1 naming the device.
                    Assert.Contains("<Message name=\"controldevice\" from=\"\" to=\"\" addresscode=\"12\" command=\"" + command + "\" tag=\"\" interfacename=\"CCRFID接口\">", output);
                    Assert.Contains("OperationLog 1 " + command + "设备，设备名称：一号 地址码：12", output);
                }
            }
            finally
            {
                RightManager.ArrayFuncation.Clear();
            }
        }

        [Fact]
        public void ResetBringsTheImageBackAndResetsTheInterfaceState()
        {
            RegionCCRFID device = Device("12", "");
            device.ProcessEvent(Event("布防", ""));
            device.ProcessEvent(Event("故障", ""));
            RightManager.ArrayFuncation.Add("布撤防");
            device.OnRClick(EventArgs.Empty);
            // The right is gone before the click, so the reset item is expected to work once the
            // menu exists.
            RightManager.ArrayFuncation.Clear();
            string output = Output(() => device.contextMenuDevice.Items["复位"].PerformClick());
            Assert.Equal("images/CCRFID_Normal.gif", device.imageURL);
            Assert.True(Shown(device).G > Shown(device).R);
            // Reset brings back the normal image but leaves state1 at "布防".
            Assert.Equal("布防", device.state1);
            Assert.Contains("name=\"resetdevicestate\" from=\"\" to=\"\" addresscode=\"12\" interfacename=\"CCRFID接口\"", output);
            Assert.Contains("复位设备，设备名称：一号 地址码：12", output);
        }

        [Fact]
        public void CopyTakesTheNextAddressCodeOnlyForANumber()
        {
            // A numeric code is copied as the next number, 12 giving 13; a non-numeric one such as
            // A1 stays as it is.
            Assert.Equal("13", Device("12", "").GetColoneInfo()["KW"]);
            Assert.Equal("A1", Device("A1", "").GetColoneInfo()["KW"]);
        }
    }
}

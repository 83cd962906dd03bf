/*
 * Drives the RegionCCRFID configuration panel as the host does: each test opens it in a shown
 * form, sets controls found by name, clicks btnSave and reads any message box the save raises. New
 * devices start from NewDeviceXml and existing ones from RegionCCRFIDTests.Device. The tests check
 * that the row's tag columns and region are read into the controls, and that they are written back
 * into a new row or into the edited device's own row.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DORTATEC;
using DORTATEC.Integration;
using Xunit;

namespace DORTATEC.Tests
{
    public class RegionCCRFIDConfigTests
    {
        /// <summary>
        /// Map m1, position and size are all present, so at first only the name and the address
        /// code are missing.
        /// </summary>
        private const string NewDeviceXml = "<device MapName=\"一层\" MapGUID=\"m1\" X=\"100\" Y=\"80\" W=\"32\" H=\"32\" ImageURL=\"images/CCRFID_Normal.gif\"/>";

        /// <summary>
        /// 宿主的做法：面板放在对话框中显示.
        /// </summary>
        private static RegionCCRFIDConfig Open(RegionCCRFIDConfig panel)
        {
            Form dialog = new Form();
            dialog.Controls.Add(panel);
            // Showing the form creates the panel, which raises its Load and so fills the controls.
            // It also gives the panel the ParentForm whose DialogResult the save tests read.
            dialog.Show();
            return panel;
        }

        private static T Get<T>(Control panel, string name) where T : Control
        {
            // Nested containers are searched too; a name with no control throws at the [0] index.
            return (T)panel.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// 点击保存，返回弹出的消息框的文字（没有消息框时为 null）.
        /// </summary>
        private static string Save(Control panel)
        {
            string message = null;
            // PerformClick blocks while a modal box is open. A Windows Forms timer, ticking on
            // this thread inside the box's message loop, therefore reads the box's text through a
            // non-public field and closes it.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            Get<Button>(panel, "btnSave").PerformClick();
            timer.Dispose();
            return message;
        }

        private static void DragOnRegionBox(Control panel, DORTATECTreeNode node)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            // Only DragEnter is raised, through the protected Control.OnDragEnter by reflection,
            // so the region box is expected to take the node on entering, with no drop.
            typeof(Control).GetMethod("OnDragEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<TextBox>(panel, "textBoxRegion"), new object[] { e });
        }

        [Fact]
        public void ShowsANewDeviceAndAnExistingOne()
        {
            RegionCCRFIDConfig panel = Open(new RegionCCRFIDConfig(NewDeviceXml, new RegionCCRFID()));
            // NewDeviceXml carries no tag values, so the panel should start at no alarm, not key
            // and floor 1.
            Assert.True(Get<RadioButton>(panel, "radioButtonNoAlarm").Checked);
            Assert.False(Get<CheckBox>(panel, "checkBoxGuanJian").Checked);
            Assert.Equal(1, Get<DevComponents.Editors.IntegerInput>(panel, "integerInputFloor").Value);

            // Device's row has tag2 and tag3 "1", tag4 "K1", tag5 "3", tag6 "A区" and region r1,
            // which the next assertions expect in the controls.
            RegionCCRFID device = RegionCCRFIDTests.Device("12", "r1");
            panel = Open(new RegionCCRFIDConfig(device));
            Assert.True(Get<RadioButton>(panel, "radioButtonAlarm").Checked);
            Assert.True(Get<CheckBox>(panel, "checkBoxGuanJian").Checked);
            Assert.Equal("K1", Get<TextBox>(panel, "textBoxflag").Text);
            Assert.Equal(3, Get<DevComponents.Editors.IntegerInput>(panel, "integerInputFloor").Value);
            Assert.Equal("A区", Get<TextBox>(panel, "textBoxRegion").Text);
            Assert.Equal("r1", Get<TextBox>(panel, "textBoxRegion").Tag);
        }

        [Fact]
        public void SaveNamesTheFirstFaultAndSavesNothing()
        {
            RegionCCRFIDConfig panel = Open(new RegionCCRFIDConfig(NewDeviceXml, new RegionCCRFID()));
            // Name and address code are both empty here, so the name is checked first.
            Assert.Equal("设备信息点名称不能为空！", Save(panel));
            Get<TextBox>(panel, "txtDeviceName").Text = "一号";
            Assert.Equal("设备信息点地址码不能为空！", Save(panel));
            Get<TextBox>(panel, "txtAddress").Text = "12";
            // Each later fault is added while the earlier ones stay, so the messages fix the order
            // of checks. With the bad width still in place, an empty X gives the coordinate
            // message. With both still in place, an empty map GUID wins, so the map is checked
            // before coordinates and coordinates before size.
            Get<TextBox>(panel, "txtW").Text = "宽";
            Assert.Equal("设备信息点大小不合法！", Save(panel));
            Get<TextBox>(panel, "txtX").Text = "";
            Assert.Equal("设备信息点坐标不合法！", Save(panel));
            Get<TextBox>(panel, "txtMap").Tag = "";
            Assert.Equal("所属地图不能为空！", Save(panel));
            Assert.Null(panel.rowDevice);
            Assert.NotEqual(DialogResult.OK, panel.ParentForm.DialogResult);
        }

        [Fact]
        public void SavesANewDeviceWithADraggedRegionOrNone()
        {
            foreach (bool withRegion in new[] { true, false })
            {
                RegionCCRFIDConfig panel = Open(new RegionCCRFIDConfig(NewDeviceXml, new RegionCCRFID()));
                Get<TextBox>(panel, "txtDeviceName").Text = "二号";
                Get<TextBox>(panel, "txtAddress").Text = "7";
                Get<RadioButton>(panel, "radioButtonAlarm").Checked = true;
                Get<TextBox>(panel, "textBoxflag").Text = "K2";
                Get<DevComponents.Editors.IntegerInput>(panel, "integerInputFloor").Value = 2;
                if (withRegion)
                {
                    DragOnRegionBox(panel, new DORTATECTreeNode { Text = "B区", Tag = "r2", type = "区域" });
                }
                Form dialog = panel.ParentForm;
                Assert.Null(Save(panel));

                DataRow row = panel.rowDevice;
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // tag2 and tag3 hold the alarm and key choices as "1" or "0", tag4 the flag, tag5
                // the floor and tag6 the region name, which is empty without a region.
                Assert.Equal(new object[] { "CCRFID", "1", "0", "K2", "2", withRegion ? "B区" : "" },
                    new[] { "tag1", "tag2", "tag3", "tag4", "tag5", "tag6" }.Select(c => row[c]));
                // With no region, the GUID is the empty Guid's string, not an empty value.
                Assert.Equal(withRegion ? "r2" : Guid.Empty.ToString(), row["RegionGUID"]);
                Assert.Equal(new object[] { "二号", "7", "m1", "100" }, new[] { "DeviceName", "KW", "MapGUID", "X" }.Select(c => row[c]));
            }
        }

        [Fact]
        public void SavesAnEditedDeviceAndItsRow()
        {
            RegionCCRFID device = RegionCCRFIDTests.Device("12", "r1");
            RegionCCRFIDConfig panel = Open(new RegionCCRFIDConfig(device));
            Get<TextBox>(panel, "txtDeviceName").Text = "一号改";
            Get<RadioButton>(panel, "radioButtonNoAlarm").Checked = true;
            Get<CheckBox>(panel, "checkBoxGuanJian").Checked = false;
            Get<TextBox>(panel, "textBoxflag").Text = "K9";
            Get<DevComponents.Editors.IntegerInput>(panel, "integerInputFloor").Value = 5;
            Form dialog = panel.ParentForm;
            Assert.Null(Save(panel));

            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            // Editing reuses the device's own row and updates the device's fields, as deviceName
            // shows.
            Assert.Same(device.dataRow, panel.rowDevice);
            Assert.Equal("一号改", device.deviceName);
            Assert.Equal(new[] { "0", "0", "K9", "5" }, new[] { "ALARMDEVICE", "GUANJIAN", "GUANJIANFLAG", "floor" }.Select(device.GetString));
            // Nothing was dragged, so tag6 and RegionGUID keep A区 and r1 from the original row.
            Assert.Equal(new object[] { "一号改", "0", "0", "K9", "5", "A区", "r1" },
                new[] { "DeviceName", "tag2", "tag3", "tag4", "tag5", "tag6", "RegionGUID" }.Select(c => device.dataRow[c]));
        }

        [Fact]
        public void RegionBoxTakesOnlyARegionNode()
        {
            RegionCCRFIDConfig panel = Open(new RegionCCRFIDConfig(NewDeviceXml, new RegionCCRFID()));
            TextBox region = Get<TextBox>(panel, "textBoxRegion");
            // A node of another type leaves the box empty; a "区域" node sets the box's text and
            // puts the node's Tag in the box's Tag.
            DragOnRegionBox(panel, new DORTATECTreeNode { Text = "一层", Tag = "m1", type = "地图" });
            Assert.Equal("", region.Text);
            DragOnRegionBox(panel, new DORTATECTreeNode { Text = "B区", Tag = "r2", type = "区域" });
            Assert.Equal("B区", region.Text);
            Assert.Equal("r2", region.Tag);
        }
    }
}

// 替身：DORTATEC 客户端框架（插件的宿主）中插件调用的部分，宿主本身在此无法获得。
// 宿主对外的部分在标准输出上逐行打印收到的内容；异常打印到标准错误。
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace DORTATEC
{
    /// <summary>
    /// 错误记录.
    /// </summary>
    public static class ErrorsAccess
    {
        public static void Write(Exception ex)
        {
            Console.Error.WriteLine(ex);
        }

        public static void WriteStr(string str)
        {
            Console.WriteLine(str);
        }
    }

    /// <summary>
    /// 公用工具.
    /// </summary>
    public static class CommonTools
    {
        /// <summary>
        /// 是否为数字.
        /// </summary>
        public static bool IsNum(string str)
        {
            return str != null && Regex.IsMatch(str, @"^\d+$");
        }
    }

    /// <summary>
    /// 发往客户端主程序的消息.
    /// </summary>
    public static class PublicMessage
    {
        public static void CallClientMain(XmlNode node)
        {
            Console.WriteLine(node.OuterXml);
        }
    }

    /// <summary>
    /// 当前登录用户的权限，宿主登录后填入.
    /// </summary>
    public static class RightManager
    {
        public static List<string> ArrayFuncation = new List<string>();
    }

    /// <summary>
    /// 日志记录.
    /// </summary>
    public static class LogDataAccess
    {
        public enum EnumLogTypes
        {
            OperationLog
        }

        public static void Write(EnumLogTypes type, string content, int level)
        {
            Console.WriteLine(type + " " + level + " " + content);
        }
    }

    /// <summary>
    /// 地图树节点，type 为节点类型（如“区域”），Tag 为其 GUID.
    /// </summary>
    public class DORTATECTreeNode : TreeNode
    {
        public string type = "";
    }
}

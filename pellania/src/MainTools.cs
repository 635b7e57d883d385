/*
 * Static helpers for an LED screen editor: they link screens to TreeView nodes, set up the shared
 * communication objects held on Form1 for a screen's mode, fill colour buttons and combo boxes,
 * and clamp partition position and size typed into NumericUpDown boxes. InitCommunication reads
 * the screen's mode, configures one of the Form1 static channels and hands it back, with a status
 * text in its error out parameter. The partition handlers work in cells. They multiply by the cell
 * width from ZoomNum to get pixel Left, Top, Width and Height. The width and height handlers take
 * the current X or Y, so a position change limits the later size.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LEDEntity;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using LEDCommunication;
using LEDTools;
using LEDTypes;
using LEDCommon;

namespace pellania
{
  public static class MainTools
  {
    /// <summary>
    /// The default handler ignores all three arguments and returns null, so calling it is harmless
    /// until a caller assigns another function.
    /// </summary>
    public static Func<object, object, object, object> OnStatusMessageChanged = delegate(object str, object second, object thrid) { return (object)null; };

    /// <summary>
    /// 添加已创建的屏幕
    /// </summary>
    public static TreeNode AddExistScreen(LEDScreen screenObj, TreeView tree)
    {
      // The node text is the screen address. Tag and screen.Node link node and screen both ways,
      // so code can reach either one from the other.
      TreeNode tempNode = tree.Nodes.Add(screenObj.ScreenBasicConfig.ScreenAddress.ToString());
      tempNode.Tag = screenObj;
      screenObj.Node = tempNode;
      return tempNode;
    }

    /// <summary>
    /// 添加屏幕
    /// </summary>
    public static TreeNode AddScreen(TreeView tree)
    {
      // The node is created first so it can be passed to the LEDScreen constructor. Its
      // placeholder text is "default".
      TreeNode tempNode = tree.Nodes.Add("default");
      LEDScreen screenObj = new LEDScreen(tempNode);
      tempNode.Tag = screenObj;
      return tempNode;
    }

    /// <summary>
    /// Returns true for COM, Ethernet and TCPClient, and false for Udisk or any unlisted mode.
    /// Despite its name, error carries status text on success too, such as the port list or
    /// endpoint strings.
    /// </summary>
    public static bool InitCommunication(LEDScreen screen, out string error, out CommunicationBase comm)
    {
      error = null;
      comm = null;
      bool result = false;
      switch (screen.ScreenCommunicationMode)
      {
        case CommunicationModeEnum.COM:
          List<string> comList = new List<string>();
          comList.Clear();
          string[] comNames = SerialPort.GetPortNames();
          for (int i = 0; i < comNames.Length; i++)
          {
            string tmp = comNames[i];
            // error starts as null and null concatenates as empty, so two ports give "COM1" + msg
            // + "COM3" + msg.
            error += tmp + Tools.GetMsgFunc("Ready");
            comList.Add(tmp);
          }
          // Index 0 hands every detected port to Init. Otherwise only the screen's named port is
          // used, and only when at least one port exists. With none, Init is skipped, error stays
          // null and the result is still true.
          if (screen.SerialPortIndex == 0)
          {
            Form1.serialPortComm.Init(comList.ToArray());
          }
          else
          {
            if (comList.Count > 0)
            {
              error = screen.SerialPortName + Tools.GetMsgFunc("Ready");
              Form1.serialPortComm.Init(new string[] { screen.SerialPortName });
            }
          }
          result = true;
          comm = Form1.serialPortComm;
          break;
        case CommunicationModeEnum.Ethernet:
          if (screen.ScreenCommunicationEthernetMode == CommunicationEthernetModeEnum.UDP)
          {
            IPAddress udpRemoteServerIP;
            IPAddress.TryParse(screen.ScreenEthernetParameter.IP, out udpRemoteServerIP);
            IPEndPoint ipep = new IPEndPoint(udpRemoteServerIP, screen.ScreenEthernetParameter.Port);
            Form1.UdpClientComm.RemoteEp = ipep;
            Form1.UdpClientComm.Init(null);
            result = true;
            comm = Form1.UdpClientComm;
            error = ipep.ToString();
          }
          else if (screen.ScreenCommunicationEthernetMode == CommunicationEthernetModeEnum.TCPServer)
          {
            IPAddress tcpIP;
            IPAddress.TryParse(screen.ScreenEthernetParameter.ServerIP, out tcpIP);
            Form1.TcpServerComm.LocalEp = new IPEndPoint(tcpIP, screen.ScreenEthernetParameter.ServerPort);
            Form1.TcpServerComm.Init(null, null);
            result = true;
            comm = Form1.TcpServerComm;
            error = Form1.TcpServerComm.LocalEp.ToString();
          }
          else
          {
            IPAddress udpRemoteServerIP;
            udpRemoteServerIP=IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["UdpBroadcastIP"] ?? "255.255.255.255");
            IPEndPoint ipep = new IPEndPoint(udpRemoteServerIP, int.Parse(System.Configuration.ConfigurationManager.AppSettings["UdpBroadcastPort"] ?? "4612"));
            Form1.UdpClientComm.RemoteEp = ipep;
            Form1.UdpClientComm.Init(null);
            result = true;
            comm = Form1.UdpClientComm;
            error = ipep.ToString();
          }
          break;
        case CommunicationModeEnum.TCPClient:
          // The modal dialog runs to completion before TcpClientComm is returned. The dialog's
          // Result is assigned to error, and error is then replaced by the local<->remote endpoint
          // pair.
          FormConnectTcpServer formTcp_Client = new FormConnectTcpServer(null, null);
          formTcp_Client.ShowDialog();
          comm = Form1.TcpClientComm;
          
          error = formTcp_Client.Result;
          result = true;
          error = Form1.TcpClientComm.LocalEp+"<->"+Form1.TcpClientComm.RemoteEp;
          break;
        case CommunicationModeEnum.Udisk:
          error = Tools.GetMsgFunc("UdiskNotSupport");
          break;
      }
      return result;
    }

    /// <summary>
    /// Gray level takes precedence over colorType, and only in that mode is MoreColors filled.
    /// Without gray level, a colour type other than Single, Double or Seven leaves Colors as it
    /// was, while MoreColors is still cleared.
    /// </summary>
    public static void SetColorMode(ColorButton button, ScreenColorType colorType, bool hasGrayLevel, bool includeBlack)
    {
      if (hasGrayLevel)
      {
        button.Colors = PredefineColor.GrayColors;
        button.MoreColors = Tools.GetMsgFunc(ColorButton.DefaultMoreColors);
      }
      if (!hasGrayLevel)
      {
        button.MoreColors = string.Empty;
        switch (colorType)
        {
          case ScreenColorType.Single:
            button.Colors = includeBlack ? PredefineColor.SingleColorIncludeBlack : PredefineColor.SingleColor;
            break;
          case ScreenColorType.Double:
            button.Colors = includeBlack ? PredefineColor.DoubleColorIncludeBlack : PredefineColor.DoubleColor;
            break;
          case ScreenColorType.Seven:
            button.Colors = includeBlack ? PredefineColor.SevenColorIncludeBlack : PredefineColor.SevenColor;
            break;
         }
      }
    }

    /// <summary>
    /// The number typed in the box, kept within its Minimum and Maximum; Value when the text is no
    /// number. Under Mono, Value read in TextChanged still holds the value before the last keystroke.
    /// </summary>
    public static decimal TypedValue(this NumericUpDown box)
    {
      decimal typed;
      // Example: with Minimum 0 and Maximum 100, the text "150" gives 100, and "abc" gives the
      // current Value.
      return decimal.TryParse(box.Text, out typed) ? Math.Max(box.Minimum, Math.Min(box.Maximum, typed)) : box.Value;
    }

    public static void PartitionXTextChanged(this Control partitionDisplayCtrl, LEDProgram programObj, NumericUpDown xCtrl)
    {
        // The largest X in cells is the display width minus the partition width minus the border.
        // Example: display 64, partition 32, border 1 gives a max of 31, so typing 40 yields 31.
        var max = Tools.GetActualSize(programObj.DisplayCtrl.Width, programObj.ZoomNum) - Tools.GetActualSize(partitionDisplayCtrl.Width, programObj.ZoomNum) - ((Border)programObj.BorderObj).BorderHeight;
        int tmp;
        try
        {
            tmp = Convert.ToInt32(xCtrl.Text);
        }
        catch
        {
            // Non-numeric text falls back to the border thickness, which is also the lowest
            // allowed X.
            tmp = ((Border)programObj.BorderObj).BorderHeight;
        }
        if (tmp > max)
            tmp = max;
        // The minimum check runs last, so when max is below the border the result is the border.
        if (tmp < ((Border)programObj.BorderObj).BorderHeight)
            tmp = ((Border)programObj.BorderObj).BorderHeight;
        partitionDisplayCtrl.Left = tmp * Tools.ZoomNumToCellWidth(programObj.ZoomNum);
        xCtrl.Text = tmp.ToString();
        xCtrl.Value = tmp;
    }

    public static void PartitionYTextChanged(this Control partitionDisplayCtrl, LEDProgram programObj, NumericUpDown yCtrl)
    {
        // Vertical counterpart of PartitionXTextChanged: the same clamping to border and max,
        // applied to Top and the display height.
        var max = Tools.GetActualSize(programObj.DisplayCtrl.Height, programObj.ZoomNum) - Tools.GetActualSize(partitionDisplayCtrl.Height, programObj.ZoomNum) - ((Border)programObj.BorderObj).BorderHeight;
        int tmp;
        try
        {
            tmp = Convert.ToInt32(yCtrl.Text);
        }
        catch
        {
            tmp = ((Border)programObj.BorderObj).BorderHeight;
        }
        if (tmp > max)
            tmp = max;
        if (tmp < ((Border)programObj.BorderObj).BorderHeight)
            tmp = ((Border)programObj.BorderObj).BorderHeight;
        partitionDisplayCtrl.Top = tmp * Tools.ZoomNumToCellWidth(programObj.ZoomNum);
        yCtrl.Text = tmp.ToString();
        yCtrl.Value = tmp;
    }

    public static void PartitionWidthTextChanged(this Control partitionDisplayCtrl, LEDProgram programObj, NumericUpDown widthCtrl, int curX)
    {
        // Space left to the right of the current X, in cells, after the border.
        int maxWidth = Tools.GetActualSize(programObj.DisplayCtrl.Width, programObj.ZoomNum) - curX - ((Border)programObj.BorderObj).BorderHeight;
        int tmpWidth;
        try
        {
            tmpWidth = Convert.ToInt32(widthCtrl.Text);
        }
        catch
        {
            tmpWidth = Consts.PartitionMinWidth;
        }
        if (tmpWidth > maxWidth)
        {
             tmpWidth = maxWidth;
        }
        // str is captured after the max clamp but before the minimum clamp. Example: a max of 3
        // below PartitionMinWidth puts 3 in the box, while the control still gets at least
        // PartitionMinWidth cells.
        var str = tmpWidth.ToString();
        if (tmpWidth < Consts.PartitionMinWidth)
        {
            tmpWidth = Consts.PartitionMinWidth;
        }
        partitionDisplayCtrl.Width = tmpWidth * Tools.ZoomNumToCellWidth(programObj.ZoomNum);
        widthCtrl.Text = str;
        widthCtrl.Value = Convert.ToInt32(str);
    }

    public static void PartitionHeightTextChanged(this Control partitionDisplayCtrl, LEDProgram programObj, NumericUpDown heightCtrl, int curY)
    {
        // Space left below the current Y, in cells, after the border. The same order of max clamp,
        // captured text and minimum clamp as the width handler follows.
        int maxHeight = Tools.GetActualSize(programObj.DisplayCtrl.Height, programObj.ZoomNum) - curY - ((Border)programObj.BorderObj).BorderHeight;
        int tmpHeight;
        try
        {
            tmpHeight = Convert.ToInt32(heightCtrl.Text);
        }
        catch
        {
            tmpHeight = Consts.PartitionMinHeight;
        }
        if (tmpHeight > maxHeight)
            tmpHeight = maxHeight;
        var str = tmpHeight.ToString();
        if (tmpHeight < Consts.PartitionMinHeight)
        {
            tmpHeight = Consts.PartitionMinHeight;
        }
        partitionDisplayCtrl.Height = tmpHeight * Tools.ZoomNumToCellWidth(programObj.ZoomNum);
        heightCtrl.Text = str;
        heightCtrl.Value = Convert.ToInt32(str);
    }

    public static void InitLineSpaceCboBox(ComboBox box)
    {
      box.Items.Clear();
      // Items "1" through "100". Index 0 selects "1".
      for (int i = 1; i < 101; i++)
      {
        box.Items.Add(i.ToString());
      }
      box.SelectedIndex = 0;
    }

    public static void InitStayCboBox(ComboBox box)
    {
      box.Items.Clear();
      // Items "0" through "255", so the selected index equals the stay value in seconds.
      for (int i = 0; i < 256; i++)
      {
        box.Items.Add(i.ToString());
      }
      int st = 2;
      var str = Tools.GetMsgFunc("DefaultStayTime");
      // A missing or non-numeric DefaultStayTime message keeps 2. A parsed value outside 0–255
      // would make SelectedIndex throw ArgumentOutOfRangeException.
      if (!string.IsNullOrEmpty(str))
      {
        if (!int.TryParse(str, out st))
          st = 2;
      }
      box.SelectedIndex = st;//默认停留时间为2秒
    }
  }
}

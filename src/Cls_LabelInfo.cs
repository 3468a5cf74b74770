using System.IO;
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    /// <summary>
    /// One label style from the label list. Its fields hold the element name, its attributes, and
    /// the three comma-separated parts of its text.
    /// </summary>
    public class Cls_LabelInfo
    {
        public string Name = "";

        public string Sort = "";

        public string Format = "";

        public string Color = "";

        /// <summary>
        /// Second comma field of the inner text, so it cannot contain a comma.
        /// </summary>
        public string Value = "";

        /// <summary>
        /// Kept as raw text from the file, such as "Yes". It is not parsed into a bool here.
        /// </summary>
        public string Visible = "";
    }

    /// <summary>
    /// A label placed on one channel of a drawn item. PosID and ChannelID together identify the
    /// channel.
    /// </summary>
    public class Cls_LabelIndex
    {
        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string SigItem = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string LabelContent = ""; // 标注信息类型

        public string Flag = ""; // Yes 或者 No 

    }

    /// <summary>
    /// A label on a PLC channel. FilePath is the drawing XML that holds it, and Tag tells which
    /// position the label goes in.
    /// </summary>
    public class Cls_LabelForPlc
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string SigItem = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No
        public string Scope = "";

        public string RackID = "";
    }

    /// <summary>
    /// A label on a relay-module channel. Source and Side say which end of the connection it
    /// describes.
    /// </summary>
    public class Cls_LabelForSafe
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Source = "";
        public string Side = "";
        public string Signal = "";
        public string SigItem = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No

        public string RackID = "";
    }

    public class Cls_LabelForRelay
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string SigItem = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No

        public string RackID = "";
    }

    public class Cls_LabelForSX
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string SigItem = "";

        public string Side = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No

        public string RackID = "";
    }

    /// <summary>
    /// A label on a terminal-block channel. InitSigID, LastSigID and Type match the measuring-point
    /// fields of Cls_PowerCH, so a terminal can be traced back to its point.
    /// </summary>
    public class Cls_LabelForPX
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string InitSigID = "";
        public string LastSigID = "";
        public string Type = "";

        public string SigItem = "";

        public string Side = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No

        public string RackID = "";
    }

    public class Cls_LabelForPSDC
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string SigItem = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No

        public string RackID = "";
    }

    public class Cls_LabelForPSAC
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string SigItem = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No

        public string RackID = "";
    }

    public class Cls_LabelForQF
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string SigItem = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No

        public string RackID = "";
    }

    public class Cls_LabelForSocket
    {
        public string FilePath = "";

        //唯一标识

        public string PosID = "";

        public string ChannelID = "";

        public string Sort = "";

        public string Signal = "";

        public string SigItem = "";

        // 标注信息

        public string LabelID = ""; // 唯一标识

        public string Tag = ""; // LEFT RIGHT PLT1 PLT2 PLC 备用
        public string LabelContent = ""; // 标注信息类型
        public string Flag = ""; // Yes 或者 No

        public string RackID = "";
    }

    /// <summary>
    /// One complex label format. Path is relative to SysBasicPath.
    /// </summary>
    [Serializable]
    public class Cls_ComplexLabelFormatItem
    {
        public string Sort = "";
        public string Path = "";

        /// <summary>
        /// The format file's trimmed lines joined with ";". It stays empty when the file is
        /// missing.
        /// </summary>
        public string ComplexLabelFormatInfo = ""; // 最后文字生成信息
    }
}

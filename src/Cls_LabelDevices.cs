/*
 * Loads editable label text from per-module XML files for several device kinds into shared lists
 * on Cls_Public, and writes edited text back into those same files. Each class pairs a read method
 * with a write method. The read method clears its list and builds a file path from each module's
 * PosID. It then walks fixed XPath locations and adds one label object per Label (or
 * LeftLabel/RightLabel) element, recording FilePath, PosID, RackID and the channel attributes. The
 * write method walks the same list, loads each FilePath, finds the element by its ID through
 * XPath, replaces its text and saves. A write therefore depends on a prior read having filled the
 * list, and every method returns "OK" or the string from Cls_Public2.ExceptionHandle_Fun.
 */
using System;
using System.Xml;

namespace oneKeyOK
{
    /// <summary>
    /// 标签类.
    /// </summary>
    public class Cls_LabelPlc:Cls_Label
    {
        #region 构造函数
        /// <summary>
        /// 唯一的构造函数.
        /// </summary>
        public Cls_LabelPlc()
        {
        }
        #endregion

        #region 读取关联通道标签
        /// <summary>
        /// 读取关联通道标签.
        /// </summary>
        public string Read_Run()
        {
            // Fills Cls_Public.arrProLabelFromPlcList with one entry for each Label under a
            // channel's Option element and for each Label under a Public Item. Write_Fun later
            // uses the FilePath and LabelID captured here to find each element again.
            string temp;
            try
            {
                
                // Clearing first makes every call rebuild the list instead of appending to it. If
                // an exception stops the loop, the list keeps only the labels gathered before that
                // point.
                Cls_Public.arrProLabelFromPlcList.Clear();
                Cls_Plc cls_Plc = new Cls_Plc();
                // The module-list call runs immediately before arrProPlcModuleList is walked, so
                // the loop sees whatever that call leaves in the shared list.
                cls_Plc.GetProPlcList_Fun();
                
                foreach (Cls_ProPlcIndex singlePlcIndex in Cls_Public.arrProPlcModuleList)
                {
                    // The path is plain concatenation with no separator added, so the folder value
                    // must already end with one. A PosID of "R1S3" gives ProOutputPlcPathFinal +
                    // "R1S3.xml", and that same string is stored as each label's FilePath.
                    temp = Cls_Path.ProOutputPlcPathFinal + singlePlcIndex.PosID + ".xml";
                    // A module whose output file does not exist is skipped and contributes no
                    // labels, rather than failing the whole read. PowerLabelRead_Fun has no such
                    // check.
                    if (!System.IO.File.Exists(temp))
                    {
                        continue;
                    }
                    
                    XmlDocument doc = new XmlDocument();
                    // With the resolver set to null, Load does not fetch any external DTD or
                    // entity that the file references.
                    doc.XmlResolver = null;
                    doc.Load(temp);
                    // The path is relative to the document node, so it matches only when the root
                    // element is named Module. Channel elements placed elsewhere are not read.
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/ChannelList/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {

                        // Only the first Option child of the channel is read. A channel without an
                        // Option contributes nothing.
                        System.Xml.XmlNode xn1 = singleChannelElement.SelectSingleNode("Option");
                        if (xn1 != null)
                        {
                            // Every Label under Option becomes its own entry. A channel with Order
                            // "3" holding two Label elements yields two entries that both carry
                            // ChannelID "3" but have different LabelIDs.
                            System.Xml.XmlNodeList labelNodeList = xn1.SelectNodes("Label");
                            foreach (XmlElement labelElement in labelNodeList)
                            {
                                Cls_LabelForPlc singleLabel = new Cls_LabelForPlc();
                                singleLabel.FilePath = temp;
                                singleLabel.PosID = singlePlcIndex.PosID;
                                // GetAttribute returns an empty string for an absent attribute, so
                                // ChannelID, Sort, LabelID, SigItem and Tag come out empty rather
                                // than null when the file omits them.
                                singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                                singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                                // Signal is taken from the Option element, not from the channel.
                                // If Option lacks that attribute, the indexer yields null, .Value
                                // throws, and the catch ends the whole read.
                                singleLabel.Signal = xn1.Attributes["Signal"].Value;
                                singleLabel.LabelID = labelElement.GetAttribute("ID");
                                singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                                singleLabel.Tag = labelElement.GetAttribute("Tag");
                                // InnerText joins all text beneath the Label element, including
                                // the text of any nested elements.
                                singleLabel.LabelContent = labelElement.InnerText;
                                singleLabel.RackID = singlePlcIndex.RackID;
                                Cls_Public.arrProLabelFromPlcList.Add(singleLabel);
                            }
                        }
                    }
                    
                    // Public blocks sit beside the channels under ChannelList. Their labels join
                    // the same list as the channel labels, so Write_Fun writes both kinds back.
                    System.Xml.XmlNodeList nodeListForPublic = doc.SelectNodes("Module/ChannelList/Public");
                    foreach (XmlElement singlePublicElement in nodeListForPublic)
                    {
                        // A Public block may hold several Item elements, and each Item may hold
                        // several Label elements. Every Label yields one entry.
                        System.Xml.XmlNodeList itemNodeList = singlePublicElement.SelectNodes("Item");
                        foreach (XmlElement itemElement in itemNodeList)
                        {
                            System.Xml.XmlNodeList labelNodeList = itemElement.SelectNodes("Label");
                            foreach (XmlElement labelElement in labelNodeList)
                            {
                                Cls_LabelForPlc singleLabel = new Cls_LabelForPlc();
                                singleLabel.FilePath = temp;
                                singleLabel.PosID = singlePlcIndex.PosID;
                                // Public entries carry Scope from their Item instead of ChannelID,
                                // Sort and Signal, which are not assigned on this path. An Item
                                // without a Scope attribute throws here and ends the read.
                                singleLabel.Scope = itemElement.Attributes["Scope"].Value;
                                singleLabel.LabelID = labelElement.GetAttribute("ID");
                                singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                                singleLabel.Tag = labelElement.GetAttribute("Tag");
                                singleLabel.LabelContent = labelElement.InnerText;
                                singleLabel.RackID = singlePlcIndex.RackID;
                                Cls_Public.arrProLabelFromPlcList.Add(singleLabel);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception (file access, XML parsing or a missing attribute) ends the read at
                // that point. The caller receives whatever ExceptionHandle_Fun returns for it.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            // The literal "OK" is the success result; every other return value comes from the
            // exception handler.
            return "OK";
        }
        #endregion

        #region 读取显式模块的标签.

        /// <summary>
        /// Collects the labels under each module's Module/Power/Channel elements into
        /// arrProPowerLabelFromPlcList and maps the channel's Sort to a PLC-specific value.
        /// PowerLabelWrite_Fun writes these entries back.
        /// </summary>
        public string PowerLabelRead_Fun()
        {
            try
            {
                // The list is rebuilt from scratch on each call. After a failure it holds only the
                // labels read before the exception.
                Cls_Public.arrProPowerLabelFromPlcList.Clear();
                Cls_Plc cls_Plc = new Cls_Plc();
                cls_Plc.GetProPlcList_Fun();
                String temp;
                foreach (Cls_ProPlcIndex singlePlcIndex in Cls_Public.arrProPlcModuleList)
                {
                    temp = Cls_Path.ProOutputPlcPathFinal + singlePlcIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // No existence check comes before Load, so a single missing module file throws
                    // and ends the read. The list is then left with only the earlier modules'
                    // labels.
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/Power/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {
                        // In the Power section, Label elements are direct children of Channel with
                        // no Option level, so Signal is read from the channel itself.
                        System.Xml.XmlNodeList labelNodeList = singleChannelElement.SelectNodes("Label");
                        foreach (XmlElement labelElement in labelNodeList)
                        {
                            Cls_LabelForPlc singleLabel = new Cls_LabelForPlc();
                            singleLabel.FilePath = temp;
                            singleLabel.PosID = singlePlcIndex.PosID;
                            singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                            // The Sort value is renamed: "PowerIn" becomes "PowerPlcIn" and
                            // "PowerOut" becomes "PowerPlcOut". Any other value, including an
                            // absent attribute, leaves Sort unassigned here.
                            String aa = singleChannelElement.GetAttribute("Sort");
                            if (aa == "PowerIn")
                            {
                                singleLabel.Sort = "PowerPlcIn";
                            }
                            if (aa == "PowerOut")
                            {
                                singleLabel.Sort = "PowerPlcOut";
                            }
                            singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                            singleLabel.LabelID = labelElement.GetAttribute("ID");
                            singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                            singleLabel.Tag = labelElement.GetAttribute("Tag");
                            singleLabel.RackID = singlePlcIndex.RackID;
                            singleLabel.LabelContent = labelElement.InnerText;
                            // Entries go to the power list rather than arrProLabelFromPlcList, so
                            // channel labels and Power labels are written back by separate
                            // methods.
                            Cls_Public.arrProPowerLabelFromPlcList.Add(singleLabel);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }

        #endregion

        #region 回写源通道标签
        /// <summary>
        /// 回写源通道标签.
        /// </summary>
        public string Write_Fun()
        {
            // Copies each entry's LabelContent from arrProLabelFromPlcList back into the file it
            // came from. Read_Run must fill the list first, because only that method sets FilePath
            // and LabelID.
            try
            {
                // strTemp names the file currently loaded in doc. Its empty start value differs
                // from every real path, so the first entry always triggers a load.
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForPlc singleLabel in Cls_Public.arrProLabelFromPlcList)
                {
                    // A file is reloaded only when FilePath changes. Read_Run appends each file's
                    // labels together, so each file is normally loaded once. If one file's entries
                    // were not adjacent, the reload would read the copy already saved, so earlier
                    // edits are kept.
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // The XPath searches the whole document, so channel labels and Public labels
                    // are both found by ID alone. When an ID repeats within a file, only the first
                    // match in document order is changed. When nothing matches, the cast yields
                    // null, the next line throws, and the catch ends the write.
                    XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//Label[@ID='" + singleLabel.LabelID + "']");
                    labelElement.InnerText = singleLabel.LabelContent;
                    // The file is saved after every entry, so edits made before a later failure
                    // stay on disk. A file with ten labels is saved ten times.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                // A failure stops the loop, so entries after the failing one are not written.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 回写源显式模块标签
        /// <summary>
        /// Writes label text from arrProPowerLabelFromPlcList back to the module files using the
        /// same load-on-path-change and save-per-entry loop as Write_Fun. Only InnerText is
        /// changed, so the Sort renaming done on read never reaches the file.
        /// </summary>
        public string PowerLabelWrite_Fun()
        {
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForPlc singleLabel in Cls_Public.arrProPowerLabelFromPlcList)
                {
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // The lookup matches a Label with this ID anywhere in the file. If an earlier
                    // Label with the same ID exists, for example under ChannelList, that element
                    // is updated instead of the Power one.
                    XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//Label[@ID='" + singleLabel.LabelID + "']");
                    labelElement.InnerText = singleLabel.LabelContent;
                    // Saving per entry keeps earlier changes on disk if a later entry fails.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion
    }

    /// <summary>
    /// PSAC标签类.
    /// </summary>
    public class Cls_LabelPSAC : Cls_Label
    {
        #region 构造函数
        /// <summary>
        /// 唯一的构造函数.
        /// </summary>
        public Cls_LabelPSAC()
        {
        }
        #endregion

        #region 读取标签
        /// <summary>
        /// 读取标签.
        /// </summary>
        public string LabelRead_Fun()
        {
            // Refreshes the PSAC module list, then reads every Label under Module/Power/Channel in
            // each module file into arrProLabelFromPSACList. Sort is kept exactly as the file
            // states it.
            try
            {
                Cls_Public.arrProLabelFromPSACList.Clear();
                Cls_PSAC cls_PSAC = new Cls_PSAC();
                cls_PSAC.GetProPSACList_Fun();
                String temp;
                foreach (Cls_ProPSACIndex singlePSACIndex in Cls_Public.arrProPSACModuleList)
                {
                    // The file name is the PSAC output folder plus PosID plus ".xml". A missing
                    // file makes the Load below throw and ends the read in the catch.
                    temp = Cls_Path.ProOutputPSACPathFinal + singlePSACIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/Power/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {
                        // Each Label child of a channel becomes its own entry, so a channel with
                        // no Label elements adds nothing.
                        System.Xml.XmlNodeList labelNodeList = singleChannelElement.SelectNodes("Label");
                        foreach (XmlElement labelElement in labelNodeList)
                        {
                            Cls_LabelForPSAC singleLabel = new Cls_LabelForPSAC();
                            singleLabel.FilePath = temp;
                            singleLabel.PosID = singlePSACIndex.PosID;
                            singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                            singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                            // Signal is taken from the channel element; it is an empty string when
                            // the attribute is absent.
                            singleLabel.Signal = singleChannelElement.GetAttribute("Signal"); 
                            singleLabel.LabelID = labelElement.GetAttribute("ID");
                            singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                            singleLabel.Tag = labelElement.GetAttribute("Tag");
                            singleLabel.LabelContent = labelElement.InnerText;
                            singleLabel.RackID = singlePSACIndex.RackID;
                            Cls_Public.arrProLabelFromPSACList.Add(singleLabel);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // After a failure, arrProLabelFromPSACList holds the labels read before the
                // exception.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 回写标签
        /// <summary>
        /// 回写标签.
        /// </summary>
        public string LabelWrite_Fun()
        {
            // Writes LabelContent from arrProLabelFromPSACList back into each source file.
            // LabelRead_Fun must run first so that FilePath and LabelID are set.
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForPSAC singleLabel in Cls_Public.arrProLabelFromPSACList)
                {
                    // The file is reloaded only when the path changes. Entries of one module are
                    // adjacent as read, so each file is normally loaded once.
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // The lookup is by ID across the whole file, and only the first Label with
                    // that ID is updated. A missing ID throws on the next line and ends the write.
                    XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//Label[@ID='" + singleLabel.LabelID + "']");
                    labelElement.InnerText = singleLabel.LabelContent;
                    // Each entry is saved immediately, so earlier edits persist if a later entry
                    // fails.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion
    }
    /// <summary>
    /// PSDC标签类.
    /// </summary>
    public class Cls_LabelPSDC : Cls_Label
    {
        #region 构造函数
        /// <summary>
        /// 唯一的构造函数.
        /// </summary>
        public Cls_LabelPSDC()
        {
        }
        #endregion

        #region 读取标签
        /// <summary>
        /// Reads the Power/Channel labels of each PSDC module into arrProLabelFromPSDCList. No list
        /// refresh runs first, so arrProPSDCModuleList must already be filled elsewhere. When that
        /// list is empty, the method only clears the label list and returns "OK".
        /// </summary>
        public string LabelRead_Fun()
        {
            try
            {
                Cls_Public.arrProLabelFromPSDCList.Clear();
                String temp;
                foreach (Cls_ProPSDCIndex singlePSDCIndex in Cls_Public.arrProPSDCModuleList)
                {
                    // The path joins the PSDC output folder, PosID and ".xml" with no separator
                    // added. There is no existence check, so a missing file throws at Load.
                    temp = Cls_Path.ProOutputPSDCPathFinal + singlePSDCIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/Power/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {
                        System.Xml.XmlNodeList labelNodeList = singleChannelElement.SelectNodes("Label");
                        // One entry is created per Label element, each carrying the attributes of
                        // its parent channel.
                        foreach (XmlElement labelElement in labelNodeList)
                        {
                            Cls_LabelForPSDC singleLabel = new Cls_LabelForPSDC();
                            singleLabel.FilePath = temp;
                            singleLabel.PosID = singlePSDCIndex.PosID;
                            singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                            singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                            singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                            singleLabel.LabelID = labelElement.GetAttribute("ID");
                            singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                            singleLabel.Tag = labelElement.GetAttribute("Tag");
                            singleLabel.LabelContent = labelElement.InnerText;
                            singleLabel.RackID = singlePSDCIndex.RackID;
                            Cls_Public.arrProLabelFromPSDCList.Add(singleLabel);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any failure ends the read and leaves the labels collected so far in the list.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 回写标签
        /// <summary>
        /// Writes arrProLabelFromPSDCList back to the PSDC files, one Label element per entry,
        /// found by its ID attribute.
        /// </summary>
        public string LabelWrite_Fun()
        {
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForPSDC singleLabel in Cls_Public.arrProLabelFromPSDCList)
                {
                    // The document is reloaded only when an entry's FilePath differs from the file
                    // currently held in doc.
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // The XPath matches the first Label with this ID anywhere in the file. When no
                    // match exists, null is cast and the assignment throws into the catch.
                    XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//Label[@ID='" + singleLabel.LabelID + "']");
                    labelElement.InnerText = singleLabel.LabelContent;
                    // The save after every entry writes even unchanged text back, so the file is
                    // rewritten once per label.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion
    }

    /// <summary>
    /// PX标签类.
    /// </summary>
    public class Cls_LabelPX : Cls_Label
    {
        #region   构造函数
        public Cls_LabelPX()
        {
        }
        #endregion

        #region 读取标签
        /// <summary>
        /// 读取标签.
        /// </summary>
        public string Read_Fun()
        {
            // PX files hold label text in LeftLabel and RightLabel children of CT elements inside
            // each channel. Each side that is present becomes a separate entry, tagged "Left" or
            // "Right". Write_Fun relies on that tag to find the same child again.
            try
            {
                Cls_Public.arrProLabelFromPXList.Clear();
                Cls_PX cls_PX = new Cls_PX();
                cls_PX.GetProPXList_Fun();
                String temp;
                // This loop walks arrProPXList, the list the preceding GetProPXList_Fun call is
                // invoked for.
                foreach (Cls_ProPXIndex singlePXIndex in Cls_Public.arrProPXList)
                {
                    temp = Cls_Path.ProOutputPXPathFinal + singlePXIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/ChannelList/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {
                        // A channel may contain several CT elements, and each one is examined for
                        // both sides.
                        System.Xml.XmlNodeList channelNodeList = singleChannelElement.SelectNodes("CT");
                        foreach (XmlElement singleChannelElement2 in channelNodeList)
                        {
                            System.Xml.XmlNode labelNode1 = singleChannelElement2.SelectSingleNode("LeftLabel");
                            // A CT holding both sides yields two entries with the same LabelID,
                            // told apart only by Side. A CT holding neither side yields no entry.
                            if (labelNode1 != null)
                            {
                                Cls_LabelForPX singleLabel = new Cls_LabelForPX();
                                singleLabel.FilePath = temp;
                                singleLabel.PosID = singlePXIndex.PosID;
                                singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                                singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                                singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                                // InitSigID, LastSigID and Type are extra channel attributes kept
                                // only on PX entries. Like the others, they are empty strings when
                                // absent.
                                singleLabel.InitSigID = singleChannelElement.GetAttribute("InitSigID");
                                singleLabel.LastSigID = singleChannelElement.GetAttribute("LastSigID");
                                singleLabel.Type = singleChannelElement.GetAttribute("Type");
                                singleLabel.Side = "Left";
                                // ID, SigItem and Tag come from the CT element, while LabelContent
                                // comes from the side child below it.
                                singleLabel.LabelID = singleChannelElement2.GetAttribute("ID");
                                singleLabel.SigItem = singleChannelElement2.GetAttribute("SigItem");
                                singleLabel.Tag = singleChannelElement2.GetAttribute("Tag");
                                singleLabel.LabelContent = labelNode1.InnerText;
                                singleLabel.RackID = singlePXIndex.RackID;
                                Cls_Public.arrProLabelFromPXList.Add(singleLabel);
                            }
                            // The right side is checked independently of the left, so a CT with
                            // only RightLabel still produces an entry.
                            System.Xml.XmlNode labelNode2 = singleChannelElement2.SelectSingleNode("RightLabel");
                            if (labelNode2 != null)
                            {
                                Cls_LabelForPX singleLabel = new Cls_LabelForPX();
                                singleLabel.FilePath = temp;
                                singleLabel.PosID = singlePXIndex.PosID;
                                singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                                singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                                singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                                singleLabel.InitSigID = singleChannelElement.GetAttribute("InitSigID");
                                singleLabel.LastSigID = singleChannelElement.GetAttribute("LastSigID");
                                singleLabel.Type = singleChannelElement.GetAttribute("Type");
                                singleLabel.Side = "Right";
                                singleLabel.LabelID = singleChannelElement2.GetAttribute("ID");
                                singleLabel.SigItem = singleChannelElement2.GetAttribute("SigItem");
                                singleLabel.Tag = singleChannelElement2.GetAttribute("Tag");
                                singleLabel.LabelContent = labelNode2.InnerText;
                                singleLabel.RackID = singlePXIndex.RackID;
                                Cls_Public.arrProLabelFromPXList.Add(singleLabel);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // An exception partway through leaves arrProLabelFromPXList partly filled.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 写文件
        /// <summary>
        /// 写文件
        /// </summary>
        public string Write_Fun()
        {
            // Writes arrProLabelFromPXList back into the PX files. Each entry is located by the ID
            // of its CT plus its Side, so Read_Fun must have built the list.
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForPX singleLabel in Cls_Public.arrProLabelFromPXList)
                {
                    // The file is reloaded only on a path change. Left and right entries of the
                    // same CT share a file, so they go into one loaded document.
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // Side selects which child of the matching CT receives the text. Side "Right"
                    // with LabelID "7" updates //CT[@ID='7']/RightLabel. An entry whose Side is
                    // neither value changes nothing, but the file is still saved.
                    if (singleLabel.Side == "Left")
                    {
                        // Only the first CT with this ID in document order is matched. If it lacks
                        // a LeftLabel, the null cast throws on the next line and ends the write.
                        XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//CT[@ID='" + singleLabel.LabelID + "']/LeftLabel");
                        labelElement.InnerText = singleLabel.LabelContent;
                    }
                    if (singleLabel.Side == "Right")
                    {
                        XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//CT[@ID='" + singleLabel.LabelID + "']/RightLabel");
                        labelElement.InnerText = singleLabel.LabelContent;
                    }
                    // The save runs for every entry, including one whose Side matched neither
                    // branch.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion
    }
    /// <summary>
    /// QF标签类.
    /// </summary>
    public class Cls_LabelQF : Cls_Label
    {
        #region 构造函数
        /// <summary>
        /// 唯一的构造函数.
        /// </summary>
        public Cls_LabelQF()
        {
        }
        #endregion

        #region 读取标签
        /// <summary>
        /// 读取标签.
        /// </summary>
        public string LabelRead_Fun()
        {
            // Refreshes the QF module list, then reads every Label under Module/Power/Channel of
            // each module file into arrProLabelFromQFList.
            try
            {
                Cls_Public.arrProLabelFromQFList.Clear();
                Cls_QF cls_QF = new Cls_QF();
                cls_QF.GetProQFList_Fun();
                String temp;
                foreach (Cls_ProQFIndex singleQFIndex in Cls_Public.arrProQFModuleList)
                {
                    // The path is the QF output folder plus PosID plus ".xml". A missing file
                    // throws at Load and ends the read.
                    temp = Cls_Path.ProOutputQFPathFinal + singleQFIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/Power/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {
                        System.Xml.XmlNodeList labelNodeList = singleChannelElement.SelectNodes("Label");
                        // Each Label under a channel becomes one entry carrying that channel's
                        // Order, Sort and Signal.
                        foreach (XmlElement labelElement in labelNodeList)
                        {
                            Cls_LabelForQF singleLabel = new Cls_LabelForQF();
                            singleLabel.FilePath = temp;
                            singleLabel.PosID = singleQFIndex.PosID;
                            singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                            singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                            singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                            singleLabel.LabelID = labelElement.GetAttribute("ID");
                            singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                            singleLabel.Tag = labelElement.GetAttribute("Tag");
                            singleLabel.LabelContent = labelElement.InnerText;
                            singleLabel.RackID = singleQFIndex.RackID;
                            Cls_Public.arrProLabelFromQFList.Add(singleLabel);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Labels read before a failure remain in arrProLabelFromQFList.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 回写标签
        /// <summary>
        /// 回写标签.
        /// </summary>
        public string LabelWrite_Fun()
        {
            // Writes arrProLabelFromQFList back to the QF files, matching each entry by its Label
            // ID within its FilePath.
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForQF singleLabel in Cls_Public.arrProLabelFromQFList)
                {
                    // The file is reloaded only when FilePath changes between consecutive entries.
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // The first Label in the file with this ID is updated. A missing ID raises an
                    // exception on the next line, which stops the remaining writes.
                    XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//Label[@ID='" + singleLabel.LabelID + "']");
                    labelElement.InnerText = singleLabel.LabelContent;
                    // Saving per entry keeps earlier edits on disk even if a later lookup fails.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion
    }

    /// <summary>
    /// Safe标签类.
    /// </summary>
    public class Cls_LabelSafe : Cls_Label
    {
        #region 构造函数
        /// <summary>
        /// 唯一的构造函数.
        /// </summary>
        public Cls_LabelSafe()
        {
        }
        #endregion

        #region 读取关联通道标签
        /// <summary>
        /// 读取关联通道标签.
        /// </summary>
        public string Read_Fun()
        {
            // Reads the Label elements under each channel's Option in the Safe module files.
            // Public blocks are not read, and there is no existence check before Load. Each entry
            // also records the channel's Side and Source. The loop walks arrProSafeModuleList as
            // it stands, with no refresh call before it.
            try
            {
                Cls_Public.arrProLabelFromSafeList.Clear();
                String temp;
                foreach (Cls_ProSafeIndex singleSafeIndex in Cls_Public.arrProSafeModuleList)
                {
                    // The path is the Safe output folder plus PosID plus ".xml"; a missing file
                    // throws at Load.
                    temp = Cls_Path.ProOutputSafePathFinal + singleSafeIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/ChannelList/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {

                        // Only the first Option is read, and a channel without one adds no
                        // entries.
                        System.Xml.XmlNode xn1 = singleChannelElement.SelectSingleNode("Option");
                        if (xn1 != null)
                        {
                            System.Xml.XmlNodeList labelNodeList = xn1.SelectNodes("Label");
                            foreach (XmlElement labelElement in labelNodeList)
                            {
                                Cls_LabelForSafe singleLabel = new Cls_LabelForSafe();
                                singleLabel.FilePath = temp;
                                singleLabel.PosID = singleSafeIndex.PosID;
                                singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                                singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                                singleLabel.Side = singleChannelElement.GetAttribute("Side");
                                // GetAttribute returns an empty string rather than null for an
                                // absent attribute, so this branch runs on every pass and Source
                                // is empty when the file omits it.
                                if (singleChannelElement.GetAttribute("Source") != null)
                                {
                                    singleLabel.Source = singleChannelElement.GetAttribute("Source");
                                }
                                // A missing Signal attribute on Option makes .Value throw, which
                                // ends the read in the catch.
                                singleLabel.Signal = xn1.Attributes["Signal"].Value;
                                singleLabel.LabelID = labelElement.GetAttribute("ID");
                                singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                                singleLabel.Tag = labelElement.GetAttribute("Tag");
                                singleLabel.LabelContent = labelElement.InnerText;
                                singleLabel.RackID = singleSafeIndex.RackID;
                                Cls_Public.arrProLabelFromSafeList.Add(singleLabel);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // The list is left holding whatever was read before the failure.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 读取显式模块的标签.

        /// <summary>
        /// Reads the Power/Channel labels of each Safe module into arrProPowerLabelFromSafeList. It
        /// iterates arrProSafeModuleList without refreshing it first.
        /// </summary>
        public string PowerLabelRead_Fun()
        {
            try
            {
                Cls_Public.arrProPowerLabelFromSafeList.Clear();
                String temp;
                foreach (Cls_ProSafeIndex singleSafeIndex in Cls_Public.arrProSafeModuleList)
                {
                    temp = Cls_Path.ProOutputSafePathFinal + singleSafeIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // A missing module file throws here and stops the read for all remaining
                    // modules.
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/Power/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {
                        System.Xml.XmlNodeList labelNodeList = singleChannelElement.SelectNodes("Label");
                        foreach (XmlElement labelElement in labelNodeList)
                        {
                            Cls_LabelForSafe singleLabel = new Cls_LabelForSafe();
                            singleLabel.FilePath = temp;
                            singleLabel.PosID = singleSafeIndex.PosID;
                            singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                            // Every Power entry gets the fixed Sort "PowerSafeIn", whatever the
                            // channel's own Sort attribute says.
                            singleLabel.Sort = "PowerSafeIn";
                            singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                            singleLabel.LabelID = labelElement.GetAttribute("ID");
                            singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                            singleLabel.Tag = labelElement.GetAttribute("Tag");
                            singleLabel.LabelContent = labelElement.InnerText;
                            singleLabel.RackID = singleSafeIndex.RackID;
                            Cls_Public.arrProPowerLabelFromSafeList.Add(singleLabel);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // After an exception, the power list holds the labels collected before it.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 回写源通道标签
        /// <summary>
        /// 回写源通道标签.
        /// </summary>
        public string Write_Fun()
        {
            // Writes arrProLabelFromSafeList back to the Safe files by Label ID. Only the label
            // text is changed; Side and Source are not written.
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForSafe singleLabel in Cls_Public.arrProLabelFromSafeList)
                {
                    // The file is reloaded only when the path changes from the previous entry.
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // The first Label with this ID anywhere in the file is updated. If there is
                    // none, the next line throws and the write stops.
                    XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//Label[@ID='" + singleLabel.LabelID + "']");
                    labelElement.InnerText = singleLabel.LabelContent;
                    // Each entry is saved at once, so a failure keeps all prior edits.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion
        /// <summary>
        /// Writes arrProPowerLabelFromSafeList back with the same loop. The fixed "PowerSafeIn"
        /// Sort is never written to the file.
        /// </summary>
        public string PowerLabelWrite_Fun()
        {
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForSafe singleLabel in Cls_Public.arrProPowerLabelFromSafeList)
                {
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // Because the lookup spans the whole file, a channel label with the same ID
                    // that comes earlier would be updated instead of the Power label.
                    XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//Label[@ID='" + singleLabel.LabelID + "']");
                    labelElement.InnerText = singleLabel.LabelContent;
                    // The file is saved after every entry.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
    }

    /// <summary>
    /// socket标签类.
    /// </summary>
    public class Cls_LabelSocket
    {
        #region 构造函数
        /// <summary>
        /// 唯一的构造函数.
        /// </summary>
        public Cls_LabelSocket()
        {
        }
        #endregion

        #region 读取标签
        /// <summary>
        /// Cls_LabelSocket does not derive from Cls_Label. This method refreshes the socket module
        /// list and then reads each module's Module/Power/Channel labels into
        /// arrProLabelFromSocketList. It returns "OK", or the handler's string on any exception,
        /// leaving the list partly filled.
        /// </summary>
        public string LabelRead_Fun()
        {
            try
            {
                Cls_Public.arrProLabelFromSocketList.Clear();
                Cls_Socket cls_Socket = new Cls_Socket();
                cls_Socket.GetProSocketList_Fun();
                String temp;
                foreach (Cls_ProSocketIndex singleSocketIndex in Cls_Public.arrProSocketModuleList)
                {
                    temp = Cls_Path.ProOutputSocketPathFinal + singleSocketIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    // There is no existence check, so a missing socket module file throws here and
                    // ends the read.
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/Power/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {
                        System.Xml.XmlNodeList labelNodeList = singleChannelElement.SelectNodes("Label");
                        // Each Label child of a channel becomes one entry carrying the channel's
                        // Order, Sort and Signal.
                        foreach (XmlElement labelElement in labelNodeList)
                        {
                            Cls_LabelForSocket singleLabel = new Cls_LabelForSocket();
                            singleLabel.FilePath = temp;
                            singleLabel.PosID = singleSocketIndex.PosID;
                            singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                            singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                            singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                            singleLabel.LabelID = labelElement.GetAttribute("ID");
                            singleLabel.SigItem = labelElement.GetAttribute("SigItem");
                            singleLabel.Tag = labelElement.GetAttribute("Tag");
                            singleLabel.LabelContent = labelElement.InnerText;
                            singleLabel.RackID = singleSocketIndex.RackID;
                            Cls_Public.arrProLabelFromSocketList.Add(singleLabel);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 回写标签
        /// <summary>
        /// 回写标签.
        /// </summary>
        public string LabelWrite_Fun()
        {
            // Writes arrProLabelFromSocketList back into the socket module files. LabelRead_Fun
            // must run first to supply FilePath and LabelID.
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForSocket singleLabel in Cls_Public.arrProLabelFromSocketList)
                {
                    // The file is reloaded only when FilePath changes, so each module's adjacent
                    // entries share one loaded document.
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // Only the first Label with this ID in the file is updated. A missing ID
                    // causes a throw on the next line that ends the write.
                    XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//Label[@ID='" + singleLabel.LabelID + "']");
                    labelElement.InnerText = singleLabel.LabelContent;
                    // Saving after every entry keeps earlier edits if a later entry fails.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion
    }

    /// <summary>
    /// Sx标签类.
    /// </summary>
    public class Cls_LabelSX : Cls_Label
    {
        #region 构造函数
        /// <summary>
        /// 唯一的构造函数.
        /// </summary>
        public Cls_LabelSX()
        {
        }
        #endregion

        #region 读取标签
        /// <summary>
        /// 读取标签.
        /// </summary>
        public string Read_Fun()
        {
            // Reads SX labels with the same CT layout as PX: each LeftLabel or RightLabel under a
            // CT becomes an entry tagged with its Side. Unlike PX, no InitSigID, LastSigID or Type
            // attributes are kept.
            try
            {
                Cls_Public.arrProLabelFromSXList.Clear();
                Cls_SX cls_Sx = new Cls_SX();
                cls_Sx.GetProSXList_Fun();
                String temp;
                // The loop walks arrProSXList after the preceding GetProSXList_Fun call.
                foreach (Cls_ProSXIndex singleSXIndex in Cls_Public.arrProSXList)
                {
                    temp = Cls_Path.ProOutputSXPathFinal + singleSXIndex.PosID + ".xml";
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(temp);
                    System.Xml.XmlNodeList nodeList = doc.SelectNodes("Module/ChannelList/Channel");
                    foreach (XmlElement singleChannelElement in nodeList)
                    {
                        // Each CT in the channel is checked for both sides.
                        System.Xml.XmlNodeList channelNodeList = singleChannelElement.SelectNodes("CT");
                        foreach (XmlElement singleChannelElement2 in channelNodeList)
                        {
                            System.Xml.XmlNode labelNode1 = singleChannelElement2.SelectSingleNode("LeftLabel");
                            // A CT with both sides yields two entries sharing one LabelID; a CT
                            // with neither yields nothing.
                            if (labelNode1 != null)
                            {
                                Cls_LabelForSX singleLabel = new Cls_LabelForSX();
                                singleLabel.FilePath = temp;
                                singleLabel.PosID = singleSXIndex.PosID;
                                singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                                singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                                singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                                singleLabel.Side = "Left";
                                // The ID, SigItem and Tag come from the CT element, and the text
                                // comes from its side child.
                                singleLabel.LabelID = singleChannelElement2.GetAttribute("ID");
                                singleLabel.SigItem = singleChannelElement2.GetAttribute("SigItem");
                                singleLabel.Tag = singleChannelElement2.GetAttribute("Tag");
                                singleLabel.LabelContent = labelNode1.InnerText;
                                singleLabel.RackID = singleSXIndex.RackID;
                                Cls_Public.arrProLabelFromSXList.Add(singleLabel);
                            }
                            // The right side is read independently of the left.
                            System.Xml.XmlNode labelNode2 = singleChannelElement2.SelectSingleNode("RightLabel");
                            if (labelNode2 != null)
                            {
                                Cls_LabelForSX singleLabel = new Cls_LabelForSX();
                                singleLabel.FilePath = temp;
                                singleLabel.PosID = singleSXIndex.PosID;
                                singleLabel.ChannelID = singleChannelElement.GetAttribute("Order");
                                singleLabel.Sort = singleChannelElement.GetAttribute("Sort");
                                singleLabel.Signal = singleChannelElement.GetAttribute("Signal");
                                singleLabel.Side = "Right";
                                singleLabel.LabelID = singleChannelElement2.GetAttribute("ID");
                                singleLabel.SigItem = singleChannelElement2.GetAttribute("SigItem");
                                singleLabel.Tag = singleChannelElement2.GetAttribute("Tag");
                                singleLabel.LabelContent = labelNode2.InnerText;
                                singleLabel.RackID = singleSXIndex.RackID;
                                Cls_Public.arrProLabelFromSXList.Add(singleLabel);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Labels collected before an exception remain in arrProLabelFromSXList.
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion

        #region 写文件
        /// <summary>
        /// 写文件.
        /// </summary>
        public string Write_Fun()
        {
            // Writes arrProLabelFromSXList back into the SX files, locating each entry by its CT
            // ID and Side as recorded by Read_Fun.
            try
            {
                string strTemp = "";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlElement root = null;
                foreach (Cls_LabelForSX singleLabel in Cls_Public.arrProLabelFromSXList)
                {
                    // The document is reloaded only when the entry's FilePath differs from the
                    // file already loaded.
                    if (strTemp != singleLabel.FilePath)
                    {
                        strTemp = singleLabel.FilePath;
                        doc.Load(strTemp);
                        root = doc.DocumentElement;
                    }
                    // Side "Left" targets //CT[@ID='x']/LeftLabel and Side "Right" targets
                    // RightLabel. Any other Side value leaves the document unchanged before the
                    // save.
                    if (singleLabel.Side == "Left")
                    {
                        // When no CT with this ID has a LeftLabel, the cast yields null and the
                        // assignment throws, ending the write.
                        XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//CT[@ID='" + singleLabel.LabelID + "']/LeftLabel");
                        labelElement.InnerText = singleLabel.LabelContent;
                    }
                    if (singleLabel.Side == "Right")
                    {
                        XmlElement labelElement = (XmlElement)doc.SelectSingleNode("//CT[@ID='" + singleLabel.LabelID + "']/RightLabel");
                        labelElement.InnerText = singleLabel.LabelContent;
                    }
                    // The file is saved once per entry, so edits made before a failure remain on
                    // disk.
                    doc.Save(strTemp);
                }
            }
            catch (System.Exception e)
            {
                return Cls_Public2.ExceptionHandle_Fun(e);
            }
            return "OK";
        }
        #endregion
    }


}

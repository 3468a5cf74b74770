/*
 * Lays out the project's frames on a grid and saves each frame's PosX and PosY back into the frame
 * list XML. Positions are first computed in memory from the project's start and spacing
 * parameters, then written to the nodes matched by each frame's Order.
 */
namespace oneKeyOK
{
    using System;
    using System.Windows.Forms;
    using System.Xml;

    public class Cls_PosXYForFrame : Cls_PosXY
    {
        public Cls_PosXYForFrame()
        {
        }

        /// <summary>
        /// Places intColumnNumForFrameP frames in each row. A value of 0 or less behaves like 1,
        /// because the column counter reaches it after every frame.
        /// </summary>
        public string Run(int intColumnNumForFrameP)
        {
            string strRtn = "OK";
            try
            {
                Cls_Frame Frame = new Cls_Frame();
                Frame.GetProFrameList_Fun();
                Cls_Project Project = new Cls_Project();
                float fPosX1 = Convert.ToSingle(Project.GetParaValue_Fun("PosXY", "StartX"));
                float fPosY1 = Convert.ToSingle(Project.GetParaValue_Fun("PosXY", "StartY"));
                float fSpaceX1 = Convert.ToSingle(Project.GetParaValue_Fun("PosXY", "SpaceXForFrameOut"));
                float fSpaceY1 = Convert.ToSingle(Project.GetParaValue_Fun("PosXY", "SpaceYForFrameOut"));
                int intCountColumn = 0;
                float fCurX = fPosX1;
                float fCurY = fPosY1;
                float fRowMaxWidth = 0;
                foreach (Cls_ProFrameIndex ClsDevice in Cls_Public.arrProFrameList)
                {
                    // Adds up the Length of the earlier frames in the row. For example, StartX 0,
                    // Length 400 and gap 50 put column 2 at 900.
                    ClsDevice.PosX = fCurX.ToString();
                    ClsDevice.PosY = fCurY.ToString();
                    fCurX += Convert.ToSingle(ClsDevice.Length) + fSpaceX1;
                    fRowMaxWidth = Math.Max(fRowMaxWidth, Convert.ToSingle(ClsDevice.Width));
                    intCountColumn++;
                    // After a full row, X returns to StartX and Y drops by the row's largest Width
                    // plus the gap. For example, with StartY 0, row widths of 300 and 250 and a
                    // gap of 40, the next row sits at Y -340.
                    if (intCountColumn >= intColumnNumForFrameP)
                    {
                        intCountColumn = 0;
                        fCurX = fPosX1;
                        fCurY -= fRowMaxWidth + fSpaceY1;
                        fRowMaxWidth = 0;
                    }
                }
                string strFile1 = Cls_Path.ProFrameListPathFinal;
                XmlDocument doc1 = new XmlDocument();
                doc1.Load(strFile1);
                foreach (Cls_ProFrameIndex ClsDevice in Cls_Public.arrProFrameList)
                {
                    // A frame whose Order has no matching node, or a node without PosX or PosY
                    // attributes, throws here. The catch then returns before Save runs, so the
                    // file on disk is left unchanged.
                    XmlNode nodeDevice = doc1.SelectSingleNode("FrameList/Frame[@Order='" + ClsDevice.Order.ToString() + "']");
                    nodeDevice.Attributes["PosX"].Value = ClsDevice.PosX;
                    nodeDevice.Attributes["PosY"].Value = ClsDevice.PosY;
                }
                doc1.Save(strFile1);
            }
            catch (Exception exception1)
            {
                strRtn = Cls_Public2.ExceptionHandle_Fun(exception1);
                return strRtn;
            }
            return "OK";
        }
    }
}

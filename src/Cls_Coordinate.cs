/*
 * Moves a label's coordinates by an offset. A label string has the form 'name;v1,v2,...'. The name
 * picks a comma-separated format from Cls_Public.arrLabelList. Each value whose format slot is x1
 * or x2 gets xShift added, each value in a y1 or y2 slot gets yShift added, and all other values
 * pass through unchanged.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Ports;

namespace oneKeyOK
{
    public static class Cls_Coordinate
    {

        public static String XYShift_Fun(String strLabel, float xShift, float yShift)
        {
            String strNewLabel = "";


            //label需要移动，注意在条形码中，带x坐标和y坐标要区分
            String labelFormat1 = "";
            String[] arr3Frame;
            arr3Frame = strLabel.Split(';');
            // Only the first label with a matching name is used. With no match the format stays
            // empty, no slot matches, and the values come back unchanged.
            foreach (Cls_LabelInfo labelInfo in Cls_Public.arrLabelList)
            {
                if (arr3Frame[0] == labelInfo.Name)
                {
                    labelFormat1 = labelInfo.Format;
                    break;
                }
            }

            // Format slot i applies to value i. For example, format 'x1,y1,txt' with label
            // 'T;10,20,ab', xShift 5 and yShift -2 gives 'T;15,18,ab'. Numbers are parsed and
            // printed with the current culture.
            String[] arr3FrameFormat = labelFormat1.Split(',');
            String[] arr3FrameC = arr3Frame[1].Split(',');
            for (int i = 0; i < arr3FrameFormat.Length; i++)
            {
                if (arr3FrameFormat[i] == "x1")
                {
                    arr3FrameC[i] = (Convert.ToSingle(arr3FrameC[i]) + xShift).ToString();
                }

                if (arr3FrameFormat[i] == "x2")
                {
                    arr3FrameC[i] = (Convert.ToSingle(arr3FrameC[i]) + xShift).ToString();
                }

                if (arr3FrameFormat[i] == "y1")
                {
                    arr3FrameC[i] = (Convert.ToSingle(arr3FrameC[i]) + yShift).ToString();
                }

                if (arr3FrameFormat[i] == "y2")
                {
                    arr3FrameC[i] = (Convert.ToSingle(arr3FrameC[i]) + yShift).ToString();
                }

            }

            for (int j = 0; j < arr3FrameC.Length; j++)
            {
                strNewLabel = strNewLabel + arr3FrameC[j] + ",";
            }
            // Drops the comma appended after the last value. There is always at least one value,
            // because Split returns at least one element.
            strNewLabel = (strNewLabel.Substring(0, strNewLabel.Length - 1));
            strNewLabel = arr3Frame[0] + ";" + strNewLabel;
            return strNewLabel;
        }

    }

    public class Cls_Null   //空空如也类
    {
    }
}

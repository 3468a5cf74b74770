/*
 * Validation and comparison helpers that report results as short code strings rather than booleans
 * or exceptions. They cover date-time parsing and ordering, a CJK ideograph range test, ASCII
 * letter-or-digit and integer checks, and duplicate detection in a comma list. In the character,
 * integer and duplicate checks, '2' means the check passed or nothing was found, and '1' means it
 * failed.
 */
using System;
using System.Windows.Forms;

namespace oneKeyOK
{
    public static class Cls_Public3
    {
     



        public static String DateTimeCheck_Fun(String str1)
        {
            DateTime dt;
            try
            {
                // Parsing follows the current culture's date rules. Any parse failure, such as an
                // empty string or 'abc', gives 'false'.
                dt = Convert.ToDateTime(str1);
                return "true";
            }
            catch (Exception)
            {
                return "false";
            }
        }




        //返回1：时间1晚于时间2；返回2：时间1不晚于时间2
        public static String DateTimeCompare_Fun(String strDateTime1, String strDateTime2)
        {
            // Returns '3' or '4' when the first or second text does not parse, '1' when the first
            // is strictly later, and '2' otherwise, so equal times give '2'. Each string is parsed
            // twice, once in the check and once here.
            String strR = "";
            try
            {
                if (DateTimeCheck_Fun(strDateTime1) == "false")
                {
                    return "3";                //时间1不合法
                }
                if (DateTimeCheck_Fun(strDateTime2) == "false")
                {
                    return "4";                //时间2不合法
                }

                DateTime d1 = Convert.ToDateTime(strDateTime1);
                DateTime d2 = Convert.ToDateTime(strDateTime2);
                if (DateTime.Compare(d1, d2) > 0)
                {
                    strR = "1";
                }
                else
                {
                    strR = "2";
                }

            }
            catch (Exception ex)
            {

                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;
        }

        //判断一个字符是否为汉字
        public static Boolean IsChineseLetter_Fun(int code)
        {
            // 0x4E00 to 0x9FFF is the Unicode CJK Unified Ideographs block. The code is compared
            // as a single value, so ideographs outside that block return false.
            int chfrom = Convert.ToInt32("4e00", 16);
            int chend = Convert.ToInt32("9fff", 16);
            if (code >= chfrom && code <= chend)
                return true;     //当code在中文范围内返回true
            else
                return false;

        }

        public static String isLegalNumber_Fun(String str)
        {
            String strR1 = "2";

            // Returns '1' at the first character that is not an ASCII digit or letter, and '2'
            // when none is found. So '' gives '2' and 'ab-1' gives '1'.
            char[] charstr = str.ToLower().ToCharArray(); //将字符串str中包含的全部字符放在一个char类型的数组中
            for (int i = 0; i < charstr.Length; i++)     //在for循环中，charStr.Length求的是char类型数组的长度
            {
                int charint = Convert.ToInt32(charstr[i]);
                if ((charint<48 || charint>57) && (charint < 97 || charint > 122) && (charint < 65 || charint > 90))
                {
                    return strR1 = "1";
                }
            }

            return strR1;
        }


        public static String isLegalInt_Fun(String strPara)
        {
            String strR1 = "1";
            int a = 0;
  
            // Gives '2' when the whole text parses as a 32-bit int under current-culture rules,
            // and '1' otherwise, including overflow such as '3000000000'.
            if (int.TryParse(strPara, out a))
            {
                strR1 = "2";
            }

            return strR1;
        }



        //返回重复出现的内容，无重复时返回2
        public static String NoRepeat_Fun(String strPara)
        {
            String strR = "";
            try
            {
                String strC = strPara;
                String[] strTmp;
                int i, j;
                strTmp = strC.Split(',');
                // Compares every pair i<j, so a value appearing n times is appended once per pair
                // with no separator. 'a,b,a,a' yields 'aaa' (three pairs), while 'a,b' or ''
                // yields '2'.
                for (i = 0; i < (strTmp.Length-1); i++)
                {
                    for (j = i + 1; j <= (strTmp.Length-1); j++)
                    {
                        if (strTmp[i] == strTmp[j])
                        {
                            strR += strTmp[i]; 
                        }
                    }
                }
                if (strR == "")
                {
                    strR = "2";
                }

            }
            catch (Exception ex)
            {

                return Cls_Public2.ExceptionHandle_Fun(ex);
            }

            return strR;
        }



    }

}

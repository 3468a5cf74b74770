/*
 * One selection group: a slash-joined signal string together with the SNs of modules that can
 * supply it.
 */
using System;

using System.Collections;

namespace oneKeyOK
{
    [Serializable]
    public class Cls_PSACSelectItem
    {
        public string Signal = "";
        public ArrayList PSACList = new ArrayList();

        public Cls_PSACSelectItem()
        {
        }
    }
}

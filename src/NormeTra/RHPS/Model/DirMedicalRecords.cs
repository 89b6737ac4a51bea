/*
 * Same shape as DirChsFormulae: a tree node under ParentID, UserID zero, strings empty.
 */
using System;

namespace NormeTra.RHPS.Model
{
    public class DirMedicalRecords
    {
        public Int32 ID=1;	    //预先默认记录
        public string Name="";
        public Int32 ParentID=1;	//字典树的根节点
        public string Description="";
        public string Type="";
        public Int32 UserID=0;
    }
}

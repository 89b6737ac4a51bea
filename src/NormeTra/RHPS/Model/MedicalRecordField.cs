/*
 * Named text entry under a parent; strings start empty, not null.
 */
namespace NormeTra.RHPS.Model
{
    public class MedicalRecordField
    {
        public int ID=0;
        public int ParentID=0;
        public string Name="";
        public string Content="";
    }
}

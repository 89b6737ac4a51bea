/*
 * Stage values rise in visit order but skip numbers, so 2 has no name.
 */
namespace NormeTra.RHPS.Model
{
    public enum PatientState
    {
        Order=0,//预约待诊
        Register=1,//挂号待诊
        Examine=3,//验光待诊
        Diagnosis=7,//诊断待诊
        Prescribe=11,//开方待诊
        Payed=13,//缴费待诊
        Take=16//取药待诊   
    }
}

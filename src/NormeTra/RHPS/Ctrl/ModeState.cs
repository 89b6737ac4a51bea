/*
 * Declares ModeState, the control states, and IllNameSourceType, the diagnosis drop-down sources;
 * members have no explicit values, so they number from 0 in declared order.
 */
namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 控件状态
    /// </summary>
    public enum ModeState
    {
        Default,
        Empty,
        NotOpen,
        Normal,
        New,
        Add,
        Edit,
        View,
        Browse,
        List,
        状态_查看
    }

    /// <summary>
    /// 诊断下拉列表的来源
    /// </summary>
    public enum IllNameSourceType
    {
        Mdc,
        MdcAll,
        MdcICD,
        YBPTAll,
        YBPTMdc,
        YBPTMdcChs,
        疾病编码
    }
}

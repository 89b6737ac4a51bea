/*
 * Byte codes for header bytes 4, 5 and 6: the packet kind that TalkClient.Receive switches on, the
 * connection type, and whether the sender is a doctor or a patient.
 */
namespace NormeTra.MIRIVEX.Protocol.Data
{
    public enum ProtocolDataTypeEnum
    {
        /// <summary>
        /// 登录及登录应答，正文为“|”分隔的字符串
        /// </summary>
        Login = 1,
        DoctorInfo = 2,
        Doctor2Sufferer = 3,
        FileInfo = 4,
        LoginOut = 5,
        /// <summary>
        /// 聊天文字
        /// </summary>
        WebChartInfo = 6
    }

    public enum ClientSocketTypeEnum
    {
        SocketClient = 1,
        WebChatClient = 2,
        WebChatSetting = 3
    }

    public enum ClientProtocolClassEnum
    {
        Doctor = 1,
        Suffer = 2
    }
}

/*
 * Runs one SqlCommand.ExecuteNonQuery or SqlDataAdapter.Fill on a background thread while the
 * calling thread paces progress reports, then returns that call's result to the caller
 * synchronously. The result field doubles as the status: -4 while pending, -5 after the worker
 * caught an error, -6 after the wait timed out, and otherwise the row count. Completed is raised
 * on the caller's thread from CurrProgress, and worker errors go to ExceptionThread.
 */
using System.Threading;
using System.Windows.Forms;

namespace CalmeVik.RHPS.DBUtility
{
    /// <remarks>
    /// 增强查询器
    /// </remarks>
    public class SQLDBProxy
    {
        /// <remarks>
        ///长时间后台运行异常处理
        /// </remarks>
        public delegate void ExceptionThreadHandler(string msg);
        /// <remarks>
        /// 长时间后台运行异常处理
        /// </remarks>
        public ExceptionThreadHandler ExceptionThread;
        /// <remarks>
        /// 进度条委派
        /// </remarks>
        public delegate void RunProgressEventHandler(int value);
        /// <summary>
        /// Static, so all instances share the latest worker thread; it is never joined.
        /// </summary>
        private static Thread runTask;
        /// <remarks>
        /// 进度条处理函数
        /// </remarks>
        public event RunProgressEventHandler Completed;
        private int intMin = 0;
        /// <remarks>
        /// 预计耗时
        /// </remarks>
        private int timeUsed = 1;
        public int TimeUsed
        {
            get { return timeUsed; }
            set { timeUsed = value; }
        }
        private int intMax = 100;
        /// <remarks>
        /// 进度最大值
        /// </remarks>
        public int MaxProgress
        {
            get { return intMax; }
            set { intMax = value; }
        }
        /// <remarks>
        /// 进度最小值
        /// </remarks>
        public int MinProgress
        {
            get { return intMin; }
            set { intMin = value; }
        }
        /// <remarks>
        /// 线程
        /// </remarks>
        private ThreadStart RunTaskDelegate;
        /// <summary>
        /// Status sentinel, written by the worker thread and polled by CurrProgress on the calling
        /// thread.
        /// </summary>
        private int result = -4;
        private int callNo = 0;
        private readonly object sync = new object();

        /// <remarks>
        /// 构造函数
        /// </remarks>
        public SQLDBProxy()
        {
            ExceptionThread = new ExceptionThreadHandler(this.MsgExceptionThread);
        }
        /// <remarks>
        /// 线程方法
        /// </remarks>
        private void Run()
        {
            IsCancel = false;
            // The worker starts before CurrProgress runs on the caller's thread, so Run returns
            // only after CurrProgress has seen a result, reached its limit or thrown.
            runTask = new System.Threading.Thread(RunTaskDelegate);
            runTask.Name = "OpenDB";
            runTask.IsBackground = true;
            runTask.Start();
            CurrProgress();
        }
        public int ExecuteNonQuery(System.Data.SqlClient.SqlCommand cmd)
        {
            int call;
            lock (sync) { call = ++callNo; result = -4; }
            RunTaskDelegate = new ThreadStart(() =>
            {
                try
                {
                    int count = cmd.ExecuteNonQuery();
                    lock (sync) { if (call == callNo) result = count; }
                }
                catch (System.Exception exp)
                {
                    // -5 is set before the handler runs, so CurrProgress can stop while the
                    // message box is still open on the worker thread.
                    lock (sync) { if (call == callNo) result = -5; }
                    this.ExceptionThread(exp.Message);
                }
            });

            Run();
            return result;
        }
        /// <remarks>
        /// oledb填充方法重载
        /// </remarks>
        public int Fill(System.Data.DataTable dtb, System.Data.SqlClient.SqlDataAdapter oleDa)
        {
            int call;
            lock (sync) { call = ++callNo; result = -4; }
            RunTaskDelegate = new ThreadStart(() =>
            {
                try
                {
                    int count = oleDa.Fill(dtb);
                    lock (sync) { if (call == callNo) result = count; }
                }
                catch (System.Exception exp)
                {
                    lock (sync) { if (call == callNo) result = -5; }
                    this.ExceptionThread(exp.Message);
                }
            });

            Run();
            return result;
        }

        private static bool IsCancel = false;
        /// <remarks>
        /// 当前提示进度判定
        /// </remarks>
        private void CurrProgress()
        {
            int diff = intMax - intMin;
            // Integer division: with range 0 to 100 and TimeUsed 5, msec = 5 * 10 = 50. A range
            // wider than 1000 gives 0, so there is no pause, and equal min and max also give 0.
            int msec = diff > 0 ? this.TimeUsed * (1000 / diff) : 0;

            if (diff < 0)
            {
                throw new System.Exception("进度参数录入错误");
            }
            IsCancel = false;
            // While the call is pending, each step reports i and then sleeps. Once the worker is
            // done, the remaining steps are reported without pausing; a failure reports the
            // maximum and stops.
            for (int i = intMin; i < intMax; i++)
            {
                if (IsCancel)
                {
                    IsCancel = false;
                    if (Completed != null)
                    {
                        Completed(this.intMax);
                    }
                    return;
                }
                if (result < -4)
                {
                    if (Completed != null)
                    {
                        Completed(this.intMax);
                    }
                    return;
                }
                else if (result > -4)
                {
                    if (Completed != null)
                    {
                        Completed(i);
                    }
                }
                else
                {
                    if (Completed != null)
                    {
                        Completed(i);
                    }
                    System.Threading.Thread.Sleep(msec);
                }
            }
            int sumTime = 0;
            // Polls every 10 ms and counts polls in sumTime, so the limit allows at least about
            // 200 s before result becomes -6 and the exception goes to the caller.
            while (result == -4)
            {
                if (IsCancel)
                {
                    IsCancel = false;
                    break;
                }
                if (result > -4 || result == -5)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10);
                if (sumTime > (1000 * 20))
                {
                    result = -6;
                    throw new System.Exception("请求长时间无响应，该操作已经取消！");
                }
                sumTime++;
            }
            if (Completed != null)
            {
                Completed(this.intMax);
            }
        }

        /// <remarks>
        /// 线程异常
        /// </remarks>
        private void MsgExceptionThread(string msg)
        {
            // Runs on the worker thread, which waits here until the box is closed.
            MessageBox.Show("数据库访问错误：\n" + msg, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

/*
 * Runs one OleDb command or adapter fill on a background thread while the calling thread steps a
 * progress value from MinProgress toward MaxProgress and raises Completed. The result field links
 * the two threads: -4 means still running, -5 means the work threw and its message was shown, and
 * -6 means the wait timed out. Any other value is the count the OleDb call returned.
 * ExecuteNonQuery and Fill store the work in RunTaskDelegate, call Run, and return result once the
 * progress loop ends.
 */
using System;
using System.Threading;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace NormeTra.RHPS.DBUtility
{
    /// <summary>
    /// 数据库访问代理
    /// </summary>
    public class DBProxy
    {
        /// <summary>
        ///进度监控事件实现
        /// </summary>
        /// <param name="value">当前进度值</param>
        public delegate void RunProgressEventHandler(int value);
        public event RunProgressEventHandler Completed;

        /// <summary>
        /// Static, so it holds whichever worker thread any instance started last.
        /// </summary>
        private static Thread runTask = null;

        /// <summary>
        /// Run sets it to true, and CurrProgress resets it to false before its loop.
        /// </summary>
        private bool IsCancel = false;

        public delegate void ExceptionThreadHandler(string msg);
        //委托实现异常事件处理
        public ExceptionThreadHandler ExceptionThread;

        private ThreadStart RunTaskDelegate;

        /// <summary>
        /// Multiplier for the per-step delay in CurrProgress.
        /// </summary>
        private int timeUsed = 1;
        public int TimeUsed
        {
            get { return timeUsed; }
            set { timeUsed = value; }
        }

        private int intMax = 100;
        public int MaxProgress
        {
            get { return intMax; }
            set { intMax = value; }
        }

        private int intMin = 0;
        public int MinProgress
        {
            get { return intMin; }
            set { intMin = value; }
        }
        
        /// <summary>
        /// 执行结果
        /// </summary>
        int result = -4;

        /// <summary>
        /// 初始化
        /// </summary>
        public DBProxy()
        {
            // The default handler shows a message box and is called from the worker thread.
            ExceptionThread += new ExceptionThreadHandler(MsgExceptionThread);
        }
        /// <summary>
        /// 启动数据库事务线程
        /// </summary>
        private void Run()
        {
            // The worker is a background thread, so it does not keep the process alive;
            // CurrProgress blocks the caller until the loop ends.
            IsCancel = true;
            runTask = new Thread(RunTaskDelegate);
            runTask.Name = "OpenDB";
            runTask.IsBackground = true;
            runTask.Start();

            //当前进度
            CurrProgress();
        }


        /// <summary>
        ///  代理事务
        /// </summary>
        /// <param name="cmd">数据库命令</param>
        /// <returns>影响行数</returns>
        public int ExecuteNonQuery(OleDbCommand cmd )
        {
            // Reset to -4 so CurrProgress waits for this run and not a previous one.
            result = -4;
            RunTaskDelegate=delegate() 
            { 
                try
                {
                    result = cmd.ExecuteNonQuery();
                }
                catch(Exception ex)
                {
                    // Marks failure; the caller gets -5 and the shown message, not an exception.
                    result = -5;
                    ExceptionThread(ex.Message);
                }
            };

            Run();

            return result;
        }

        /// <summary>
        ///  处理Fill过程
        /// </summary>
        /// <param name="dtb">表对象</param>
        /// <param name="oleDa">数据源对象</param>
        public int Fill(DataTable dtb,OleDbDataAdapter oleDa)
        {
            result = -4;

            RunTaskDelegate = delegate()
            {
                try
                {
                    result = oleDa.Fill(dtb);
                }
                catch (Exception ex)
                {
                    result = -5;
                    ExceptionThread(ex.Message);
                }
            };

            Run();
            return result;
        }

        /// <summary>
        /// 当前进度
        /// </summary>
        private void CurrProgress()
        { 
            //设置等份参数
            int length = intMax - intMin;
            //设置每份延迟数
            int row = this.TimeUsed * (1000 / length);

            // Runs after length is already used as a divisor, so equal min and max divide by zero
            // first. Example: min 0, max 100, TimeUsed 1 gives row = 1 * (1000 / 100) = 10 ms per
            // step, about 1 s in total.
            if (length < 0)
            {
                throw new Exception("进度参数录入错误");
            }

            IsCancel = false;

            // While result is still -4, each step sleeps row ms; once the worker finishes, the
            // remaining steps are reported without delay.
            for (int i = intMin; i < intMax; i++)
            {
                #region 是否中途取消
                if (IsCancel)
                {
                    IsCancel = false;
                    Completed(intMax);
                    return;
                }
                #endregion

                #region 如果返回小于-4 则表示已经出错，跳出循环
                // -5 (a failure) jumps straight to a final report of MaxProgress.
                if (result < -4)
                {
                    if (Completed != null)
                    {
                        Completed(intMax);
                    }
                    return;
                }

                if (result > -4)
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

                    Thread.Sleep(row);
                }
                #endregion
            }

            #region 如果长时间依然没有反映则认为已经出错并返回
            // time counts 10 ms polls, so the timeout fires after about 20000 polls (roughly 200
            // s) and then throws to the caller.
            int time = 0;

            while (result == -4)
            {
                if (IsCancel)
                {
                    IsCancel = false;
                    break;
                }

                if (result > -4)
                {
                    break;
                }

                if (result == -5)
                {
                    break;
                }

                Thread.Sleep(10);

                if (time > 20000)
                {
                    result = -6;
                    throw new Exception("请求长时间无响应，该操作已经取消！");
                }

                time++;
            }
            #endregion

            // A final MaxProgress report marks the end, after success, a break or a failure seen
            // while waiting.
            if (Completed != null)
            {
                Completed(intMax);
            }
        }
        
        /// <summary>
        /// 错误提示
        /// </summary>
        private void MsgExceptionThread(string msg)
        {
            MessageBox.Show("数据库访问错误：\n" + msg, "异常",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
    }
}

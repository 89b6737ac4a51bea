/*
 * Copies a file and reports progress to a Windows Forms window. Files of up to 4096 bytes are
 * copied at once. Larger ones are read asynchronously in chunks into a .tmp file beside the
 * target, and each read callback starts the next read until the last chunk arrives and the temp
 * file is renamed to the target. All state is static and shared by CopyFile, AsyncCopyFile and
 * Clear, so one copy must end before the next CopyFile call. Progress percentages, then 101, reach
 * ProgressCompleted subscribers on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
namespace NormeTra.RHPS.Common
{
    public class FileCopy
    {
        /// <summary>
        /// 每次复制文件块的大小(4k = 4096个字节)
        /// </summary>
        private const int BUFFER_SIZE = 4096;
        private static string directFileName = "";
        private static string fileName = "";
        private static string fileTemp = "";

        private static int totalSize;
        private static int position;
        private static byte[] buffer;
        private static Stream stream;
        private static FileStream fsWriter;
        /// <summary>
        /// Its BeginInvoke runs progress notifications and the error box on the form's UI thread.
        /// </summary>
        private static Form mainForm = new Form();
        /// <summary>
        /// Holds the last percentage sent, so a notification goes out only when the whole-number
        /// percentage rises.
        /// </summary>
        private static int curProcess = 0;

        /// <summary>
        /// 处理进度更新代理
        /// </summary>
        /// <param name="number"></param>
        public delegate void ProgressCompletedEventHandler(int number);
        /// <summary>
        /// Invoked through the form with each progress value. CopyFile attaches Compeleting to it,
        /// which relays the value to ProgressCompleted subscribers.
        /// </summary>
        public static ProgressCompletedEventHandler Completed;

        private static ProgressCompletedEventHandler Compeleted;

        /// <summary>
        /// 处理进度更新事件
        /// </summary>
        public static event ProgressCompletedEventHandler ProgressCompleted
        {
            add
            {
                // Lock-free subscription: the handler is combined with the current list and
                // published with CompareExchange, retrying if another thread changed the field in
                // between. remove uses the same loop with Delegate.Remove.
                ProgressCompletedEventHandler progressHandler;
                ProgressCompletedEventHandler comparandProgressHandler;
                progressHandler = Compeleted;

                do
                {
                    comparandProgressHandler = progressHandler;
                    ProgressCompletedEventHandler newValue =
                        (ProgressCompletedEventHandler)Delegate.Combine(comparandProgressHandler, value);
                    progressHandler = System.Threading.Interlocked.CompareExchange(
                        ref Compeleted, newValue, comparandProgressHandler);
                } while (progressHandler != comparandProgressHandler);
            }
            remove
            {
                ProgressCompletedEventHandler progressHandler;
                ProgressCompletedEventHandler comparandProgressHandler;
                progressHandler = Compeleted;

                do
                {
                    comparandProgressHandler = progressHandler;
                    ProgressCompletedEventHandler newValue =
                        (ProgressCompletedEventHandler)Delegate.Remove(comparandProgressHandler, value);
                    progressHandler = System.Threading.Interlocked.CompareExchange(
                        ref Compeleted, newValue, comparandProgressHandler);
                } while (progressHandler != comparandProgressHandler);
            }
        }


        /// <summary>
        /// 清空
        /// </summary>
        private static void Clear()
        {
            curProcess = 0;
            totalSize = 0;
            position = 0;
            stream = null;
            fsWriter = null;
            directFileName = "";
            fileName = "";
            fileTemp = "";
            // Resets the shared state after a copy completes or fails, so the next CopyFile starts
            // from position 0.
            mainForm = new Form();
        }
        /// <summary>
        ///  复制文件
        /// </summary>
        /// <param name="srcFileName"></param>
        /// <param name="dirFileName"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        public static bool CopyFile(string srcFileName, string dirFileName, Form form)
        {
            FileStream fs = null;
            try
            {
                mainForm = form;
                string sourceFile = srcFileName;
                directFileName = dirFileName;
                fileName = Path.GetFileNameWithoutExtension(dirFileName);
                // Swaps the file name for its stem plus .tmp, so out\a.dat becomes out\a.tmp.
                fileTemp = dirFileName.Replace(Path.GetFileName(dirFileName), fileName + ".tmp");
                curProcess = 0;
                // Removing before adding keeps Compeleting attached exactly once, however many
                // times CopyFile runs.
                Completed -= new ProgressCompletedEventHandler(Compeleting);
                Completed += new ProgressCompletedEventHandler(Compeleting);
                fs = new FileStream(sourceFile, FileMode.Open,
                    FileAccess.Read, FileShare.ReadWrite);
                totalSize = (int)fs.Length;
                stream = fs;
                if (File.Exists(directFileName))
                {
                    // Deleting the target up front lets the final File.Move succeed, since
                    // File.Move does not overwrite an existing file.
                    File.Delete(directFileName);
                }
                if (File.Exists(fileTemp))
                {
                    File.Delete(fileTemp);
                }
                // For large files this starts the read chain and returns true at once, before the
                // copy has finished.
                if (totalSize > BUFFER_SIZE)
                {
                    fsWriter = new FileStream(fileTemp, FileMode.Append, FileAccess.Write);
                    buffer = new byte[BUFFER_SIZE];
                    stream.BeginRead(buffer, 0, BUFFER_SIZE, new AsyncCallback(AsyncCopyFile), null);
                }
                else
                {
                    fs.Close();
                    File.Copy(sourceFile, directFileName);
                    return true;
                }
                return true;
            }
            catch (Exception e)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 异步形式复制文件
        /// </summary>
        /// <param name="ar"></param>
        private static void AsyncCopyFile(IAsyncResult ar)
        {
            try
            {
                int readTotal = 0;
                lock (stream)
                {
                    // EndRead returns the number of bytes this read delivered, which advances
                    // position.
                    readTotal = stream.EndRead(ar);
                }
                fsWriter.Write(buffer, 0, buffer.Length);
                fsWriter.Flush();
                position += readTotal;
                // Rounds to the nearest whole percentage: 8192 of 20000 bytes is 40.96, which is
                // reported as 41.
                int curPos = Convert.ToInt32(Convert.ToDecimal(position) / Convert.ToDecimal(totalSize) * 100);
                if (curProcess < curPos)
                {
                    curProcess = curPos;
                    mainForm.BeginInvoke(Completed, curPos);
                }
                // Completion is signalled with 101, above any percentage, before the temp file is
                // renamed and the state cleared.
                if (position >= totalSize) //全部读完关流
                {
                    fsWriter.Close();
                    stream.Close();
                    mainForm.BeginInvoke(Completed, 101);
                    ReName(fileTemp, directFileName);
                    Clear();
                    return;
                }
                lock (stream) //在buffer里面分段异步读取
                {
                    int subByte = totalSize - position;
                    // Shrinks the buffer to the remaining bytes for the final read: for a
                    // 10000-byte file, reads of 4096 and 4096 leave 1808.
                    if (subByte < BUFFER_SIZE)
                    {
                        buffer = new byte[subByte];
                    }
                    stream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(AsyncCopyFile), null);
                }
            }
            catch (Exception ex)
            {
                fsWriter.Close();
                stream.Close();
                File.Delete(fileTemp);
                // Takes the form before Clear replaces mainForm, so the error box still opens on
                // the caller's window.
                Form form = mainForm;
                Clear();
                form.BeginInvoke(new MethodInvoker(delegate { MessageBox.Show(form, ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
            }
        }
        private static void Compeleting(int value)
        {
            // Relays to the handlers attached through ProgressCompleted, if there are any.
            if (Compeleted != null)
            {
                Compeleted(value);
            }
        }
        public static void ReName(string srcFileName, string dirFileName)
        {
            File.Move(srcFileName, dirFileName);
        }
        public static void ClearSharedFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                // Opened with FileShare.ReadWrite so other holders of the file do not block the
                // open. The file is left with length 0.
                FileStream fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
                fs.WriteByte(0);
                fs.SetLength(0);
                fs.Flush();
                fs.Close();
            }
        }

    }
}

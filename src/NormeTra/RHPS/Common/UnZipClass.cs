/*
 * Extracts every entry of a zip archive, optionally password-protected, into a target folder
 * through SharpZipLib's streaming reader, and reports the outcome as a bool instead of throwing.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace NormeTra.RHPS.Common
{
	public class UnZipClass
	{
		#region UnZip(string FileToUpZip,string ZipedFolder,string Password)
		public bool UnZip(string FileToUpZip,string ZipedFolder,string Password)
		{

			// A missing archive returns false before any target folder is created.
			if(!File.Exists(FileToUpZip))
				return false;

			if(!Directory.Exists(ZipedFolder))
				Directory.CreateDirectory(ZipedFolder);

			ZipInputStream s = null;
			ZipEntry theEntry = null;
			string fileName;
			FileStream streamWriter = null;
			try 
			{
				s = new ZipInputStream(File.OpenRead(FileToUpZip));
				s.Password = Password;

				// The root gets a trailing separator so that the prefix test below cannot accept a
				// sibling folder: with root "C:\out\", the path "C:\out2\a.txt" fails the test.
				string targetRoot = Path.GetFullPath(ZipedFolder);
				if (!targetRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
					targetRoot += Path.DirectorySeparatorChar;

				while ((theEntry = s.GetNextEntry()) != null) 
				{
					if (theEntry.Name!=String.Empty) 
					{

						fileName = Path.Combine(ZipedFolder, theEntry.Name);

						// Entries whose resolved path leaves the target root, for example names
						// containing "..\", are skipped silently and do not fail the extraction.
						if (!Path.GetFullPath(fileName).StartsWith(targetRoot, StringComparison.OrdinalIgnoreCase))
							continue;

						if (fileName.EndsWith("/") || fileName.EndsWith("\\"))
						{
							Directory.CreateDirectory(fileName);
							continue;
						}

						// File.Create needs the parent folder to exist already, and an archive
						// need not hold a separate directory entry for it, so it is created here.
						Directory.CreateDirectory(Path.GetDirectoryName(fileName));
						streamWriter = File.Create(fileName);

						int size = 2048;
						byte[] data = new byte[2048];
						while (true) 
						{
							// Read returns 0 at the end of the current entry, so each entry is
							// copied in chunks of up to 2048 bytes.
							size = s.Read(data, 0, data.Length);
							if (size > 0) 
							{
								streamWriter.Write(data, 0, size);
							} 
							else 
							{
								break;
							}
						}
						streamWriter.Close();
						streamWriter = null;
					}
				}
				return true;
			} 
			catch
			{
				// A wrong password, corrupt data or an I/O error all return false, and files
				// already written stay on disk.
				return false;
			} 
			finally 
			{
				if(streamWriter != null)
				{
					streamWriter.Close(); 

					streamWriter = null;
				}
				if(theEntry != null) 
				{
					theEntry = null;
				}
				if(s != null) 
				{
					s.Close();

					s = null;
				}
				GC.Collect();
				GC.Collect(1);
			}
		}
		#endregion
	}
}

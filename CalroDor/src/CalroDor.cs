using System;
using System.Security;
using System.Security.Cryptography;
using CSCryptoLib;

namespace CalroDor
{
    /// <summary>
    /// Callback di progresso dell'operazione
    /// </summary>
    /// <param name="p">Percentuale di completamento</param>
    public delegate void CallBackPoint(int p);

    /// <summary>
    /// Each value picks one criterion for deciding whether two files match.
    /// </summary>
    internal enum Comparison { NAME, SIZE, HASH} 

	/// <summary>
	/// Reads two folders and compares their files pair by pair.
	/// </summary>
	public class FolderComparer
	{
		private string folder1;
		private string folder2;
		private string[] files1 = new string[0];
		private string[] files2 = new string[0];

		public string ErrorMessage = "";
		public long NrFiles_1;
		public long NrFiles_2;
		public long NrDirs_1;
		public long NrDirs_2;
		public bool NameEquality;
		public bool SizeEquality;
		public bool HashEquality;
		public string Summary = "";

		/// <summary>
		/// Counts the files and subfolders of both folders, all levels down. A folder that can't
		/// be read leaves the reason in ErrorMessage.
		/// </summary>
		public FolderComparer(string folder1, string folder2)
		{
			this.folder1 = folder1;
			this.folder2 = folder2;
			try
			{
				files1 = System.IO.Directory.GetFiles(folder1, "*", System.IO.SearchOption.AllDirectories);
				files2 = System.IO.Directory.GetFiles(folder2, "*", System.IO.SearchOption.AllDirectories);
				NrDirs_1 = System.IO.Directory.GetDirectories(folder1, "*", System.IO.SearchOption.AllDirectories).Length;
				NrDirs_2 = System.IO.Directory.GetDirectories(folder2, "*", System.IO.SearchOption.AllDirectories).Length;
			}
			catch (Exception e)
			{
				ErrorMessage = e.Message;
				return;
			}
			NrFiles_1 = files1.Length;
			NrFiles_2 = files2.Length;
			Array.Sort(files1, StringComparer.Ordinal);
			Array.Sort(files2, StringComparer.Ordinal);
		}

		/// <summary>
		/// Compares the files in the order of their relative paths, calling back a negative point
		/// first and then 1 up to the number of pairs.
		/// </summary>
		public void CompareAll(CallBackPoint callBack)
		{
			NameEquality = SizeEquality = HashEquality = true;
			Summary = "";
			callBack(-1);
			int n = Math.Min(files1.Length, files2.Length);
			for(int i = 0; i < n; i++)
			{
				string differs = "";
				foreach(Comparison c in Enum.GetValues(typeof(Comparison)))
				{
					if(!Equal(c, files1[i], files2[i]))
					{
						differs += " " + c;
						if(c == Comparison.NAME) NameEquality = false;
						else if(c == Comparison.SIZE) SizeEquality = false;
						else HashEquality = false;
					}
				}
				if(differs.Length > 0)
				{
					Summary += string.Format("{0} <> {1}:{2}\r\n", files1[i], files2[i], differs);
				}
				callBack(i + 1);
			}
		}

		/// <summary>
		/// Whether two files match on one criterion.
		/// </summary>
		private bool Equal(Comparison c, string file1, string file2)
		{
			switch(c)
			{
				case Comparison.NAME:
					return file1.Substring(folder1.Length).TrimStart('/', '\\') == file2.Substring(folder2.Length).TrimStart('/', '\\');
				case Comparison.SIZE:
					return new System.IO.FileInfo(file1).Length == new System.IO.FileInfo(file2).Length;
				default:
					IHash hash = new Hash();
					hash.SetAlgorithm(SupportedHashAlgo.MD5);
					return hash.ComputeHashFile(file1, ' ') == hash.ComputeHashFile(file2, ' ');
			}
		}
	}
}

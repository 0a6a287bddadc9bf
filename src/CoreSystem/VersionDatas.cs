/*
 * Reads version information from a versions folder under Application.dataPath when constructed:
 * version.txt supplies the major number, minor number and label, and every other .txt there
 * supplies an append entry. GetVersion formats the version fields, and GetAppendVersion joins the
 * append texts for GameDatas.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


namespace CoreSystem
{
    public class VersionDatas
	{
		public VersionData				vers;
		public List<AppendData>			data;

		public VersionDatas()
		{
			vers = LoadVersionFile();
			data = LoadAppendFile();

			Debug.Log ("Create AppendData instance.".Cyan());
		}

		/// <summary>
		/// バージョン情報フォルダのパス.
		/// </summary>
		public string DataPath
		{
			get{
				return Path.Combine(UnityEngine.Application.dataPath, "versions");;
			}
		}

		#region NCSystemText

		public class AppendData
		{
			public string	 	name;
			public string		text;
			
			public List<string>	data;
			
			public AppendData()
			{
				name = string.Empty;
				text = string.Empty;
				
				data = new List<string>();
			}
		}

		#endregion

		#region NCSystemEventText
		
		public class VersionData
		{
			public string	 	major;
			public string	 	miner;
			public string		text;

			/// <summary>
			/// Parsed on each read, so a non-numeric major or miner throws FormatException.
			/// </summary>
			public int Major {
				get{ return int.Parse(major);}
			}
			public int Miner {
				get{ return int.Parse(miner);}
			}
			public VersionData()
			{
				// Defaults used when version.txt is absent, which makes GetVersion return "1.0 ".
				major = "1";
				miner = "0";
				text = string.Empty;
			}
		}
		#endregion

		/// <summary>
		/// テキストファイルを読み込み、文字列を返します。
		/// </summary>
		public VersionData  LoadVersionFile()
		{
			VersionData gm = new VersionData();
            string path = System.IO.Path.Combine(DataPath, "version.txt");
			if (System.IO.File.Exists(path))
			{
				var body = System.IO.File.ReadAllText( path );
				// The file holds comma-separated major, minor and label, e.g. "2,3,beta" gives
				// "2.3 beta" from GetVersion; fewer than three fields throws, and text after a
				// third comma is dropped.
				string[] dt = body.Split(new[] { ',' });
				gm.major = dt[0];
				gm.miner = dt[1];
				gm.text = dt[2];
			}
			return gm;
		}
		
		public string GetVersion()
		{
			return string.Format("{0}.{1} {2}",vers.major,vers.miner,vers.text);
		}

		/// <summary>
		/// テキストファイルを読み込み、文字列を返します。
		/// </summary>
		public List<AppendData> LoadAppendFile()
		{
			List<AppendData> list = new List<AppendData>();
            
			Debug.Log("LoadAppendFile = "+DataPath+" "+ Directory.Exists(DataPath) );
			if (Directory.Exists(DataPath))
			{
				DirectoryInfo di = new DirectoryInfo(DataPath);
				FileInfo[] fiList = di.GetFiles("*.txt", SearchOption.AllDirectories);

				for (int i = 0; i < fiList.Length; ++i)
				{
					// Files whose name contains "version" are skipped, so version.txt is not read
					// as an append entry.
					if(fiList[i].Name.IndexOf("version") == -1)
					{
						AppendData ment = new AppendData();
						var lines = System.IO.File.ReadAllLines(fiList[i].FullName);
						// The first line is name:text, e.g. "pack:Extra" gives name pack and text
						// Extra; an empty file or a first line without ':' throws.
						var items = lines[0].Split(new[] { ':' });
						ment.name = items[0];
						ment.text = items[1];

						List<string> itemse = new List<string>();
						// The non-empty lines from the second one on become data.
						for (int e = 1; e < lines.Length; e++)
						{
							if (!string.IsNullOrEmpty(lines[e]))
							{
								itemse.Add(lines[e]);
							}
						}
						ment.data = itemse;

						list.Add(ment);
						Debug.Log("LoadAppendFile("+list.Count+")= "+fiList[i].Name);
					}
				};
			}

			return list;
		}
		public string GetAppendVersion(string str)
		{
			// Each text is added with a trailing space, e.g. an empty str with texts A and B gives
			// "A B ".
			foreach (AppendData content in data)
			{
				str += string.Format("{0} ", content.text);
			}
			return str;
		}
	}
}

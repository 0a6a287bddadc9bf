/*
 * Holds lookup tables and three processing hooks for a script-to-XML pipeline. XmlDataBase keeps
 * three keyed tables: speaker name to a two-digit character code and display name, face image name
 * to an offset and scale, and voice file name fragment to a channel number. XmlPreProcessUser
 * turns a shorthand command, already split into fields with tg[0] as the command, into XML tag
 * lines appended to a list. XmlPostProcessUser prefixes bare audio file names with a folder.
 * XmlTagEvent takes an option string and a decoded ViewControlDataLoad, then blanks duplicate
 * tags, resolves the speaker name and sets the voice channel, sprite shading and window face image
 * from the tables.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using CoreSystem;

namespace CoreSystem.AdvSystem
{
  /// <summary>
  /// Filled with fixed contents in the constructor, and nothing here adds entries later; callers in
  /// this file check ContainsKey before indexing charDB and faceDB.
  /// </summary>
  public class XmlDataBase {
    /// <summary>
    /// Key is the speaker name as written in scripts. value[0] is the two-digit code used to build
    /// char{code}image asset paths, and value[1] is the name shown in the message window. Several
    /// keys can share one code (for example two keys both map to "07"), so different script names
    /// load the same sprite set. value[2] is read nowhere here.
    /// </summary>
    public Dictionary<string, object[]> charDB;
    /// <summary>
    /// Key is an image file name without extension. Values are boxed floats for x offset, y offset
    /// and scale, unboxed with (float), so entries must stay float literals like 0f or the cast
    /// throws InvalidCastException.
    /// </summary>
    public Dictionary<string, object[]> faceDB;
    /// <summary>
    /// Key is a substring searched for in the voice file path, and value[0] is a boxed int channel
    /// read back with (int). Matching uses Contains, so a path holding two keys gets the channel of
    /// whichever key the loop visits last.
    /// </summary>
    public Dictionary<string, object[]> voicechannelDB;

    public XmlDataBase() {
			this.charDB = new Dictionary<string, object[]> {
				{ "ザハーク",		new object[] { "00", "ザハーク", string.Empty } },
				{ "ティア",		new object[] { "01", "ティア", string.Empty } },
				{ "レヴィア",		new object[] { "02", "レヴィア", string.Empty } },
				{ "アスタ",		new object[] { "03", "アスタ", string.Empty } },
				{ "ムムル",		new object[] { "04", "ムムル", string.Empty } },
				{ "ピアサ",		new object[] { "05", "ピアサ", string.Empty } },
				{ "八叉",			new object[] { "06", "八叉", string.Empty } },
				{ "ヴィーヴル",		new object[] { "07", "ヴィーヴル", string.Empty } },
				{ "ヴィーヴル？",		new object[] { "07", "メルジーニ", string.Empty } },
				{ "ファフネル",		new object[] { "08", "ファフネル", string.Empty } },
				{ "エデン",		new object[] { "09", "エデン", string.Empty } },
				{ "テュポーン",		new object[] { "10", "テュポーン", string.Empty } },
				{ "ヴァジェト",		new object[] { "11", "ヴァジェト", string.Empty } },
				{ "マキュリア",		new object[] { "12", "マキュリア", string.Empty } },
				{ "アイン",		new object[] { "13", "アイン", string.Empty } },
				{ "ガシェル",		new object[] { "14", "ガシェル", string.Empty } },
				{ "ヴェリトール",		new object[] { "15", "ヴェリトール", string.Empty } },
				{ "イルダーナフ",		new object[] { "16", "イルダーナフ", string.Empty } },
				{ "エア",			new object[] { "17", "エア", string.Empty } },
				{ "瑞治",			new object[] { "18", "瑞治", string.Empty } },
				{ "悪ティア",		new object[] { "19", "ティア", string.Empty } },
				{ "メルジーニ",		new object[] { "20", "メルジーニ", string.Empty } },
				{ "メルジーニ？",		new object[] { "20", "ヴィーヴル", string.Empty } },
				{ "エル",			new object[] { "21", "エル", string.Empty } },
				{ "ユリアン",		new object[] { "23", "ユリアン", string.Empty } },
				{ "魔神ザハーク",		new object[] { "24", "ザハーク", string.Empty } },
				{ "ティアマト",		new object[] { "25", "ティアマト", string.Empty } },
				{ "メルトセゲル",		new object[] { "26", "メルトセゲル", string.Empty } },
				{ "始祖竜エデン",		new object[] { "09", "始祖竜エデン", string.Empty } },
				{ "神ガシェル",		new object[] { "27", "ガシェル", string.Empty } },
				{ "魔竜ヴリトラ",		new object[] { "28", "魔竜ヴリトラ", string.Empty } }
			};

			this.faceDB = new Dictionary<string, object[]> {
				{ "cn00_100",	new object[] { 0f, 0f, 1f } },
				{ "cn00_110",	new object[] { 0f, 0f, 1f } }
			};

			this.voicechannelDB = new Dictionary<string, object[]> {
				{ "cv_A0",	new object[] { 1 } },
				{ "cv_A1",	new object[] { 1 } },
				{ "cv_B0",	new object[] { 2 } },
				{ "cv_C0",	new object[] { 3 } },
				{ "cv_D0",	new object[] { 4 } },
				{ "cv_E0",	new object[] { 5 } },
				{ "cv_F0",	new object[] { 6 } },
				{ "cv_G0",	new object[] { 7 } },
				{ "cv_H0",	new object[] { 8 } },
				{ "cv_I0",	new object[] { 9 } },
				{ "cv_J0",	new object[] { 10 } },
				{ "cv_K0",	new object[] { 11 } },
				{ "cv_L0",	new object[] { 12 } },
				{ "cv_M0",	new object[] { 13 } },
				{ "cv_N0",	new object[] { 14 } },
				{ "cv_O0",	new object[] { 15 } },
				{ "cv_P0",	new object[] { 16 } },
				{ "cv_Q0",	new object[] { 17 } },
				{ "cv_R0",	new object[] { 20 } },	//<! ヴェリトール
				{ "cv_S0",	new object[] { 1 } },
				{ "cv_T0",	new object[] { 18 } },
				{ "cv_U0",	new object[] { 19 } },
				{ "cv_X0",	new object[] { 20 } },
				{ "cv_X1",	new object[] { 20 } },
				{ "cv_X9",	new object[] { 20 } },
				{ "cv_Y0",	new object[] { 20 } },
				{ "cv_Y1",	new object[] { 20 } },
				{ "cv_Y2",	new object[] { 20 } },
				{ "cv_Y3",	new object[] { 20 } },
				{ "cv_Y4",	new object[] { 20 } },
				{ "cv_Y5",	new object[] { 20 } },
				{ "cv_Y9",	new object[] { 20 } },
				{ "cv_Z0",	new object[] { 20 } },
				{ "cv_Z1",	new object[] { 20 } },
				{ "cv_Z2",	new object[] { 20 } },
				{ "cv_Z3",	new object[] { 20 } },
				{ "cv_Z4",	new object[] { 20 } },
				{ "cv_Z5",	new object[] { 20 } },
				{ "cv_Z6",	new object[] { 20 } },
				{ "cv_W0",	new object[] { 20 } },
				{ "cv_W1",	new object[] { 20 } },
				{ "cv_W2",	new object[] { 20 } },
				{ "cv_W3",	new object[] { 20 } },
				{ "cv_W4",	new object[] { 20 } },
				{ "cv_W5",	new object[] { 20 } },
				{ "cv_W6",	new object[] { 20 } }
			};
		}
	}

	/// <summary>
	/// パス補正イベント
	/// </summary>
	[XmlPostDecoderEventPriority]
	public class XmlPostProcessUser : XmlPrePostProcessBass {
    public XmlPostProcessUser()
		{
		}

    /// <summary>
    /// args[0] must be the ViewControlDataLoad, and every audio slot's file goes through addPath
    /// with its folder. Voice and voiceback go to voiceaudio/, sound effects, atoms and system
    /// sound go to effectaudio/, and BGM goes to musicaudio/. Returns true in every case.
    /// </summary>
    public override bool OnProcess(params object[] args) {
      var data = (ViewControlDataLoad)args[0];
			data.audio.voice.file = this.addPath(data.audio.voice.file, "voiceaudio/");
			data.audio.voiceback.file = this.addPath(data.audio.voiceback.file, "voiceaudio/");
			// Each entry of the sound list is rewritten in place; an empty list is skipped.
			for (var i=0; i<data.audio.sound.Count; i++) {
				data.audio.sound[i].file = this.addPath(data.audio.sound[i].file, "effectaudio/");
      }
			data.audio.atoms.file = this.addPath(data.audio.atoms.file, "effectaudio/");
			data.audio.systemsound.file = this.addPath(data.audio.systemsound.file, "effectaudio/");
			data.audio.bgm.file = this.addPath(data.audio.bgm.file, "musicaudio/");

      return true;
    }

    /// <summary>
    /// Adds pt only when dat has no '/', so a name that already carries a folder is kept. Example:
    /// "se01" with "effectaudio/" gives "effectaudio/se01", while "bgm/x" stays as it is. Null or
    /// empty input returns string.Empty, so a null file becomes an empty string.
    /// </summary>
    private string addPath(string dat, string pt) {
      var rt = string.Empty;
      if (!string.IsNullOrEmpty(dat)) {
        rt = dat;
        if (!rt.Contains("/")) {
          rt = pt + rt;
        }
      }
      return rt;
    }
  }

	/// <summary>
	/// パス補正イベント
	/// </summary>
	[XmlPreDecoderEvent]
	public class XmlPreProcessUser : XmlPrePostProcessBass {
		public XmlPreProcessUser()
		{
		}

		/// <summary>
		/// args[0] holds the command fields and args[1] is the list that receives the generated XML
		/// lines. Each branch reads fixed indexes of tg, so a command with too few fields throws
		/// IndexOutOfRangeException. Returns true when the command was recognised and expanded.
		/// </summary>
		public override bool OnProcess(params object[] args) {

			var tg = (string[])args[0];
			var lines = (List<string>)args[1];

			// BG first clears all sprites, then places the background in slot 0 at z 1000 with
			// tg[2] as x scale. Example: "BG room 1" gives file backimage/room and scale 1x1x0.
			if (tg[0] == "BG") {
				lines.Add("<SpriteClearALL/>");
				lines.Add(string.Format("<BgSprite_0 file=\"backimage/{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>", tg[1], tg[2]));
				return true;
			}
			else if (tg[0] == "BGX") {
				// Unlike BG, BGX keeps existing sprites. It copies position, rotation, scale and
				// color from tg[2] through tg[5] into slot 1 unchanged.
				lines.Add(string.Format("<BgSprite_1 file=\"backimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\"/>", tg[1], tg[2], tg[3], tg[4], tg[5]));
				return true;
			}
      else if (tg[0] == "BGA") {
        // BGA uses tg[1] as the whole file path, with no backimage/ folder added.
        lines.Add(string.Format("<BgSprite_0 file=\"{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>", tg[1], tg[2]));
				return true;
			}
			else if (tg[0] == "EFX") {
        // EFX needs seven fields, and tg[6] fills the abs attribute.
        lines.Add(string.Format("<BgSprite_1 file=\"effectimage/{0}\" pos=\"{1}\" rot=\"{2}\" scale=\"{3}\" color=\"{4}\" abs=\"{5}\"/>", tg[1], tg[2], tg[3], tg[4], tg[5], tg[6]));
				return true;
			}
			else if (tg[0] == "ColorClear") {
				lines.Add(string.Format("<SpriteClearALL/>"));
				// tg[1] supplies the first three color components and an alpha of 1 is appended,
				// so tg[1] must look like "1x1x1".
				lines.Add(string.Format("<BgSprite_0 file=\"effectimage/efx_00\" pos=\"0x0x0\" rot=\"0x0x0\" scale=\"1x1x1\" color=\"{0}x1\"/>", tg[1]));
				return true;
			}
			else if (tg[0] == "CG") {
				lines.Add(string.Format("<SpriteClearALL/>"));
				// CG clears everything, then draws into slot 5.
				lines.Add(string.Format("<BgSprite_5 file=\"mainimage/{0}\" pos=\"0x0x1000\" rot=\"0x0x0\" scale=\"{1}x1x0\" color=\"1x1x1x1\"/>", tg[1], tg[2]));
				return true;
			}
			else if (tg[0] == "Char") {
				// The slot id comes from tg[2]: L, R and C give 0, 1 and 2, and any other text is
				// parsed as an int, throwing FormatException if it is not numeric. The per-slot
				// SpriteClear is emitted only for ids up to 8.
				var id = 0;
				switch (tg[2]) {
				case "L": id = 0; break;
				case "R": id = 1; break;
				case "C": id = 2; break;
				default: id = int.Parse(tg[2]); break;
				}
				if (id <= 8) {
					lines.Add(string.Format("<SpriteClear_{0}/>", id));
				}
				var img = string.Empty;
				// The literal "null" means no body image. For a name in charDB with code "07" and
				// image "100", the file becomes char07image@cn07/cn07_100:cn07_100. An unknown
				// name uses tg[3] as the raw path.
				if (tg[3] != "null") {
					if (this._xdb.charDB.ContainsKey(tg[1])) {
						img = string.Format("char{0}image@cn{0}/cn{0}_{1}:cn{0}_{1}", this._xdb.charDB[tg[1]][0], tg[3]);
					}
					else {
						img = string.Format("{0}", tg[3]);
					}
				}
				var face = string.Empty;
				// "noface" or "null" leaves add0 empty. A known name gives
				// char{code}image@cn{code}/fn{code}_{tg[4]}, and an unknown name uses tg[4] as
				// given.
				if ((tg[4] != "noface") && (tg[4] != "null")) {
					if (this._xdb.charDB.ContainsKey(tg[1])) {
						face = string.Format("char{0}image@cn{0}/fn{0}_{1}", this._xdb.charDB[tg[1]][0], tg[4]);
					}
					else {
						face = string.Format("{0}", tg[4]);
					}
				}
				var name = (tg[1] == "null") ? string.Empty : tg[1];
				// Position and abs are written only for L, R and C; a numeric slot gets neither
				// attribute.
				var atg = string.Format("<Sprite_{0} ", id);
				atg += string.Format("name=\"{0}\" file=\"{1}\" add0=\"{2}\" ", name, img, face);
				switch (tg[2]) {
				case "L": atg += string.Format("pos=\"-400x-1000x0\" "); break;
				case "R": atg += string.Format("pos=\"400x-1000x0\" "); break;
				case "C": atg += string.Format("pos=\"0x-1000x0\" "); break;
				}
				// An empty scale or alpha defaults to 1. These assignments write into tg itself,
				// so the caller's array changes too.
				if (string.IsNullOrEmpty(tg[5])) tg[5] = "1";
				if (string.IsNullOrEmpty(tg[6])) tg[6] = "1";
				atg += string.Format("rot=\"0x0x0\" scale=\"{0}x1x1\" color=\"1x1x1x{1}\" ", tg[5], tg[6]);
				switch (tg[2]) {
				case "L": atg += "abs=\"3\" "; break;
				case "R": atg += "abs=\"2\" "; break;
				case "C": atg += "abs=\"1\" "; break;
				}
				// Ids of 10 and above are written with enable="false". The same id < 10 rule
				// decides whether a Trans line is added below.
				atg += (id < 10) ? "/>" : "enable=\"false\" />";
				lines.Add(atg);
				// When tg[7] holds a time, a SpriteM easing entry using an offset position at
				// alpha 0 is added, followed by a PreWait of the same length. Otherwise visible
				// slots get a 0.3 second Trans.
				if (!string.IsNullOrEmpty(tg[7]))
				{
					var pos = string.Empty;
					switch (tg[2]) {
					case "L": pos = "pos=\"-550x-1000x0\" color=\"1x1x1x0\" "; break;
					case "R": pos = "pos=\"550x-1000x0\" color=\"1x1x1x0\" "; break;
					case "C": pos = "pos=\"150x-1000x0\" color=\"1x1x1x0\" "; break;
					}
					atg += string.Format("<SpriteM_{0} int=\"easeOutQuart\" {1} rot=\"0x0x0\" scale=\"{2}x1x1\" time=\"{3}\" delay=\"0\" loop=\"0\"/>", id, pos, tg[5], tg[7]);
					lines.Add(atg);
					lines.Add(string.Format("<PreWait time=\"{0}\"/>", tg[7]));
				}
				else {
					if (id < 10) {
						lines.Add("<Trans time=\"0.3\"/>");
					}
				}
				return true;
			}
			else if (tg[0] == "Face") {
				// "Face IDENT POS IMAGE"
				var img = string.Format("{0}", tg[3]);
				// Face changes only the name and add0 of a slot. For a known name, tg[3] becomes
				// an fn path; otherwise it is used as given.
				if (this._xdb.charDB.ContainsKey(tg[1])) {
					img = string.Format("char{0}image@cn{0}/fn{0}_{1}", this._xdb.charDB[tg[1]][0], tg[3]);
				}
				var id = 0;
				switch (tg[2]) {
				case "L": id = 0; break;
				case "R": id = 1; break;
				case "C": id = 2; break;
				default: id = int.Parse(tg[2]); break;
				}
				var atg = string.Format("<Sprite_{0} ", id);
				atg += string.Format("name=\"{0}\" add0=\"{1}\" ", tg[1], img);
				atg += (id < 10) ? "/>" : "enable=\"false\" />";
				lines.Add(atg);
				return true;
			}
			else if (tg[0] == "CharClear") {
				// CharClear empties name, file and add0 and writes enable="false" instead of
				// emitting SpriteClear.
				var id = 0;
				switch (tg[1]) {
				case "L": id = 0; break;
				case "R": id = 1; break;
				case "C": id = 2; break;
				default: id = int.Parse(tg[1]); break;
				}
				var atg = string.Format("<Sprite_{0} ", id);
				atg += "name=\"\" file=\"\" add0=\"\" enable=\"false\" />";
				lines.Add(atg);
				return true;
			}
			else if (tg[0] == "Shade") {
				var id = 0;
				switch (tg[1]) {
				case "L": id = 0; break;
				case "R": id = 1; break;
				case "C": id = 2; break;
				default: id = int.Parse(tg[1]); break;
				}
				var atg = string.Format("<Sprite_{0} ", id);
				// Shade sets only the color, using the same 0.7 grey that XmlTagEvent applies to
				// characters who are not speaking.
				atg += "color=\"0.7x0.7x0.7x1\" />" ;
				lines.Add(atg);
				return true;
			}
			else if (tg[0] == "Shake") {
				var id = 0;
				switch (tg[1]) {
				case "L": id = 0; break;
				case "R": id = 1; break;
				case "C": id = 2; break;
				default: id = int.Parse(tg[1]); break;
				}
				// Shake uses interpolation "shake", with tg[2] as the position and tg[3] as the
				// time.
				var atg = string.Format("<SpriteM_{0} int=\"shake\" pos=\"{1}\" rot=\"0x0x0\" scale=\"1x1x1\" time=\"{2}\" delay=\"0\" loop=\"0\"/>", id, tg[2], tg[3]);
				lines.Add(atg);
				return true;
			}
			else if (tg[0] == "Move") {
				// "Move int(in/out) POS SCALE interval"
				var id = 0;
				switch (tg[2]) {
				case "L": id = 0; break;
				case "R": id = 1; break;
				case "C": id = 2; break;
				default: id = int.Parse(tg[2]); break;
				}
				var ipos = string.Empty;
				var tpos = string.Empty;
				// For "in", tpos is the resting position at alpha 1 and ipos the offset position
				// at alpha 0; "out" swaps the two. The Sprite tag gets tpos and the SpriteM tag
				// gets ipos. Any other tg[1], or a numeric slot, leaves both empty.
				if (tg[1] == "in") {
					switch (tg[2]) {
					case "L":
						ipos = "pos=\"-550x-1000x0\" color=\"1x1x1x0\" ";
						tpos = "pos=\"-400x-1000x0\" color=\"1x1x1x1\" ";
						break;
					case "R":
						ipos = "pos=\"550x-1000x0\" color=\"1x1x1x0\" ";
						tpos = "pos=\"400x-1000x0\" color=\"1x1x1x1\" ";
						break;
					case "C":
						ipos = "pos=\"150x-1000x0\" color=\"1x1x1x0\" ";
						tpos = "pos=\"0x-1000x0\" color=\"1x1x1x1\" ";
						break;
					}
				}
				else if (tg[1] == "out") {
					switch (tg[2]) {
					case "L":
						ipos = "pos=\"-400x-1000x0\" color=\"1x1x1x1\" ";
						tpos = "pos=\"-550x-1000x0\" color=\"1x1x1x0\" ";
						break;
					case "R":
						ipos = "pos=\"400x-1000x0\" color =\"1x1x1x1\" ";
						tpos = "pos=\"550x-1000x0\" color=\"1x1x1x0\" ";
						break;
					case "C":
						ipos = "pos=\"0x-1000x0\" color =\"1x1x1x1\" ";
						tpos = "pos=\"150x-1000x0\" color=\"1x1x1x0\" ";
						break;
					}
				}
				// Both tags are joined into a single list entry.
				var atg = string.Format("<Sprite_{0} {1}/>", id, tpos);
				atg += string.Format("<SpriteM_{0} int=\"easeOutQuart\" {1} rot=\"0x0x0\" scale=\"{2}x1x1\" time=\"{3}\" delay=\"0\" loop=\"0\"/>", id, ipos, tg[3], tg[4]);
				lines.Add(atg);
				return true;
			}
			else if (tg[0] == "CharFree") {
				// Same as Char, but position, scale and alpha come straight from tg[5] through
				// tg[7] with no defaults. There is no easing option, only the 0.3 second Trans for
				// ids below 10.
				var id = 0;
				switch (tg[2]) {
				case "L": id = 0; break;
				case "R": id = 1; break;
				case "C": id = 2; break;
				default: id = int.Parse(tg[2]); break;
				}
				if (id <= 8) {
					lines.Add(string.Format("<SpriteClear_{0}/>", id));
				}
				var img = string.Empty;
				if (tg[3] != "null") {
					if (this._xdb.charDB.ContainsKey(tg[1])) {
						img = string.Format("char{0}image@cn{0}/cn{0}_{1}:cn{0}_{1}", this._xdb.charDB[tg[1]][0], tg[3]);
					}
					else {
						img = string.Format("{0}", tg[3]);
					}
				}
				var face = string.Empty;
				if ((tg[4] != "noface") && (tg[4] != "null")) {
					if (this._xdb.charDB.ContainsKey(tg[1])) {
						face = string.Format("char{0}image@cn{0}/fn{0}_{1}", this._xdb.charDB[tg[1]][0], tg[4]);
					}
					else {
						face = string.Format("{0}", tg[4]);
					}
				}
				var name = (tg[1] == "null") ? string.Empty : tg[1];
				var atg = string.Format("<Sprite_{0} ", id);
				atg += string.Format("name=\"{0}\" file=\"{1}\" add0=\"{2}\" ", name, img, face);
				atg += string.Format("pos=\"{0}\" rot=\"0x0x0\" scale=\"{1}x1x1\" color=\"1x1x1x{2}\" ", tg[5], tg[6], tg[7]);
				switch (tg[2]) {
				case "L": atg += "abs=\"3\" "; break;
				case "R": atg += "abs=\"2\" "; break;
				case "C": atg += "abs=\"1\" "; break;
				}
				atg += (id < 10) ? "/>" : "enable=\"false\" />";
				lines.Add(atg);
				if (id < 10) {
					lines.Add("<Trans time=\"0.3\"/>");
				}
				return true;
			}
			else if (tg[0] == "MoveFree") {
				var id = 0;
				switch (tg[1]) {
				case "L": id = 0; break;
				case "R": id = 1; break;
				case "C": id = 2; break;
				default: id = int.Parse(tg[1]); break;
				}
				// Every SpriteM attribute except rotation comes from tg: interpolation name,
				// position, x scale, alpha and time.
				var atg = string.Format("<SpriteM_{0} int=\"{1}\" pos=\"{2}\" rot=\"0x0x0\" scale=\"{3}x1x1\" color=\"1x1x1x{4}\" time=\"{5}\" delay=\"0\" loop=\"0\"/>", id, tg[2], tg[3], tg[4], tg[5], tg[6]);
				lines.Add(atg);
				return true;
			}

			// An unrecognised command adds nothing to lines.
			return false;
		}
	}

	/// <summary>
	/// tag イベント (Tag:: Event:: のアクセス対象)
	/// </summary>
	[XmlPostDecoderEvent]
	public class XmlTagEvent : XmlPrePostProcessBass {
		public XmlTagEvent()
		{
		}
	  /// <summary>
	  /// Speaker name from the previous OnProcess call. It is kept across calls so a transition is
	  /// requested only when the speaker changes.
	  /// </summary>
	  private string backupName = string.Empty;

		/// <summary>
		/// Splits the comma-separated options and compares whole entries, so "!shade" does not
		/// match "shade". A null option string throws on Split.
		/// </summary>
		private bool CheckOption(string name, string op) {
			var opt = op.Split(',');
			for (var i=0; i<opt.Length; i++) {
				if (opt[i] == name)
					return true;
			}
			return false;
		}

		/// <summary>
		/// args[0] is the option string and args[1] the decoded data. The only false return is for
		/// the "disabled" option, and that check comes after the tag cleanup and the speaker-name
		/// split, so those two steps run even then.
		/// </summary>
		public override bool OnProcess(params object[] args) {
			var opt = (string)args[0];
			var data = (ViewControlDataLoad)args[1];

      // 配列中にあるTagパスの整合性取り。
      for (var j=0; j<data.mainimage.Count; j++) {
        var pic = data.mainimage[j];
        if (pic == null) continue;
        // For each visible sprite (id below 10), the first hidden sprite (id 10 or more) with the
        // same tag has its tag blanked. Later tag matches against rn then find the visible sprite.
        if (pic.id < 10) {
          for (var i=0; i<data.mainimage.Count; i++) {
            var upic = data.mainimage[i];
            if (upic == null) continue;
            if ((upic.id >= 10) && (pic.tag == upic.tag)) {
              upic.tag = string.Empty;
              break;
            }
          }
        }
      }

      var rn = string.Empty;
			// The window name may be "display:tag". The part after ':' becomes rn, used to match
			// sprite tags, and the part before is what is shown. Without ':', the name itself is
			// rn, and if it is in charDB the shown name becomes value[1]. Example: "A:B" shows A
			// and matches sprites tagged B.
			if (!string.IsNullOrEmpty(data.window.name)) {
          if (data.window.name.Contains(":")) {
            var temp = data.window.name.Split(':');
            rn = temp[1];
            data.window.name = temp[0];
          }
          else {
            rn = data.window.name;
            if (this._xdb.charDB.ContainsKey(rn)) {
    				  data.window.name = (string)this._xdb.charDB[rn][1];
            }
          }
      }
        if (CheckOption("disabled", opt) == true) {
          return false;
        }

				// voicechannel のセット
				if (CheckOption("!voicechannel", opt) == false) {
					// A voice file containing none of the keys leaves the channel as it was.
					foreach (var stv in this._xdb.voicechannelDB.Keys) {
						if (data.audio.voice.file.Contains(stv)) {
							var val = this._xdb.voicechannelDB[stv];
							data.audio.voice.channel = (int)val[0];
						}
					}
				}

        // 話者のシェード
        if ((CheckOption("!shade", opt) == false) && data.window_enable) {
          var shade = new ColorSerializer(0.7f, 0.7f, 0.7f, 1f);
          var flg = false;
          if (string.IsNullOrEmpty(rn)) {
            for (var i=0; i<data.mainimage.Count; i++) {
              var pic = data.mainimage[i];
              if ((pic.tag != string.Empty) && (pic.id < 10)) {
                pic.color = ColorSerializer.white;
                flg = true;
              }
            }
          }
          else {
            for (var i=0; i<data.mainimage.Count; i++) {
              var pic = data.mainimage[i];
              if ((pic.tag != string.Empty) && (pic.tag == rn) && (pic.id < 10)) {
                if (pic.color.Consistent(ColorSerializer.white) == false) {
                  pic.color = ColorSerializer.white;
                  flg = true;
                }
              }
              else if ((pic.tag != string.Empty) && (pic.id < 10)) {
                if (rn == string.Empty) {
                  if (pic.color.Consistent(ColorSerializer.white) == false) {
                    pic.color = ColorSerializer.white;
                    flg = true;
                  }
                }
                else {
                  if (pic.color.Consistent(shade) == false) {
                    pic.color = new ColorSerializer(shade);
                  }
                  flg = true;
                }
              }
            }
          }
          // A 0.3 second transition is switched on only if none is set yet, the speaker differs
          // from the previous call and flg is set. backupName is updated either way.
          if ((data.effect.transfx_enabled == false) && (this.backupName != rn) && (flg == true)) {
            data.effect.transfx_enabled = true;
            data.effect.transfx_time = 0.3f;
          }

          this.backupName = rn;
        }

        // ウインドウをセットする
        if ((CheckOption("!window", opt) == false) && data.window_enable) {
          if (!string.IsNullOrEmpty(rn)) {
            data.window.windowimage = 0;
          }
          else {
            data.window.windowimage = 0;
          }
        }
        // imgdat is the first sprite whose tag equals rn. flg records whether its x scale is
        // positive, which later sets the sign of the face's x scale.
        if ((CheckOption("!face", opt) == false) && data.window_enable) {
          var flg = false;
          ViewImageData imgdat = null;
          for (var i=0; i<data.mainimage.Count; i++) {
            var pic = data.mainimage[i];
            if ((pic.tag != string.Empty) && (pic.tag == rn)) {
              imgdat = data.mainimage[i];
              flg = data.mainimage[i].transform.scale.x > 0;
              break;
            }
          }
          // When the face window is on, an empty face image is derived from the speaker sprite's
          // image, which must contain a '/'. Example: "x/cn07_100" becomes "x/fc07_100". Non-empty
          // fields for a known speaker, when no selection is active, expand into cn{code} paths,
          // with "_f" added to the image.
          if (data.window.faceimage_enable) {
            var flag = this._xdb.charDB.ContainsKey(rn);
            if (string.IsNullOrEmpty(data.window.face.image)) {
              if (imgdat != null) {
                var tmp = imgdat.image.Split('/');
                data.window.face.image = tmp[0] + "/fc" + tmp[1].Substring(2);
              }
            }
            else {
              if ((flag == true) && !data.select_enable) {
                data.window.face.image = string.Format("cn{0}/cn{0}_{1}:cn{0}_{1}_f", this._xdb.charDB[rn][0], data.window.face.image);
              }
            }
            if (string.IsNullOrEmpty(data.window.face.addimage[0])) {
              if (imgdat != null) {
                data.window.face.addimage[0] = imgdat.addimage[0];
              }
            }
            else {
              if ((flag == true) && !data.select_enable) {
                data.window.face.addimage[0] = string.Format("cn{0}/fn{0}_{1}", this._xdb.charDB[rn][0], data.window.face.addimage[0]);
              }
            }
            // The face transform is looked up in faceDB by the face image's file name without
            // extension. With a speaker sprite, the x scale is the table scale, negated when the
            // sprite's x scale is not positive. Without one, the current x scale multiplies it, so
            // a table scale of 1 with a current x of -1 gives -1.
            var ftag = Path.GetFileNameWithoutExtension(data.window.face.image);
            if (this._xdb.faceDB.ContainsKey(ftag)) {
              var fconf = this._xdb.faceDB[ftag];
              data.window.face.transform.position.Set((float)fconf[0], (float)fconf[1], 0);
              var cpos = data.window.face.transform.scale;
              if (imgdat != null) {
                data.window.face.transform.scale.Set(flg ? (float)fconf[2] : -(float)fconf[2], (float)fconf[2], 1);
              }
              else {
                data.window.face.transform.scale.Set((float)fconf[2] * cpos.x, (float)fconf[2], 1);
              }
            }
          }
          else {
            // When the face window is off, the face fields are cleared. If a speaker sprite
            // exists, they are refilled from it with "_f" appended to the image and the face
            // window is switched on; otherwise it stays off with empty fields.
            data.window.face.image = string.Empty;
            data.window.face.addimage[0] = string.Empty;
            data.window.face.addimage[1] = string.Empty;
            if (imgdat != null) {
              var ftag = Path.GetFileNameWithoutExtension(imgdat.image);
              if (this._xdb.faceDB.ContainsKey(ftag)) {
                var fconf = this._xdb.faceDB[ftag];
                data.window.face.transform.position.Set((float)fconf[0], (float)fconf[1], 0);
                data.window.face.transform.scale.Set(flg ? (float)fconf[2] : -(float)fconf[2], (float)fconf[2], 1);
              }
              data.window.face.image = imgdat.image + "_f";
              data.window.face.addimage[0] = imgdat.addimage[0];
              data.window.face.addimage[1] = imgdat.addimage[1];
              data.window.faceimage_enable = true;
            }
          }
        }
			return true;
		}
	}

}

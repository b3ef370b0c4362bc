// Stand-in for the ArabicSupport plug-in (Arabic text for renderers with no shaping or right-to-left
// layout): written from the game's calls and a description of Arabic shaping, not from the
// library's source. Letters become their contextual presentation forms (isolated, initial, medial,
// final, lam-alef) and each line is put in left-to-right display order.
using System.Text;

namespace ArabicSupport {

	public static class ArabicFixer {
		const char First = '\u0621', Last = '\u064A', Lam = '\u0644', Tatweel = '\u0640';

		// Forms of each letter U+0621..U+064A in Presentation Forms-B: 1 joins nothing (hamza),
		// 2 joins the previous letter only (isolated, final), 4 joins both sides (isolated, final,
		// initial, medial); 0 has no form there. The blocks follow each other from U+FE80.
		const string Counts = "1" + "2222" + "4" + "2" + "4" + "2" + "44444" + "2222" + "44444444" + "00000" + "0" + "4444444" + "22" + "4";
		static readonly char[] isolated = new char[Counts.Length];

		static ArabicFixer() {
			int code = 0xFE80;
			for (int i = 0; i < Counts.Length; i++) {
				int n = Counts[i] - '0';
				if (n == 0) continue;
				isolated[i] = (char)code;
				code += n;
			}
		}

		/// <summary>Shapes and orders s, dropping the harakat and keeping Western digits.</summary>
		public static string Fix(string str) {
			return Fix(str, false, false);
		}

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers) {
			if (string.IsNullOrEmpty(str)) return str;
			string[] lines = str.Split('\n');
			for (int i = 0; i < lines.Length; i++) {
				string line = lines[i];
				if (!HasArabic(line)) continue;
				bool cr = line.EndsWith("\r");
				if (cr) line = line.Substring(0, line.Length - 1);
				line = Shape(line, showTashkeel);
				if (useHinduNumbers) line = HinduDigits(line);
				lines[i] = Order(line) + (cr ? "\r" : "");
			}
			return string.Join("\n", lines);
		}

		static bool HasArabic(string s) {
			foreach (char c in s) {
				if (Kind(c) == 'R' && char.IsLetter(c)) return true;
			}
			return false;
		}

		static bool IsMark(char c) { return c >= '\u064B' && c <= '\u0652'; }

		// How a character joins: 4 both sides, 2 to the previous letter only, 1 or 0 not at all.
		static int Joining(char c) {
			if (c == Tatweel) return 4;
			if (c < First || c > Last) return 0;
			return Counts[c - First] - '0';
		}

		static char LamAlef(char c) {
			switch (c) {
				case '\u0622': return '\uFEF5';
				case '\u0623': return '\uFEF7';
				case '\u0625': return '\uFEF9';
				case '\u0627': return '\uFEFB';
				default: return '\0';
			}
		}

		// Nearest character from i in direction dir that is not a haraka, or -1.
		static int Neighbour(string s, int i, int dir) {
			int j = i + dir;
			while (j >= 0 && j < s.Length && IsMark(s[j])) j += dir;
			return j >= 0 && j < s.Length ? j : -1;
		}

		static string Shape(string s, bool showTashkeel) {
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (IsMark(c)) {
					if (showTashkeel) sb.Append(c);
					continue;
				}
				int n = Joining(c);
				if (n == 0 || c == Tatweel) {
					sb.Append(c);
					continue;
				}
				int p = Neighbour(s, i, -1), q = Neighbour(s, i, 1);
				bool before = n >= 2 && p >= 0 && Joining(s[p]) == 4;
				char ligature = c == Lam && q >= 0 ? LamAlef(s[q]) : '\0';
				if (ligature != '\0') {
					// Lam and alef become one letter, final when joined to the previous one; harakat between follow it.
					sb.Append((char)(ligature + (before ? 1 : 0)));
					if (showTashkeel) sb.Append(s, i + 1, q - i - 1);
					i = q;
					continue;
				}
				bool after = n == 4 && q >= 0 && Joining(s[q]) >= 2;
				sb.Append((char)(isolated[c - First] + (before ? 1 : 0) + (after ? 2 : 0)));
			}
			return sb.ToString();
		}

		static string HinduDigits(string s) {
			char[] a = s.ToCharArray();
			for (int i = 0; i < a.Length; i++) {
				if (a[i] >= '0' && a[i] <= '9') a[i] = (char)(a[i] - '0' + '\u0660');
			}
			return new string(a);
		}

		// Direction class: 'R' Arabic script, 'N' digits, 'L' other letters, ' ' neutral.
		static char Kind(char c) {
			if ((c >= '0' && c <= '9') || (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9')) return 'N';
			if ((c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFC')) return 'R';
			return char.IsLetter(c) ? 'L' : ' ';
		}

		static bool IsDigit(char c) { return Kind(c) == 'N'; }

		// Visual order of a right-to-left line: everything reversed, except that runs of Latin text
		// and numbers keep their own order.
		static string Order(string s) {
			int n = s.Length;
			char[] c = s.ToCharArray();
			char[] k = new char[n];
			char strong = 'R';
			for (int i = 0; i < n; i++) {
				k[i] = Kind(c[i]);
				if (k[i] == 'L' || k[i] == 'R') strong = k[i];
				else if (k[i] == 'N' && strong == 'L' && c[i] <= '9') k[i] = 'L'; // Western digits after Latin text go with it
			}
			// A single separator inside a number belongs to it ("3.5", "10:30", "1/2").
			for (int i = 1; i < n - 1; i++) {
				if (k[i] == ' ' && ".,:/".IndexOf(c[i]) >= 0 && IsDigit(c[i - 1]) && IsDigit(c[i + 1]) && k[i - 1] == k[i + 1]) k[i] = k[i - 1];
			}
			// Neutrals between Latin on both sides are Latin; all others follow the line (right-to-left), mirrored.
			for (int i = 0; i < n; i++) {
				if (k[i] != ' ') continue;
				int j = i;
				while (j < n && k[j] == ' ') j++;
				char dir = i > 0 && j < n && k[i - 1] == 'L' && k[j] == 'L' ? 'L' : 'R';
				for (int m = i; m < j; m++) {
					k[m] = dir;
					if (dir == 'R') c[m] = Mirror(c[m]);
				}
				i = j - 1;
			}
			// Keep each letter's harakat after it once reversed.
			for (int i = 0; i < n; i++) {
				int j = i + 1;
				while (j < n && IsMark(c[j])) j++;
				if (j > i + 1) System.Array.Reverse(c, i, j - i);
				i = j - 1;
			}
			System.Array.Reverse(c);
			System.Array.Reverse(k);
			for (int i = 0; i < n; i++) {
				if (k[i] == 'R') continue;
				int j = i;
				while (j < n && k[j] != 'R') j++;
				System.Array.Reverse(c, i, j - i);
				i = j - 1;
			}
			return new string(c);
		}

		static char Mirror(char c) {
			const string pairs = "()[]{}<>\u00AB\u00BB";
			int i = pairs.IndexOf(c);
			return i < 0 ? c : pairs[i ^ 1];
		}
	}
}

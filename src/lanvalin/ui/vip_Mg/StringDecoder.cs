/*
 * Maps an integer id to a text value by XOR-ing it with a mask to get an array index, then XOR-ing
 * each stored character with a repeating eight-character key. Each decoded result is stored in a
 * parallel cache, so later calls with the same id return the stored string without decoding again.
 */
namespace lanvalin.ui.vip_Mg
{
    internal sealed class StringDecoder
    {
        /// <summary>
        /// The low three bits of this mask are zero, so XOR-ing with it leaves the low three bits
        /// of the id equal to those of the index.
        /// </summary>
        private const int IndexMask = 1250637008;

		private static readonly char[] Key = { '┎', 'Д', '༳', '㕘', 'ॵ', '㔖', '\u0A4F', 'ᓭ' };
		/// <summary>
		/// Slots stay null until first decoded. An empty encoded entry decodes to an empty,
		/// non-null string and is cached like any other.
		/// </summary>
		private static readonly string[] Cache = new string[112];

        private static readonly string[] Encoded =
        {
            "瑟杶盜杞",
            "",
            "幰",
            "",
            "䘕剕鰟嫠ꢽ挸毾稄॔",
            "㕦",
            "",
            "ᓀ",
            "",
            "焣噀穂崭增蝶琨璻",
            "崃",
            "朕停",
            "苅橃漿\uEBF7",
            "㔜堦宴丯慤\uF029",
            "",
            "ᓧ疦吨屒简手쨌",
            "",
            "",
            "\u0F70",
            "㕒",
            "扔㔜",
            "",
            "",
            "",
            "",
            "",
            "",
            "䩎媂笛課嫗彴昂芶㕪ी㔣儘",
            "़㕲",
            "",
            "ਿᒙ║緻崵撗啤",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "ѧཟ㔇姝攪央燂毖",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "┽Ф嘚",
            "",
            "䇹汱",
            "團湼凛䔓䂵",
            "",
            "",
            "ਫᒌ╺ѵ",
            "ᓍ眮鉰蒒幹尳懗\uF555",
            "┾Ф༃㕨",
            "Я",
            "浳剑沕晷凭盚橱焼栟暯擽렯",
            "䁯",
            "焛溌菎䛍덪潰并敤苅橃幘ᓒ",
            "㕠",
            "ਬᓜ",
            "",
            "",
            "辵",
            "ཷ㕭",
            "",
            "",
            "",
            "\u0A3Bᒔ╾ѱ",
            "",
            "丯",
            "懴屒滺歂",
            "嬜䁰",
            "",
            "",
            "干溂宱欴黌层冕䘩쨚櫧狂焨籺咩唺偸ꔟ凕扩䁾杺冠쩇",
            "蜋駔奵原",
            "寷煖巇嬾",
            "樔偌瀥暯",
            "榜舊ꒉ釨",
            "抻롡扔偦",
            "",
            "褡䧭嵿䎭",
            "稌帗澤宩",
            "",
            "杝듟",
            "毭闅崋",
            "",
            "咭渀颤궋",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "ਫᒙ║䬎孫剘蚤增蝶",
            ""
        };

        /// <summary>
        /// The id must XOR with the mask to an index inside both arrays, otherwise array access
        /// throws IndexOutOfRangeException.
        /// </summary>
        internal static string Decode(int id)
        {
            int index = id ^ IndexMask;
            string cached = Cache[index];
            if (cached != null)
            {
                return cached;
            }

            string source = Encoded[index];
            char[] decoded = new char[source.Length];
            for (int i = 0; i < source.Length; i++)
            {
                // The key position depends on the id as well as the character position. For
                // example, id = IndexMask ^ 5 gives index 5, and (0 + id) % 8 is 5, so the first
                // character uses Key[5].
                decoded[i] = (char)(source[i] ^ Key[(i + id) % Key.Length]);
            }

            string result = new string(decoded);
            // The result is written only after it is fully built, so the cache never holds a
            // partially decoded string.
            Cache[index] = result;
            return result;
        }
	}
}
